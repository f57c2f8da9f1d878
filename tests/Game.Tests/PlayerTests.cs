/*
 * Runs the player controllers end to end under xUnit. Each fact opens a scene with Scenes.Begin,
 * sets static GameManager fields, and builds its objects inside Host.Build. It then drives key
 * presses, frames and elapsed time through Host and asserts on components and on shared static
 * state such as GameManager, ScoreManager and ItemManager flags. Helpers above and below the facts
 * assemble players, weapons, enemies and prefabs. Every fact ends by asserting that Host recorded
 * no exceptions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    // A stage: managers, event system and the player on foot.
    static Movement Player(string name = "player")
    {
        // The managers and the event system are created before the player, so the player exists in
        // a stage that already has them.
        Scenes.Managers();
        Scenes.Events();
        return Scenes.Player(name);
    }

    /// <summary>
    /// Either argument may be a GameObject or any Component, whose GameObject is used instead. Any
    /// other Object type fails the Component cast. The first argument enters the trigger of the
    /// second.
    /// </summary>
    static void Touch(Object a, Object b) { Host.TriggerEnter(a as GameObject ?? ((Component)a).gameObject, b as GameObject ?? ((Component)b).gameObject); }
    /// <summary>
    /// The hazard is made fresh for each call, so two calls with the same type are two separate
    /// contacts.
    /// </summary>
    static void Hurt(Component who, int type) { Touch(who, Scenes.Hazard(type)); }

    // Serialized fields: each a new AudioSource, or each a prefab named as the field.
    static void Sounds(Component c, params string[] fields) { foreach (string f in fields) Host.Set(c, f, c.gameObject.AddComponent<AudioSource>()); }
    /// <summary>
    /// Each listed field receives a prefab named exactly as the field, so Instantiate clones show
    /// up as "&lt;field&gt;(Clone)" when the tests count them.
    /// </summary>
    static void Prefabs(Component c, params string[] fields) { foreach (string f in fields) Host.Set(c, f, Host.Prefab(f)); }

    /// <summary>
    /// Builds a prefab carrying a Rigidbody2D and a T component. "rb" and "bulletDir" are filled
    /// only when T declares a field of that name, because GetField with default binding finds
    /// public fields only. A type without them is left as Host.Prefab made it.
    /// </summary>
    static GameObject Shot<T>(string name, int dir = 1) where T : Component
    {
        // The prefab's name is what later lookups search for with the "(Clone)" suffix that
        // instantiation adds.
        GameObject prefab = Host.Prefab(name, typeof(Rigidbody2D), typeof(T));
        T shot = prefab.GetComponent<T>();
        // "rb" gets the prefab's own Rigidbody2D so velocity checks on clones read the body that
        // moves, and "bulletDir" gets the boxed dir value.
        foreach (string f in new[] { "rb", "bulletDir" })
            if (typeof(T).GetField(f) != null) Host.Set(shot, f, f == "rb" ? prefab.GetComponent<Rigidbody2D>() : dir);
        return prefab;
    }

    /// <summary>
    /// Arms an on-foot player with seven directional bullets and a matching UpgradePrefabs set of
    /// seven lasers, so firing works both before and after the upgrade.
    /// </summary>
    static Shoot Gun(Movement player)
    {
        Shoot gun = player.gameObject.AddComponent<Shoot>();
        gun.firePoint = Scenes.Child(player, "FirePoint").transform;
        // Puts the muzzle one unit in front of the player.
        gun.firePoint.localPosition = new Vector3(1, 0, 0);
        Sounds(gun, "shotSound");
        UpgradePrefabs up = Scenes.Make<UpgradePrefabs>("UpgradePrefabs");
        // The order of these field names pairs with the bullet index, so lasers[i] is the upgraded
        // counterpart of bullets[i].
        string[] lasers = { "laser1Prefab", "laser1PrefabUp", "laser1DownPrefab", "laser1UpdownPrefab", "laser1downdownPrefab", "laser1leftupPrefab", "laser1leftdownPrefab" };
        for (int i = 0; i < 7; i++)
        {
            // For example, i = 2 stores the prefab "Bullet3" with bulletDir 3.
            gun.bullets[i] = Shot<Bullet>("Bullet" + (i + 1), i + 1);
            // The laser names run "Laser1" for i = 0, then "Laser12" through "Laser17". J27
            // searches for these same names when it fires each held direction after the upgrade.
            Host.Set(up, lasers[i], Shot<Bullet>("Laser1" + (i == 0 ? "" : i + 1), i + 1));
            // bulletType 1 marks the laser prefabs apart from the plain bullets, whose bulletType
            // is left unset.
            Host.Get<GameObject>(up, lasers[i]).GetComponent<Bullet>().bulletType = 1;
        }
        // J27 reads this clip name back from the gun's shotSound after the upgrade pickup.
        up.laserShot = new AudioClip { name = "laserShot" };
        up.laserShotMuzzleFlash = Host.Prefab("LaserFlash");
        gun.upgradePrefabs = up;
        return gun;
    }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so a clone that is inactive, tagged
    /// otherwise or destroyed is not counted, and the name must match exactly.
    /// </summary>
    static int Count(string name) { return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == name).Length; }

    static EnemyHealth Enemy(string name, int health, int type = 1)
    {
        // The "Enemy" argument is the tag; bullets, sword areas and bomb hitboxes are all touched
        // against objects built here.
        EnemyHealth enemy = Scenes.Make<EnemyHealth>(name, "Enemy");
        enemy.health = health;
        enemy.type = type;
        Sounds(enemy, "HitSound");
        return enemy;
    }

    /// <summary>
    /// Reads the "shake" bool on the Animator of the object tagged ScreenShake. Bomb checks use it
    /// to see that a bomb started the screen shake.
    /// </summary>
    static bool Shaken() { return GameObject.FindWithTag("ScreenShake").GetComponent<Animator>().GetBool("shake"); }
    /// <summary>
    /// The extra frame lets the shooting script react to the tap before the caller looks for the
    /// spawned shot.
    /// </summary>
    static void Fire(KeyCode key = KeyCode.Z) { Host.Tap(key); Host.Frame(); }
    static void Walk(KeyCode key, float seconds) { Host.Press(key); Host.Run(seconds); Host.Release(key); }

    /// <summary>
    /// The direction keys are held for a full frame before the fire tap so the shot reads the aim,
    /// and they are released afterwards with a frame to let the release register.
    /// </summary>
    static void Hold(params KeyCode[] keys)
    {
        foreach (KeyCode k in keys) Host.Press(k);
        Host.Frame();
        Fire();
        foreach (KeyCode k in keys) Host.Release(k);
        Host.Frame();
    }

    [Fact]
    public void J26_OnFoot_moves_is_hurt_runs_out_of_lives_and_is_revived()
    {
        // The facts share static state, so each one opens its scene and then sets the GameManager
        // values it relies on before building.
        Scenes.Begin("S1D_main");
        // With one starter life, the first death leaves Lives at 0 and the second at -1, which is
        // when the continue screen must appear.
        GameManager.starterLives = 1;
        GameManager.difficulty = 2;
        Movement player = null;
        ContinueScreen cont = null;
        // The objects are created inside the Build callback, and the captured locals carry them
        // out for the rest of the fact.
        Host.Build(() => { player = Player(); cont = player.continueShow = Scenes.Continue<ContinueScreen>(); });
        Walk(KeyCode.RightArrow, 1f);
        // One second of walking right ends at x = 5, so the walking speed is 5 units per second.
        Assert.Equal(5f, player.transform.position.x, 2);
        Walk(KeyCode.LeftArrow, 0.5f);
        Host.Frame();
        // Half a second back to the left from x = 5 gives 2.5, and the player turns to face left
        // at a y rotation of 180.
        Assert.Equal(2.5f, player.transform.position.x, 2);
        Assert.Equal(180f, player.transform.eulerAngles.y, 2);

        Hurt(player, 3);
        Hurt(player, 3);
        // Two type-3 hazards take Health from 100 to 50, raise tookDamage, and start the player's
        // hurt sound.
        Assert.True(GameManager.Health == 50 && GameManager.tookDamage && player.GetComponent<AudioSource>().isPlaying);
        // Each group of hazards is separated by 1.1 seconds of play before the next contact.
        Host.Run(1.1f);
        Hurt(player, 6);
        Hurt(player, 17);
        // The type-6 and type-17 contacts together take Health from 50 to 13.
        Assert.Equal(13, GameManager.Health);
        Host.Run(1.1f);
        Hurt(player, 2);
        Host.Frame();
        // The lethal hit refills Health to 100 and spends the only life, bringing Lives to 0, but
        // the continue screen stays hidden.
        Assert.Equal((100, 0, false), (GameManager.Health, GameManager.Lives, cont.gameObject.activeSelf));
        Host.Run(1.1f);
        Hurt(player, 2);
        Host.Frame();
        // At Lives -1 the continue screen shows and the sprite alpha is 0. The half-second walk
        // that follows must leave x unchanged at 2.5.
        Assert.True(GameManager.Lives == -1 && cont.gameObject.activeSelf && player.GetComponent<SpriteRenderer>().color.a == 0);
        Walk(KeyCode.RightArrow, 0.5f);
        Assert.Equal(2.5f, player.transform.position.x, 2);

        // A nonzero score is set first so the check after accepting can show that the continue
        // resets it.
        ScoreManager.score = 1234;
        cont.yesBtn();
        Host.Frame();
        // Accepting the continue sets Lives to 1, counts one continue used, zeroes the score and
        // hides the screen.
        Assert.Equal((1, 1, 0, false), (GameManager.Lives, GameManager.continuesUsed, ScoreManager.score, cont.gameObject.activeSelf));
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
        // Movement works again: half a second upward at 5 units per second reaches y = 2.5.
        Walk(KeyCode.UpArrow, 0.5f);
        Assert.Equal(2.5f, player.transform.position.y, 2);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J27_Gun_fires_where_held_hurts_targets_and_lasers_break_upgrade_doors()
    {
        Scenes.Begin("S1D_main");
        Movement player = null;
        Shoot gun = null;
        UpgradeItemPickup pickup = null;
        GenericItemManager power = null;
        EnemyHealth enemy = null;
        ExplosiveObjects barrel = null;
        Turret_Behavior turret = null;
        UpgradeDoorHit door = null;
        Host.Build(() =>
        {
            player = Player();
            gun = Gun(player);
            pickup = Scenes.Make<UpgradeItemPickup>("Upgrade");
            pickup.shootingScript = gun;
            Scenes.Make<ItemManager>("ItemManager");
            (power = Scenes.Make<GenericItemManager>("PowerItem")).gameObject.AddComponent<SpriteRenderer>();
            Host.Set(power, "itemID", 5);
            Host.Set(power, "powerGive", 1f);
            enemy = Enemy("Grunt", 200);
            barrel = Scenes.Make<ExplosiveObjects>("Barrel");
            Prefabs(barrel, "explosionEffect");
            turret = Scenes.Make<Turret_Behavior>("Turret");
            turret.health = 15;
            Prefabs(turret, "projectile", "gunFlash", "explosionEffect");
            Host.Set(turret, "gunPos", turret.transform);
            Sounds(turret, "shooting");
            door = Scenes.Make<UpgradeDoorHit>("UpgradeDoor");
            door.health = 1;
            Sounds(door, "hitSound");
            Prefabs(door, "particleBreak");
        });
        // Each held combination pairs by index with an expected travel angle in degrees, from
        // atan2 of the shot's velocity.
        KeyCode U = KeyCode.UpArrow, D = KeyCode.DownArrow, R = KeyCode.RightArrow, L = KeyCode.LeftArrow;
        KeyCode[][] held = { new KeyCode[0], new[] { U }, new[] { D }, new[] { U, R }, new[] { D, R }, new[] { U, L }, new[] { D, L }, new[] { L } };
        float[] angles = { 0, 90, -90, 30, -30, 130, -130, 180 };
        // The eighth case, left alone, wraps to Bullet1 through i % 7 + 1 and must fly at 180
        // degrees.
        for (int i = 0; i < 8; i++)
        {
            Hold(held[i]);
            GameObject shot = GameObject.Find("Bullet" + (i % 7 + 1) + "(Clone)");
            Vector2 v = shot.GetComponent<Rigidbody2D>().velocity;
            Assert.Equal(angles[i], Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg, 0);
            // Each shot is destroyed after its check so that the next Find returns the newly fired
            // clone.
            Object.Destroy(shot);
        }
        Assert.True(Host.Get<AudioSource>(gun, "shotSound").isPlaying);

        // Two Bullet1 hits take the grunt from 200 to 170, 30 damage in total, with a power pickup
        // after each hit.
        for (int i = 0; i < 2; i++)
        {
            Fire();
            Touch(GameObject.Find("Bullet1(Clone)"), enemy);
            Touch(player, power);
        }
        Assert.Equal(170, enemy.health);
        // One plain bullet is tried on each target, with 0.2 seconds after each for the result to
        // play out.
        foreach (Component target in new Component[] { barrel, turret, door })
        {
            Fire();
            Touch(GameObject.Find("Bullet1(Clone)"), target);
            Host.Run(0.2f);
        }
        // The barrel and the 15-health turret are destroyed, leaving two explosionEffect clones,
        // while the door keeps its 1 health because plain bullets do not wear it down.
        Assert.True(barrel == null && turret == null && Count("explosionEffect(Clone)") == 2);
        Assert.Equal(1, door.health);

        Touch(player, pickup);
        Host.Frame();
        // The pickup sets the upgrade level to 1, destroys itself and swaps the gun's shot clip to
        // the laser clip.
        Assert.True(GameManager.upgrade == 1 && pickup == null && Host.Get<AudioSource>(gun, "shotSound").clip.name == "laserShot");
        Assert.Equal("sfx1", GameObject.Find("AudioManager").GetComponent<AudioSource>().lastOneShot.name);
        // Held directions 0 to 6 now spawn the matching laser prefab, and each laser carries 28
        // damage.
        for (int i = 0; i < 7; i++)
        {
            Hold(held[i]);
            GameObject laser = GameObject.Find("Laser1" + (i == 0 ? "" : i + 1) + "(Clone)");
            Assert.Equal(28, laser.GetComponent<Bullet>().damage);
            Touch(laser, door);
        }
        // The door goes only after the lasers, leaving one break effect and one muzzle flash per
        // laser fired.
        Assert.True(door == null && Count("particleBreak(Clone)") == 1 && Count("LaserFlash(Clone)") == 7);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void Gun_holds_fire_paused_frozen_or_dead_keeps_lasers_passes_bulletproof_walls()
    {
        Scenes.Begin("S1D_main");
        // With the upgrade set before the gun is built, the first shot should already be a Laser1.
        GameManager.upgrade = 1;
        Movement player = null;
        Host.Build(() => { player = Player(); Gun(player); player.continueShow = Scenes.Continue<ContinueScreen>(); });
        // Firing while paused, and then while frozen by dialogue, must spawn nothing. The zero
        // count checks both cases at once.
        PauseUi.gameIsPaused = true;
        Fire();
        PauseUi.gameIsPaused = false;
        DialogueTrigger.gameIsFrozen = true;
        Fire();
        DialogueTrigger.gameIsFrozen = false;
        Assert.Equal(0, Count("Laser1(Clone)"));
        // This tap gets no frame afterwards, and the laser is looked up straight away.
        Host.Tap(KeyCode.Z);
        GameObject laser = GameObject.Find("Laser1(Clone)");
        // Touching a bulletproofwall, and a frame of play after it, must leave the laser alive.
        Touch(laser, Scenes.Make<Transform>("Wall", "bulletproofwall"));
        Host.Frame();
        Assert.True(laser != null);
        Host.CollisionEnter(laser, new GameObject("Crate"));
        Hurt(player, 2);
        Host.Frame();
        // After the crate collision and the lethal hazard, the laser is gone and Lives reads -1.
        Assert.True(laser == null && GameManager.Lives == -1);
        Host.Frame();
        // Once the player is dead, a fire tap must spawn no laser.
        Host.Tap(KeyCode.Z);
        Assert.Equal(0, Count("Laser1(Clone)"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J28_Pickups_items_medkit_medstation_key_cards_eye_and_drops()
    {
        Scenes.Begin("S1D_main");
        GameManager.difficulty = 3;
        Movement player = null;
        ItemManager items = null;
        // Indexes 1 to 8 are used, so that generic[id] matches itemID id. Slot 0 stays null.
        GenericItemManager[] generic = new GenericItemManager[9];
        Medkit_Pickup medkit = null;
        Medstation_Behavior[] stations = new Medstation_Behavior[2];
        // Card slots 1 to 5 are filled with a type equal to their index; slots 0 and 5's neighbour
        // 6 are never used beyond that.
        KeyCardHevaior[] cards = new KeyCardHevaior[6];
        MilleniumGlass_Behavior eye = null;
        GameObject paths = null, boxes = null;
        ItemMovement drop = null;
        Host.Build(() =>
        {
            player = Player();
            items = Scenes.Make<ItemManager>("ItemManager");
            for (int id = 1; id <= 8; id++)
            {
                (generic[id] = Scenes.Make<GenericItemManager>("Item" + id)).gameObject.AddComponent<SpriteRenderer>();
                Host.Set(generic[id], "itemID", id);
                Host.Set(generic[id], "powerGive", 0.5f);
            }
            medkit = Scenes.Make<Medkit_Pickup>("Medkit");
            // Each of the two stations gets its own play and disable sounds.
            for (int i = 0; i < 2; i++) Sounds(stations[i] = Scenes.Make<Medstation_Behavior>("Medstation"), "playSound", "machineDisable");
            for (int t = 1; t <= 5; t++) { cards[t] = Scenes.Make<KeyCardHevaior>("KeyCard" + t); cards[t].type = t; cards[t].itemManager = items; }
            eye = Scenes.Make<MilleniumGlass_Behavior>("MilleniumEye");
            eye.itemManager = items;
            Host.Set(eye, "pathsObj", paths = Scenes.Panel("Paths"));
            Host.Set(eye, "colisionBoxes", boxes = Scenes.Panel("Boxes", true));
            drop = Scenes.Make<ItemMovement>("Drop");
            drop.rb = drop.gameObject.AddComponent<Rigidbody2D>();
        });
        AudioSource sfx = GameObject.Find("AudioManager").GetComponent<AudioSource>();
        // The random seed is fixed before the first frame so the drop's launch is the same on
        // every run.
        Random.InitState(1);
        Host.Frame();
        // In the first frame the drop is launched faster than 13 units per second, and after 2.1
        // seconds it has come to rest.
        Assert.True(drop.rb.velocity.magnitude > 13);
        Host.Run(2.1f);
        Assert.Equal(Vector2.zero, drop.rb.velocity);

        // The item is touched by an enemy first. The flags checked after the player's pickups show
        // the full set of results.
        Touch(Scenes.Make<Transform>("Grunt", "Enemy"), generic[6]);
        for (int id = 1; id <= 8; id++) Touch(player, generic[id]);
        Host.Frame();
        Assert.True(items.Plasma && items.Lever && items.Hammer && items.orangeDisk && items.tnt);
        // The eight pickups leave a score of 300, a pointBonus of 1, power 0.5 and one life.
        Assert.Equal((300, 1, 0.5f, 1), (ScoreManager.score, GameManager.pointBonus, player.power, GameManager.Lives));
        // Item 8 destroys itself, and every pickup played one AudioManager one-shot, eight in all,
        // the last being sfx2.
        Assert.True(generic[8] == null && sfx.lastOneShot.name == "sfx2" && sfx.oneShots == 8);

        // At full Health the medkit is not used and stays in the scene.
        Touch(player, medkit);
        Host.Frame();
        Assert.True(medkit != null && GameManager.Health == 100);
        GameManager.Health = 50;
        Touch(player, medkit);
        Host.Frame();
        // At 50 Health the medkit heals 10 to reach 60, is consumed and plays sfx3.
        Assert.True(medkit == null && GameManager.Health == 60 && sfx.lastOneShot.name == "sfx3");
        GameManager.Health = 30;
        // Fifty stays on the first station raise Health from 30 to 70.
        for (int f = 0; f < 50; f++) Host.TriggerStay(player.gameObject, stations[0].gameObject);
        Assert.Equal(70, GameManager.Health);
        // On the second station, five stays, an exit and one more stay end at 75.
        for (int f = 0; f < 5; f++) Host.TriggerStay(player.gameObject, stations[1].gameObject);
        Host.TriggerExit(player.gameObject, stations[1].gameObject);
        Host.TriggerStay(player.gameObject, stations[1].gameObject);
        Assert.Equal(75, GameManager.Health);

        for (int t = 1; t <= 5; t++) Touch(player, cards[t]);
        Host.Frame();
        // Cards 1, 2, 3 and 5 set the red, blue, green and secret key flags, purple stays unset,
        // and card 4 is destroyed.
        Assert.True(items.Redkey && items.bluekey && items.greenkey && items.Secretkey && !items.purplekey && cards[4] == null);
        Touch(player, eye);
        Host.Frame();
        // The eye sets its item flag, shows the paths panel, hides the collision boxes, destroys
        // itself and plays sfx4.
        Assert.True(items.MilleniumEye && paths.activeSelf && !boxes.activeSelf && eye == null && sfx.lastOneShot.name == "sfx4");
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J29_Sword_swings_pierces_and_bombs()
    {
        Scenes.Begin("S1R_main");
        // playerId 2 makes the sword user the active player, built below from the "player2" stage.
        GameManager.playerId = 2;
        GameManager.starterBombs = 2;
        GameManager.bombType = 1;
        RemedSword sword = null;
        GameObject area = null, heated = null, bombFx = null, wall = null;
        EnemyHealth grunt = null, ice = null;
        Elemental_Box box = null;
        ButtonBehavior button = null;
        Host.Build(() =>
        {
            Movement player = Player("player2");
            // The attack area starts inactive, so the assertion after the first swing shows that
            // the swing turned it on.
            area = Scenes.Child(player, "AttackArea", false);
            area.AddComponent<AttackArea>();
            player.gameObject.AddComponent<Animator>();
            sword = player.gameObject.AddComponent<RemedSword>();
            Sounds(sword, "swordSwing", "electricSound", "bombSound");
            Host.Set(sword, "electricPiercer", Shot<ElectricPiercer>("Piercer"));
            Host.Set(sword, "heatedCoal", heated = Scenes.Child(player, "HeatedCoal", false));
            Host.Set(sword, "bombEffect", bombFx = Scenes.Child(player, "BombEffect", false));
            // The four coal prefabs get bulletDir 2 to 5, and only if CoalProjectileBehavior
            // declares that field.
            for (int i = 1; i <= 4; i++) Host.Set(sword, "coal" + i, Shot<CoalProjectileBehavior>("Coal" + i, i + 1));
            Prefabs(sword, "coalImpalement", "molCardui1", "molCardui2");
            grunt = Enemy("Grunt", 100);
            // Enemy type 5 is the ice wall, linked to its wall and texture panels below.
            ice = Enemy("IceWall", 50, 5);
            Host.Set(ice, "wallIce", wall = Scenes.Panel("WallIce", true));
            Host.Set(ice, "iceTexture", Scenes.Panel("IceTexture"));
            box = Scenes.Make<Elemental_Box>("ElementalBox");
            button = Scenes.Make<ButtonBehavior>("Button");
            button.gameObject.AddComponent<SpriteRenderer>();
            button.door = Scenes.Panel("ButtonDoor", true);
            Sounds(button, "buttonpressed", "dooropen");
        });
        Fire();
        Assert.True(area.activeSelf && sword.GetComponent<Animator>().GetBool("Attack"));
        foreach (Component t in new Component[] { grunt, ice, box, button }) Touch(area, t);
        Host.Run(0.3f);
        // One swing takes the grunt from 100 to 52, while the type-5 ice wall stays at 50.
        Assert.Equal((52, 50), (grunt.health, ice.health));
        // The elemental box breaks, the area turns off within 0.3 seconds, and a plain swing with
        // no direction held makes no piercer.
        Assert.True(box == null && !area.activeSelf && Count("Piercer(Clone)") == 0);
        // With transferNum 2 the next swing destroys the ice wall together with its wall panel,
        // while the IceTexture panel stays.
        sword.transferNum = 2;
        Fire();
        Touch(area, ice);
        Host.Run(2f);
        Assert.True(ice == null && wall == null && GameObject.Find("IceTexture") != null && !button.door.activeSelf);
        // The button's door is inactive, and the door counters for the level and the total each
        // read 1.
        Assert.Equal((1, 1), (GameManager.doorsOpenPLevel, GameManager.doorsOpentotal));

        Hold(KeyCode.RightArrow);
        Assert.Equal(1, Count("Piercer(Clone)"));
        Host.Press(KeyCode.UpArrow);
        // With up held, six more attacks bring the count only to 5, so piercers stop at five.
        for (int i = 0; i < 6; i++) Fire();
        Assert.Equal(5, Count("Piercer(Clone)"));
        // After 5.1 seconds, a sixth piercer can be made.
        Host.Run(5.1f);
        Fire();
        Host.Tap(KeyCode.Z);
        Host.Release(KeyCode.UpArrow);
        Assert.Equal(6, Count("Piercer(Clone)"));
        GameObject piercer = GameObject.Find("Piercer(Clone)");
        // The piercer flies right at 40 units per second, and it takes the grunt from 52 to 22, a
        // hit of 30.
        Assert.Equal(40f, piercer.GetComponent<Rigidbody2D>().velocity.x);
        Touch(piercer, grunt);
        Assert.Equal(22, grunt.health);

        // bombType 1 plays the bomb effect, shakes the screen and leaves one card UI and one
        // impalement clone. Bombs drop from 2 to 1.
        Host.Tap(KeyCode.X);
        Assert.True(Shaken() && bombFx.activeSelf && Count("molCardui1(Clone)") == 1 && Count("coalImpalement(Clone)") == 1);
        Assert.Equal((1, 1, true), (GameManager.Bombs, GameManager.bombsNum, GameManager.bombUsed));
        Host.Run(1.1f);
        GameManager.bombType = 2;
        // bombType 2 turns on the heated coal, shows the second card UI and spawns the coal
        // projectiles. Coal1 rises at 20 units per second.
        Fire(KeyCode.X);
        Assert.True(heated.activeSelf && Count("molCardui2(Clone)") == 1 && Count("Coal4(Clone)") == 1);
        GameObject coal = GameObject.Find("Coal1(Clone)");
        Assert.Equal(20f, coal.GetComponent<Rigidbody2D>().velocity.y, 2);
        Host.Run(1.1f);
        // By the third bomb press Bombs reads 0, and both bomb visuals are off.
        Host.Tap(KeyCode.X);
        Assert.True(GameManager.Bombs == 0 && !heated.activeSelf && !bombFx.activeSelf);
        // The launched coal is gone within nine seconds.
        Host.Run(9f);
        Assert.True(coal == null);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J30_BulletHell_moves_shoots_bombs_grazes_is_hurt_and_dies()
    {
        Scenes.Begin("BH_Etsuko");
        GameManager.starterBombs = 3;
        GameManager.difficulty = 3;
        GameManager.bombType = 1;
        // With upgrade 1 the bullet-hell player fires the Laser1BH prefab and no DeciroBullet.
        GameManager.upgrade = 1;
        BH_Movement bh = null;
        ContinueBH cont = null;
        BossHealth boss = null;
        Host.Build(() => { bh = PlayerBH(); cont = bh.continueShow = Scenes.Continue<ContinueBH>(); boss = Boss(); });
        Walk(KeyCode.RightArrow, 1f);
        Assert.Equal(5f, bh.transform.position.x, 2);
        Host.Press(KeyCode.LeftShift);
        Host.Frame();
        Walk(KeyCode.RightArrow, 1f);
        Host.Release(KeyCode.LeftShift);
        // One second at full speed covers 5 units. With LeftShift held, one more second adds 3,
        // ending at x = 8.
        Assert.Equal(8f, bh.transform.position.x, 2);
        Walk(KeyCode.Z, 2.5f);
        // Holding Z for 2.5 seconds yields three lasers.
        Assert.Equal((3, 0), (Count("Laser1BH(Clone)"), Count("DeciroBullet(Clone)")));
        GameObject shot = GameObject.Find("Laser1BH(Clone)");
        Assert.Equal(10f, shot.GetComponent<Rigidbody2D>().velocity.y);
        Touch(shot, boss);
        Host.Frame();
        // A laser moving up at 10 units per second takes the boss from 1000 to 996 and is
        // destroyed on the hit.
        Assert.True(boss.health == 996 && shot == null);

        GameObject graze = new GameObject("Bullet") { tag = "GrazeHit" };
        // Each trigger stay against a GrazeHit-tagged object adds one graze, so three stays give
        // 3.
        for (int f = 0; f < 3; f++) Host.TriggerStay(bh.gameObject, graze);
        Assert.Equal(3, GameManager.Graze);
        GameObject bullet = Scenes.Hazard(1);
        // Only the projectile flag set here marks this hazard as a bullet-hell shot.
        bullet.GetComponent<HazardManager>().isBHProjectile = true;
        Host.Tap(KeyCode.X);
        Assert.True(bh.bombHitbox.activeSelf && Count("bombUi(Clone)") == 1 && Shaken());
        Touch(bh.bombHitbox, boss);
        Touch(bh.bombHitbox, bullet);
        Host.Run(2f);
        // The first bomb's hitbox takes the boss from 996 to 496 and removes the flagged bullet.
        // The hitbox is off after 2 seconds, and Bombs has dropped from 3 to 2.
        Assert.True(boss.health == 496 && bullet == null && !bh.bombHitbox.activeSelf && GameManager.Bombs == 2);
        GameManager.bombType = 2;
        Fire(KeyCode.X);
        // The second bomb type spawns six AceBurst clones to the left of the player, and all are
        // gone within 5.1 seconds.
        Assert.True(Count("bombUi2(Clone)") == 1 && Count("AceBurst(Clone)") == 6 && GameObject.Find("AceBurst(Clone)").transform.position.x < bh.transform.position.x);
        Host.Run(5.1f);
        Assert.Equal(0, Count("AceBurst(Clone)"));

        foreach (int t in new[] { 4, 4 }) Hurt(bh, t);
        // Two type-4 hits bring Health to 40 and set bhDamage.
        Assert.True(GameManager.Health == 40 && GameManager.bhDamage);
        Host.Run(1.1f);
        Hurt(bh, 4);
        Host.Frame();
        // The lethal hit refills Health to 100 and brings Lives to -1 without showing the continue
        // screen. The player is then moved to the fixed respawn point below.
        Assert.Equal((100, -1, false), (GameManager.Health, GameManager.Lives, cont.gameObject.activeSelf));
        Assert.Equal(new Vector3(0.17f, -2.17f, 0), bh.transform.position);
        Host.Run(2f);
        Hurt(bh, 1);
        Host.Frame();
        // A second death, after the 2 seconds, shows the continue screen and hides the sprite.
        Assert.True(cont.gameObject.activeSelf && bh.GetComponent<SpriteRenderer>().color.a == 0);
        cont.yesBtn();
        Host.Frame();
        // Accepting this continue sets Lives to 0, where the on-foot ContinueScreen sets 1.
        Assert.True(GameManager.Lives == 0 && !cont.gameObject.activeSelf && bh.GetComponent<SpriteRenderer>().color.a > 0);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void BulletHell_Lazo_aims_coal_and_bombs_by_card_sparing_crates()
    {
        Scenes.Begin("BH_Vesper");
        GameManager.playerId = 2;
        GameManager.upgrade = 1;
        GameManager.starterBombs = 2;
        GameManager.bombType = 1;
        BH_Movement bh = null;
        BossHealth boss = null;
        EnemyHealth crate = null;
        Host.Build(() =>
        {
            bh = PlayerBH();
            // playerCheck 2 together with the coal prefab switches the bullet-hell player to the
            // coal shot.
            bh.playerCheck = 2;
            bh.bulletprefab = Shot<BHCoalPrj>("Coal");
            bh.bulletprefab.GetComponent<BHCoalPrj>().speed = 15;
            boss = Boss();
            // The boss sits straight above the player, so a coal shot aimed at it moves along y at
            // its set speed of 15.
            boss.transform.position = new Vector3(0, 10, 0);
            crate = Enemy("Crate", 50, 2);
        });
        Walk(KeyCode.Z, 1.1f);
        GameObject coal = GameObject.Find("Coal(Clone)");
        Assert.Equal(15f, coal.GetComponent<Rigidbody2D>().velocity.y, 2);
        Fire(KeyCode.X);
        Touch(bh.bombHitbox, crate);
        Touch(bh.bombHitbox, boss);
        // The first bomb leaves the type-2 crate at 50 and takes the boss straight to 500, with no
        // wait in between.
        Assert.Equal((50, 500, 1), (crate.health, boss.health, Count("bombUi(Clone)")));
        Host.Run(2f);
        GameManager.bombType = 2;
        Fire(KeyCode.X);
        // The second bomb type uses the separate bomb2Hitbox and here spawns one AceBurst instead
        // of six.
        Assert.True(bh.bomb2Hitbox.activeSelf && !bh.bombHitbox.activeSelf && Count("AceBurst(Clone)") == 1 && Count("bombUi2(Clone)") == 1);
        Host.Run(10f);
        // After ten seconds the coal shot and the second hitbox are both gone.
        Assert.True(coal == null && !bh.bomb2Hitbox.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    static BH_Movement PlayerBH()
    {
        Scenes.Managers();
        Scenes.Events();
        // The "Player" tag and the trigger collider below are what the hazard, graze and bomb
        // contacts in the bullet-hell facts go through.
        BH_Movement bh = Scenes.Make<BH_Movement>("playerBH", "Player");
        bh.gameObject.AddComponent<SpriteRenderer>();
        bh.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Sounds(bh, "grazeSound", "hitSound", "deathSound", "bombSound");
        bh.bulletSpawnPoint = Scenes.Child(bh, "SpawnPoint").transform;
        // DeciroBullet is the default shot, and the laser stored in laser1Prefab is marked with
        // bulletType 2.
        bh.bulletprefab = Shot<DeciroBH_Bullet>("DeciroBullet");
        GameObject laser = Shot<DeciroBH_Bullet>("Laser1BH");
        laser.GetComponent<DeciroBH_Bullet>().bulletType = 2;
        Host.Set(bh, "laser1Prefab", laser);
        Prefabs(bh, "deathEffect", "bombUi", "bombUi2");
        (bh.bombHitbox = Scenes.Child(bh, "BombHitbox", false)).AddComponent<EnemyDamageTrigger>();
        (bh.bomb2Hitbox = Scenes.Child(bh, "Bomb2Hitbox", false)).AddComponent<EnemyDamageTrigger>();
        // AceBurst is set from a prefab built with a Rigidbody2D, so the second bomb type can
        // spawn it.
        Host.Set(bh, "aceBurst", Shot<AceBurst>("AceBurst"));
        return bh;
    }

    static BossHealth Boss()
    {
        // The boss carries the "Enemy" tag, as the shots and bomb hitboxes meet it like any other
        // enemy.
        BossHealth boss = Scenes.Make<BossHealth>("Etsuko", "Enemy");
        // The bullet-hell facts check damage from this starting 1000, for example 1000 to 996 for
        // one laser.
        boss.health = 1000;
        boss.lives = 3;
        boss.healthbar = Scenes.Make<Slider>("BossBar");
        Host.Set(boss, "bossLives", Scenes.Text("BossLives"));
        Host.Set(boss, "timerText", Scenes.Text("BossTimer"));
        Sounds(boss, "damageSound");
        return boss;
    }
}
