using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class EnemyTests : IDisposable
{
    // Every test: no exception in the game's code.
    public void Dispose() { Assert.Empty(Host.Exceptions); }

    // Each unset serialized field gets what a scene holds: an inactive object (a prefab, tagged
    // by name, if named), a point, a sound, a text, a slider, an animator.
    static T Fill<T>(T c, params string[] prefabs) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
            Type t = f.FieldType;
            string n = f.Name;
            bool prefab = Array.IndexOf(prefabs, n) >= 0;
            object v = t == typeof(GameObject) ? (prefab ? Host.Prefab(n) : Scenes.Panel(n))
                : t == typeof(Transform) ? new GameObject(n).transform
                : t == typeof(TMP_Text) ? Scenes.Text(n)
                : t == typeof(AudioSource) || t == typeof(Slider) || t == typeof(Animator) ? new GameObject(n).AddComponent(t) : null;
            if (prefab) ((GameObject)v).tag = n;
            if (v != null) f.SetValue(c, v);
        }
        return c;
    }

    static T Enemy<T>(GameObject player, float x, params string[] prefabs) where T : Component
    {
        T e = Scenes.Make<T>(typeof(T).Name, "Enemy");
        e.gameObject.AddComponent<Animator>(); e.gameObject.AddComponent<SpriteRenderer>();
        e.transform.position = new Vector3(x, 0, 0);
        typeof(T).GetField("player")?.SetValue(e, player);
        return Fill(e, prefabs);
    }

    static GameObject Player(float x, float y = 0, string name = "player")
    {
        GameObject p = new GameObject(name) { tag = "Player" };
        p.transform.position = new Vector3(x, y, 0);
        return p;
    }

    // A bomb's hitbox touching the target, then a frame.
    static void Hit(Component target, int damage)
    {
        EnemyDamageTrigger d = Scenes.Make<EnemyDamageTrigger>("BombHitbox");
        d.damage = damage;
        Host.TriggerEnter(d.gameObject, target.gameObject); Host.Frame();
    }

    static bool On(Component c, string field) { return Host.Get<GameObject>(c, field).activeSelf; }
    static bool Anim(Component c, string param) { return c.GetComponent<Animator>().GetBool(param); }
    static bool Plays(Component c, string field) { return Host.Get<AudioSource>(c, field).isPlaying; }
    static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
    static GameObject[] Items() { return new[] { Host.Prefab("Coin"), Host.Prefab("Medkit"), Host.Prefab("Ammo") }; }

    [Fact]
    public void J31_EnemyHealth_hits_kills_crates_and_ice()
    {
        Scenes.Begin("S1R_main");
        GameManager.difficulty = 3;
        Random.InitState(13); // death sound roll 2 (plays), drop roll 63
        EnemyHealth e = null, crate = null, ice = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            e = Enemy<EnemyHealth>(null, 0, "GibEffect", "scorePopup");
            e.enemyNum = 1; e.scoreGiven = 100; Host.Set(e, "itemList", Items());
            Scenes.Child(e.scorePopup.transform, "Text").AddComponent<TextMeshPro>();
            crate = Enemy<EnemyHealth>(null, 0, "GibEffect");
            crate.type = 2; crate.isCrate = true; crate.health = 20; Host.Set(crate, "itemList", Items());
            (ice = Enemy<EnemyHealth>(null, 0)).type = 5;
            RemedSword sword = Scenes.Make<RemedSword>("player2", "Player"); sword.transferNum = 2;
            Scenes.Child(sword, "AttackArea", false).AddComponent<AttackArea>();
        });
        Host.Frame();
        Assert.Equal(110, e.health);
        Hit(e, 10);
        Assert.True(e.health == 100 && ScoreManager.score == 5 && Plays(e, "HitSound"));
        Hit(e, 500); Hit(e, 500);
        Assert.Equal(5 + 5 + 500 + 200 + 100, ScoreManager.score);
        Assert.Equal("200", GameObject.Find("scorePopup(Clone)").GetComponentInChildren<TMP_Text>().text);
        Assert.True(GameManager.totalEnemiesKilled == 1 && GameManager.enemiesKilledpLevel == 1);
        Assert.Equal("sfx8", GameObject.Find("AudioManager").GetComponent<AudioSource>().lastOneShot.name);
        Host.Run(0.1f);
        Assert.True(e == null && GameObject.Find("Coin(Clone)") && GameObject.Find("Medkit(Clone)") && !GameObject.Find("Ammo(Clone)"));
        Hit(crate, 500);
        Assert.Equal(20, crate.health);
        foreach (int type in new[] { 1, 5, 6 }) Host.TriggerEnter(Scenes.Hazard(type), crate.gameObject);
        Assert.True(crate.health == -3 && GameManager.cratesBroken == 1 && Plays(crate, "DeathSound"));
        Host.Run(0.1f);
        Assert.True(crate == null);
        Hit(ice, 500);
        Assert.True(ice == null && On(ice, "iceTexture") && Host.Get<GameObject>(ice, "wallIce") == null);
    }

    [Fact]
    public void J32_Grunts_chase_punch_and_shoot_by_gun()
    {
        Scenes.Begin("S1D_main");
        GameManager.difficulty = 3;
        GameObject player = null; GruntBehavior g = null, uzi = null, shotgun = null;
        Host.Build(() =>
        {
            player = Player(-12);
            (g = Enemy<GruntBehavior>(player, 0, "bullet", "muzzleFlash")).gunMode = 1;
            (uzi = Enemy<GruntBehavior>(player, 0, "uziBullet", "muzzleFlash")).gunMode = 3;
            shotgun = Enemy<GruntBehavior>(player, 0, "shotgunBullet1", "shotgunBullet2", "shotgunBullet3", "muzzleFlash");
            Host.Set(shotgun, "hardGunID", 2);
        });
        Assert.True(On(g, "gun") && On(uzi, "uzi") && On(shotgun, "shotgun"));
        Host.Run(1f);
        Assert.True(g.transform.position.x == 0 && Count("uziBullet") == 0);
        player.transform.position = new Vector3(-8, 0, 0);
        Host.Run(1.1f);
        Assert.Equal(-4.4f, g.transform.position.x, 3);
        Assert.True(g.transform.localScale.x == -1 && Anim(g, "walking") && Count("bullet") == 0);
        Assert.True(shotgun.gunMode == 2 && Count("shotgunBullet1") + Count("shotgunBullet2") + Count("shotgunBullet3") == 0);
        Host.Run(1f);
        Assert.True(Count("bullet") == 1 && Plays(g, "deShoot") && Count("uziBullet") == 7 && Count("shotgunBullet2") == 1);
        Host.TriggerEnter(player, g.gameObject); Host.Frame();
        Assert.True(Plays(g, "punchSound") && Anim(g, "punching") && g.speed == 0);
        Host.Run(1.1f);
        Assert.True(Anim(g, "walking") && !Anim(g, "punching") && g.speed == 4 && Count("uziBullet") == 7);
        Host.Run(2.4f);
        Assert.Equal(14, Count("uziBullet"));
    }

    [Fact]
    public void J33_Other_enemies_chase_attack_shoot_and_time()
    {
        Scenes.Begin("S1D_main");
        GameManager.difficulty = 2;
        Random.InitState(3); // sd2 picks attack 1, then 2
        GameObject player = null; Veteran_Behavior v = null; Wiffler_Behavior w = null; WifflerEvents we = null;
        Jolt_Behavior j = null; ER12_Behavior er = null; Turret_Behavior t = null;
        TriggerBossAnim trigger = null; sd2_Behavior sd = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            player = Player(0);
            v = Enemy<Veteran_Behavior>(player, -8);
            (w = Enemy<Wiffler_Behavior>(player, 12)).speed = 7;
            we = Fill(Scenes.Make<WifflerEvents>("WifflerRadius"));
            (j = Enemy<Jolt_Behavior>(player, -12)).speed = 3;
            er = Enemy<ER12_Behavior>(player, 30);
            t = Enemy<Turret_Behavior>(player, 5, "projectile", "explosionEffect", "gunFlash");
            t.health = 20; t.turnLeft = true;
            trigger = Scenes.Make<TriggerBossAnim>("BossAnimTrigger");
            Host.Set(sd = Enemy<sd2_Behavior>(player, 40), "trigger", trigger);
            Fill(sd.gameObject.AddComponent<EnemyHealth>()).type = 6;
        });
        Host.Run(1f);
        Assert.True(Anim(v, "attacking") && v.speed == 0 && v.transform.position.x > -6);
        Host.Call(v.gameObject, "returntoWalk"); Host.Call(v.gameObject, "PlaySwordSound");
        Assert.True(!Anim(v, "attacking") && v.speed == 5 && Plays(v, "swordSlash"));
        Assert.True(Plays(w, "growl") && Plays(w, "attackSound") && On(w, "radiusSprite") && w.GetComponent<SpriteRenderer>().flipX);
        Host.Run(0.5f);
        Assert.True(!w.follow && w.speed == 0 && !Anim(w, "hop"));
        Host.Call(w.gameObject, "enableHitbox"); Host.Call(we.gameObject, "enableHitbox");
        Assert.True(On(w, "radiusHitbox") && On(we, "radiusHitbox"));
        Host.Call(we.gameObject, "disableHitbox");
        Assert.True(!On(we, "radiusHitbox") && !we.gameObject.activeSelf);
        Assert.True(Count("projectile") == 3 && Count("gunFlash") == 3 && Plays(t, "shooting"));
        for (int i = 0; i < 2; i++) Host.TriggerEnter(Shot<TurretBullets>(0).gameObject, t.gameObject);
        Assert.True(t.health == 0 && ScoreManager.score == 6 && Count("explosionEffect") == 1 && !Anim(sd, "intro"));
        Host.TriggerEnter(player, trigger.gameObject); Host.Frame();
        Host.Call(sd.gameObject, "enablePattern");
        Assert.True(Anim(sd, "intro") && Anim(sd, "activate") && !On(sd, "shield") && On(sd, "attack1"));
        Host.Run(1f);
        Assert.True(w.follow && w.speed == 7 && Anim(w, "hop") && w.transform.position.x < 1.7f && Anim(er, "attack") && !On(er, "shootPoints"));
        Assert.True(j.speed == 0 && j.transform.position.x > -5 && !On(j, "electricAttack") && t == null && !GameObject.Find("TurretBullets"));
        Host.Run(1.3f);
        Host.Call(j.gameObject, "ElectricSound"); Host.Call(er.gameObject, "enableClawHitbox");
        Assert.True(Anim(j, "Attacking") && On(j, "electricAttack") && Plays(j, "electricSound") && On(er, "clawHitbox") && !On(sd, "attack1"));
        Host.Run(1.3f);
        Assert.True(Anim(er, "tail") && On(er, "shootPoints") && !On(er, "clawHitbox"));
        Host.Run(0.9f);
        Assert.True(j.speed == 3 && !Plays(j, "electricSound") && On(sd, "attack2"));
        Host.Run(2.1f);
        Assert.True(!Anim(er, "tail") && !On(er, "shootPoints"));
        Hit(sd, 500); // its EnemyHealth: type 6
        Assert.True(Anim(sd, "end") && On(sd, "shield") && !On(sd, "attack2") && ScoreManager.score == 6 + 5005);
    }

    static T Shot<T>(float x) where T : Component
    {
        T c = Scenes.Make<T>(typeof(T).Name);
        c.transform.position = new Vector3(x, 0, 0);
        object rb = c.gameObject.AddComponent<Rigidbody2D>();
        typeof(T).GetField("rb")?.SetValue(c, rb);
        return c;
    }

    static void Flies(float x, float y, Component c)
    {
        Vector2 v = c.GetComponent<Rigidbody2D>().velocity;
        Assert.True((v - new Vector2(x, y)).magnitude < 1e-3f, v.ToString());
    }

    [Fact]
    public void J34_Projectiles_fly_at_Berzerk_speeds_and_expire()
    {
        Scenes.Begin("BH1");
        GameManager.difficulty = 4;
        EnemyLaser laser = null; DesertEaglePrj eagle = null; Fireball fire = null;
        AimLockProjectile aimLock = null; AimedBullets aimed = null; UpProjectile up = null;
        GreenProjectiles green = null; TurretBullets turretBullet = null; StuddedBrick_Behavior brick = null;
        Host.Build(() =>
        {
            Scenes.Managers(); Player(3, 4, "playerBH").AddComponent<BH_Movement>();
            laser = Shot<EnemyLaser>(0);
            (eagle = Shot<DesertEaglePrj>(0)).speed = 10;
            (fire = Shot<Fireball>(0)).speed = 5;
            aimLock = Shot<AimLockProjectile>(0); aimLock.speed = 5; aimLock.berzerkSpeed = 9;
            aimed = Shot<AimedBullets>(0); aimed.speed = 5; aimed.timerMax = 2;
            up = Shot<UpProjectile>(6);
            (green = Shot<GreenProjectiles>(0)).direction = Vector2.down;
            Crim_projectiles crim = Scenes.Make<Crim_projectiles>("CrimGun");
            crim.transform.rotation = Quaternion.Euler(0, 0, 90);
            GameObject g = Host.Prefab("GreenShot", typeof(Rigidbody2D), typeof(GreenProjectiles)); g.tag = "GreenShot";
            (crim.bullet = g.GetComponent<GreenProjectiles>()).rb = g.GetComponent<Rigidbody2D>();
            (turretBullet = Shot<TurretBullets>(0)).transform.rotation = Quaternion.Euler(0, 0, 180);
            brick = Shot<StuddedBrick_Behavior>(-5);
            BHspawner spawner = Scenes.Make<BHspawner>("Spawner");
            spawner.transform.rotation = Quaternion.Euler(0, 0, 90);
            (spawner.bullet = Host.Prefab("BHBullet", typeof(BHBullet))).tag = "BHBullet";
            spawner.speed = 4; spawner.bulletLife = 1.2f; spawner.firingRate = 0.5f;
        });
        Host.Frame();
        Flies(12, 16, laser); Flies(10, 0, eagle); Flies(7.2f, 9.6f, fire); Flies(5.4f, 7.2f, aimLock); Flies(3, 4, aimed);
        Flies(-17.3205f, 10, up); Flies(0, -20, green); Flies(-20, 0, turretBullet); Flies(0, 5, brick);
        Host.TriggerEnter(Scenes.Panel("Wall", true), eagle.gameObject);
        Host.TriggerEnter(new GameObject("Glass") { tag = "bulletproofwall" }, turretBullet.gameObject);
        Host.Run(1.5f);
        Assert.True(eagle == null && green == null && turretBullet != null && Count("BHBullet") == 3);
        Transform b = GameObject.FindWithTag("BHBullet").transform;
        Assert.Equal(b.GetComponent<BHBullet>().timer * 4, b.position.y, 3);
        Host.Run(0.6f);
        Assert.True(aimed == null);
        Flies(0, 20, GameObject.FindWithTag("GreenShot").transform);
        Host.Run(5.8f);
        Assert.True(brick != null);
        Host.Run(2f);
        Assert.True(brick == null && fire != null && aimLock != null);
        Host.Run(0.2f);
        Assert.True(fire == null && aimLock == null);
    }

    [Fact]
    public void J35_Crim_midboss_fight()
    {
        Scenes.Begin("S2D_main");
        GameManager.difficulty = 4;
        GameObject player = null; Crim_Midboss crim = null; BossTrigger trigger = null, t2 = null; MidbossDoor door = null;
        EnemyHealth point = null; Slider bar = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            player = Player(0);
            (point = Enemy<EnemyHealth>(null, 0)).type = 3; point.gameObject.SetActive(false);
            (crim = Enemy<Crim_Midboss>(null, 0, "crimlutes_enemy", "deathExplosion")).name = "CRIMBOSS";
            crim.health = 100; Host.Set(crim, "dmgPoint1", point.gameObject);
            (bar = Host.Get<Slider>(crim, "healthbar")).maxValue = 100; bar.gameObject.SetActive(false);
            Host.Set(trigger = Scenes.Make<BossTrigger>("BossTrigger"), "bossHealth", bar);
            Host.Set(trigger, "bossUi", Host.Get<GameObject>(crim, "bossUi"));
            Host.Set(door = Scenes.Make<MidbossDoor>("MidbossDoor"), "healthbar", bar);
            Host.Set(door, "isCrim", true);
            Fill(trigger); Fill(door); (t2 = Fill(Scenes.Make<BossTrigger>("T2"))).bossType = 2;
        });
        Host.Frame(); Host.TriggerEnter(player, trigger.gameObject); Host.TriggerEnter(player, t2.gameObject);
        Host.Run(4.1f);
        Assert.True(crim.bossOn && On(crim, "bossUi") && On(trigger, "targetText") && bar.gameObject.activeSelf && trigger == null && t2 == null && On(crim, "bigLaser"));
        Host.Run(1f);
        Host.Call(crim.gameObject, "openWings");
        Host.Frame();
        Assert.True(Count("crimlutes_enemy") == 3 && On(crim, "crimWingOpen1") && point.gameObject.activeSelf && Anim(crim, "wingOpen"));
        Hit(point, 500);
        Assert.True(crim.health == 50 && bar.value == 50 && point == null && ScoreManager.score == 10);
        Host.Run(1f);
        Assert.True(door.transform.position.y > 0.9f && Plays(door, "dooropen"));
        Host.Run(3f);
        Assert.False(On(crim, "bigLaser"));
        Host.Run(1f);
        Assert.True(crim == null && Host.Get<GameObject>(crim, "crimHead") == null && !On(crim, "bossUi") && Count("deathExplosion") == 2 && ScoreManager.score == 1110);
        Host.Run(3f);
        Assert.True(door == null);
    }

    // A bullet-hell boss (Etsuko: 3 lives of 130, others: 1 of 100) with the end dialogue its death opens.
    static T Boss<T>(int timer, params string[] prefabs) where T : Component
    {
        T b = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Music();
            DialogueManager talk = Fill(Scenes.Make<DialogueManager>("DialogueManager"));
            (talk.actorImage = Scenes.Make<Image>("ActorImage")).gameObject.AddComponent<RectTransform>();
            DialogueTrigger end = Fill(Scenes.Make<DialogueTrigger>("EndDialog"));
            end.messages = new[] { new Message() }; end.actors = new[] { new Actor() };
            b = Enemy<T>(null, 0, prefabs);
            Component data = b is Rewind_Behavior ? b : b.gameObject.AddComponent<BossHealth>();
            if (data != b) Host.Set(b, "bossData", Fill(data));
            Host.Set(data, "health", b is Etsuko_behavior ? 130 : 100);
            Host.Set(data, "lives", b is Etsuko_behavior ? 3 : 1);
            Host.Set(data, "timerValue", timer);
            Host.Get<GameObject>(b, "background").SetActive(true);
        });
        return b;
    }

    // Lives, health and timer of a bullet-hell boss.
    static string State(Component boss)
    {
        Component d = boss.GetComponent<BossHealth>() ?? (Component)boss;
        return Host.Get<int>(d, "lives") + " " + Host.Get<int>(d, "health") + " " + Host.Get<int>(d, "timerValue");
    }

    [Fact]
    public void J36_Etsuko_phases_by_damage_to_end_dialogue()
    {
        Scenes.Begin("BH1");
        GameManager.difficulty = 2;
        Etsuko_behavior e = Boss<Etsuko_behavior>(60, "standardAttack1l1", "molCardFlash", "deathParticle");
        GameObject attack = Host.Get<GameObject>(e, "standardAttack1l1"), flash = Host.Get<GameObject>(e, "molCardFlash");
        attack.AddComponent<Animator>(); attack.AddComponent<animationSpeedChange>().normalSpeed = 1.5f;
        flash.AddComponent<Animator>(); flash.AddComponent<deleteAnim>().delay = 0.5f;
        Host.Run(1.35f);
        GameObject clone = GameObject.FindWithTag("standardAttack1l1");
        Assert.True(clone.GetComponent<Animator>().speed == 1.5f && Plays(e, "attackSummon"));
        Host.Call(clone, "deleteAnimation");
        Hit(e, 90);
        Host.Run(1f);
        Assert.True(On(e, "molCard1") && !On(e, "background") && Count("molCardFlash") == 1);
        Host.Run(0.6f);
        Assert.True(clone == null && Count("molCardFlash") == 0);
        Hit(e, 40);
        Assert.True(On(e, "bonusUi") && On(e, "molCardBonustxt") && ScoreManager.score == 20 + 2500);
        Assert.True(!On(e, "molCard1") && On(e, "background") && Anim(e, "move1") && State(e) == "2 130 58");
        Hit(e, 101);
        Assert.True(On(e, "wind") && On(e, "spikes1") && Anim(e, "molcard2"));
        Hit(e, 29);
        Assert.True(On(e, "spikes2") && On(e, "standardAttack1l3") && !On(e, "wind") && State(e) == "1 100 57");
        Hit(e, 70);
        Assert.True(On(e, "molCard3Normal") && !On(e, "standardAttack1l3") && Anim(e, "move3"));
        Host.Run(1f);
        GameManager.bombUsed = true;
        Hit(e, 30);
        Assert.True(State(e) == "0 130 99" && !On(e, "molCard1") && !On(e, "molCard3Normal") && !On(e, "molCardBonustxt") && ScoreManager.score == 6060);
        Host.Run(2.25f);
        Assert.True(Host.Get<Animator>(e, "backgroundAnimator").GetBool("shrink") && On(e, "molCard4"));
        Hit(e, 130);
        Assert.True(!e.gameObject.activeSelf && Count("deathParticle") == 1 && Plays(e, "deathSound") && ScoreManager.score == 6060 + 2510);
        Assert.True(DialogueManager.isActive && DialogueTrigger.gameIsFrozen && Time.timeScale == 0);
        Scenes.Begin("BH1");
        GameManager.difficulty = 3;
        (e = Boss<Etsuko_behavior>(60)).transform.position = new Vector3(0, 5, 0);
        GameObject b = new GameObject("B") { tag = "bhTag" };
        foreach (int d in new[] { 130, 130, 70 }) Hit(e, d);
        Host.Run(0.6f);
        Assert.True(b.transform.position.y > 3);
    }

    [Fact]
    public void Rewind_and_Vesper_phases_by_damage()
    {
        Scenes.Begin("BH2");
        GameManager.difficulty = 4;
        Random.InitState(5);
        Rewind_Behavior r = Boss<Rewind_Behavior>(60, "l1a2", "l1a3", "l0a2", "deathParticle");
        Host.Frame(); Hit(r, 75);
        Host.Run(3f);
        Assert.True(On(r, "molCard1") && Anim(r, "spellcard1") && !On(r, "background") && r.rngLevel == 0);
        Hit(r, 25);
        Assert.True(!On(r, "molCard1") && On(r, "bonusUi") && ScoreManager.score == 2520);
        Hit(r, 62);
        Host.Run(2.1f);
        Assert.True(On(r, "molCard2Berzerk") && !On(r, "molCard2"));
        Hit(r, 38);
        Assert.True(!r.gameObject.activeSelf && Plays(r, "gibSound") && DialogueManager.isActive && ScoreManager.score == 2540 + 2850);

        Scenes.Begin("BH3");
        Vesper_Behavior v = Boss<Vesper_Behavior>(60, "l1a2", "l1a4", "l1a5", "deathParticle");
        Hit(v, 72);
        Assert.False(Plays(v, "attackSummon"));
        Host.Run(2.1f);
        Assert.True(On(v, "molCard1") && !On(v, "background") && v.rngLevel == 0);
        Hit(v, 28);
        Assert.True(!On(v, "molCard1") && On(v, "bonusUi") && ScoreManager.score == 2520);
        Hit(v, 67);
        Host.Run(2.1f);
        Assert.True(On(v, "molCard2") && !On(v, "background") && v.rngLevel2 == 0);
        Hit(v, 33);
        Assert.True(!v.gameObject.activeSelf && Count("deathParticle") == 1 && DialogueManager.isActive && ScoreManager.score == 2540 + 2500);
        Scenes.Begin("BH2");
        r = Boss<Rewind_Behavior>(60);
        Host.Run(1.2f); Hit(r, 100); Host.Run(3f);
        Assert.Equal(0, r.rngLevel);
    }

    [Fact]
    public void Boss_time_outs_move_the_phase()
    {
        // boss (Etsuko, Vesper, Rewind) and its hits | lives, health and timer once the timer runs out
        foreach (string c in new[]
        {
            "E|3 40 40", "E 100|2 130 55", "E 130 50|2 29 30", "E 130 130 50|1 30 70", "E 130 130 80|0 130 99",
            "V|1 28 70", "V 80|0 100 70", "V 100 40|0 33 50", "R|1 25 70", "R 80|0 100 70",
        })
        {
            Scenes.Begin("BH");
            GameManager.difficulty = 2;
            string[] hits = c.Split('|')[0].Split(' ');
            Component b = hits[0] == "E" ? Boss<Etsuko_behavior>(1) : hits[0] == "V" ? Boss<Vesper_Behavior>(1) : (Component)Boss<Rewind_Behavior>(1);
            Host.Frame();
            for (int i = 1; i < hits.Length; i++) Hit(b, int.Parse(hits[i]));
            Host.Frames(57 - hits.Length);
            Assert.EndsWith(" 1", State(b));
            Host.Frames(4);
            Assert.Equal(c.Split('|')[1], State(b));
        }
    }
}
