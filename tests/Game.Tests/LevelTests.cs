/*
 * Tests for the level objects: doors, item puzzles, the teleporter, scene exits, secrets, moving
 * platforms, explosives and D-pad movement. Each test starts a scene with Scenes.Begin and builds
 * its objects inside Host.Build. It then drives them through Host with simulated collisions,
 * trigger touches and elapsed time. The asserts read positions, active flags, GameManager counters
 * and the current scene name. The static player and items fields are shared between the helpers,
 * so Stage must run inside a build before Pick or Teleporter, since both read them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Set by Stage. Pick, the door collisions and the teleporter asserts all use this object, so a
    /// test that needs it must call Stage first.
    /// </summary>
    static GameObject player;
    /// <summary>
    /// The item manager made by Stage. Teleporter hands this same instance to the teleporter, and
    /// the puzzle asserts read its orangeDisk and tnt flags.
    /// </summary>
    static ItemManager items;

    /// <summary>
    /// The tag defaults to Untagged. The tests pass Player, Player2 or Bullet to the objects that
    /// do the touching, since the code under test is expected to tell them apart by tag.
    /// </summary>
    static GameObject Go(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }
    /// <summary>
    /// Adds a component, then sets its fields from name/value pairs. The fields array holds a name
    /// at each even index and its value right after it, so Add&lt;X&gt;(go, "a", 1, "b", true)
    /// makes two Host.Set calls. The array must therefore have an even length.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T c = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) Host.Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }
    /// <summary>
    /// Fires one trigger enter from the first object into each target in turn. The order of the
    /// arguments is the order in which the game sees the touches, which matters where a capsule
    /// must be touched before its wire.
    /// </summary>
    static void Touch(GameObject by, params GameObject[] things) { foreach (GameObject t in things) Host.TriggerEnter(by, t); }

    // A stage on foot: the managers, Deciro and the item manager.
    static void Stage()
    {
        Scenes.Managers();
        player = Go("player", "Player");
        player.AddComponent<Movement>();
        // Kept in the static items field, so Teleporter and the item asserts work on this same
        // manager.
        items = Scenes.Make<ItemManager>("ItemManager");
    }
    /// <summary>
    /// For each id, makes one item object in its own Host.Build call and touches the player with it
    /// at once, one id at a time. The player must already exist from Stage.
    /// </summary>
    static void Pick(params int[] ids)
    {
        foreach (int id in ids)
        {
            GameObject item = null;
            Host.Build(() => item = Add<GenericItemManager>(Go("Item" + id), "itemID", id).gameObject);
            Touch(player, item);
        }
    }
    /// <summary>
    /// Builds a teleporter with the given plasma and lever markers, a Sparks effect prefab and a
    /// sound. It gets three destinations that differ only in position, so a test can tell from
    /// where the player ends up which destination was chosen.
    /// </summary>
    static GameObject Teleporter(GameObject plasma, GameObject lever)
    {
        BrokenTeleporter t = Add<BrokenTeleporter>(Go("Teleporter"), "plasmaPos", plasma, "leverPos", lever, "effect", Host.Prefab("Sparks"), "effectSound", Scenes.Sound());
        t.items = items;
        t.destination1 = Go("Dest1"); t.destination2 = Go("Dest2"); t.destination3 = Go("Dest3");
        // Left is destination1, up is destination2 and right is destination3. The asserts compare
        // player.transform.position against these exact vectors.
        t.destination1.transform.position = Vector3.left;
        t.destination2.transform.position = Vector3.up;
        t.destination3.transform.position = Vector3.right;
        return t.gameObject;
    }

    /// <summary>
    /// Gives one door of each kind its opening condition and meets every condition. It then checks
    /// that each door rises within 30 frames and is gone or inactive after 9.5 more seconds.
    /// </summary>
    [Fact]
    public void J37_Doors_open_on_their_condition_and_count()
    {
        Scenes.Begin("S1D_main");
        GameObject billy = Host.Prefab("Billy");
        billy.tag = "Billy";
        GameObject[] doors = new GameObject[8];
        Slider bar = null;
        Host.Build(() =>
        {
            Stage();
            Add<KeyCardHevaior>(Go("RedCard"), "itemManager", items);
            for (int i = 0; i < doors.Length; i++) doors[i] = Go("Door" + i);
            Add<NormalDoor>(doors[0], "doorOpen", Scenes.Sound());
            Add<KeyCardDoor>(Go("KeyDoor"), "door", doors[1]);
            // This door waits for 3 kills. The count is met below by writing 3 into
            // GameManager.enemiesKillfordoor, without killing any enemies.
            Add<KillDoor>(doors[2], "openDoorBasedOnKills", true, "killsRequired", 3);
            Add<TimeforDoor>(Go("TimeTrigger"), "door", doors[3]);
            // The guillotine is given an Animator. It is opened below by a Bullet-tagged object,
            // not by the player.
            Add<GuillotineBehavior>(Go("Guillotine"), "door", doors[4]).gameObject.AddComponent<Animator>();
            Add<Billy_Entrance>(Go("BillyEntrance"), "billyPrefab", billy);
            Add<Billy_Exit_Behavior>(Go("BillyExit"), "door", doors[5], "billySound", Scenes.Sound(), "doorOpen", Scenes.Sound());
            bar = Scenes.Make<Slider>("BossHealth");
            // The boss bar starts full. Setting its value to 0 further down is what should open
            // the midboss door and its locked door.
            bar.maxValue = bar.value = 100;
            Add<MidbossDoor>(doors[6], "healthbar", bar, "dooropen", Scenes.Sound(), "lockedDoor", doors[7]);
        });
        // One frame lets the built components run their start-up before the first touch.
        Host.Frame();
        Host.CollisionEnter(player, doors[0]);
        Touch(player, GameObject.Find("RedCard"));
        Host.CollisionEnter(player, GameObject.Find("KeyDoor"));
        GameManager.enemiesKillfordoor = 3;
        Touch(player, GameObject.Find("TimeTrigger"), GameObject.Find("BillyEntrance"));
        Touch(Go("Bullet", "Bullet"), GameObject.Find("Guillotine"));
        Host.Frame();
        // Touching BillyEntrance spawned a Billy from the prefab. FindWithTag returns that
        // instance, and its name must carry the (Clone) suffix, which shows it is the spawned copy
        // and not the prefab.
        GameObject billyClone = GameObject.FindWithTag("Billy");
        Assert.Equal("Billy(Clone)", billyClone.name);
        // The clone reaching BillyExit is what the exit's door, doors[5], waits for.
        Touch(billyClone, GameObject.Find("BillyExit"));
        bar.value = 0;
        Host.Frames(30);
        // After 30 frames every door except doors[3] must be above y 0. doors[3] is left out of
        // the height check, and only its active state is tested after the wait below.
        foreach (GameObject door in doors) Assert.True(door.transform.position.y > 0f || door == doors[3], door.name);
        Host.Run(9.5f);
        // A door passes when it is destroyed or inactive; the null check covers the destroyed
        // ones.
        foreach (GameObject door in doors) Assert.False(door != null && door.activeSelf, door.name);
        Assert.Null(GameObject.FindWithTag("Billy"));
        // Eight doors open, but both counters are expected to rise by only five.
        Assert.Equal(5, GameManager.doorsOpenPLevel);
        Assert.Equal(5, GameManager.doorsOpentotal);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Gives each door a condition that is not met, checks that none opens, then meets two of the
    /// conditions and checks that only those two doors open.
    /// </summary>
    [Fact]
    public void J37_Doors_stay_shut_without_their_condition()
    {
        Scenes.Begin("S1R_main");
        GameObject lazo = null, billy = Host.Prefab("Billy");
        billy.tag = "Billy";
        GameObject[] doors = new GameObject[9];
        Slider bar = null, crimBar = null;
        Host.Build(() =>
        {
            Stage();
            // A second Player-tagged object. Doors 0 and 1 and the Billy entrance are touched by
            // each of the two, to show which character a door answers to.
            lazo = Go("player2", "Player");
            Add<KeyCardHevaior>(Go("RedCard"), "itemManager", items);
            for (int i = 0; i < doors.Length; i++) doors[i] = Go("Door" + i);
            Add<NormalDoor>(doors[0], "RemedOnly", true, "doorOpen", Scenes.Sound());
            Add<NormalDoor>(doors[1], "DeciroOnly", true);
            Add<NormalDoor>(doors[2], "Eventopen", true);
            // This door needs two kills. enemiesKilledpLevel is set to 1 first, which must not
            // open it, and to 2 near the end, which must.
            Add<NormalDoor>(doors[3], "enemyAmountDoor", true, "enemyamount", 2, "doorOpen", Scenes.Sound());
            // The card door is its own door here and uses doorColor 4, while the card picked up
            // below is RedCard.
            Add<KeyCardDoor>(doors[4], "door", doors[4], "doorColor", 4);
            Add<TimeforDoor>(Go("TimeTrigger"), "door", doors[5]);
            Add<GuillotineBehavior>(doors[6], "door", doors[6]).gameObject.AddComponent<Animator>();
            bar = Scenes.Make<Slider>("BossHealth");
            crimBar = Scenes.Make<Slider>("CrimHealth");
            bar.maxValue = crimBar.maxValue = 100;
            // Neither bar is at zero. The plain midboss door is expected to stay, and the isCrim
            // one to be gone by the end.
            bar.value = 30; crimBar.value = 50;
            Add<MidbossDoor>(doors[7], "healthbar", bar, "dooropen", Scenes.Sound());
            Add<MidbossDoor>(doors[8], "healthbar", crimBar, "dooropen", Scenes.Sound(), "isCrim", true);
            Add<Billy_Entrance>(Go("BillyEntrance"), "billyPrefab", billy);
        });
        GameObject timer = GameObject.Find("TimeTrigger"), entrance = GameObject.Find("BillyEntrance");
        Host.Frame();
        Host.CollisionEnter(player, doors[0]);
        Host.CollisionEnter(lazo, doors[1]);
        Host.CollisionEnter(player, doors[2]);
        Host.CollisionEnter(lazo, doors[2]);
        GameManager.enemiesKilledpLevel = 1;
        Touch(player, GameObject.Find("RedCard"));
        Host.CollisionEnter(player, doors[4]);
        // The player touches the time trigger, the guillotine door and the entrance. The
        // guillotine is touched by the player rather than by a bullet.
        Touch(player, timer, doors[6], entrance);
        Touch(lazo, entrance);
        Host.Run(5f);
        // Two stays of 5 seconds, broken by this TriggerExit, are expected to leave door 5 shut,
        // so the time trigger must not add up separate stays.
        Host.TriggerExit(player, timer);
        Touch(player, timer, entrance);
        Host.Run(5f);
        for (int i = 0; i < 8; i++) Assert.True(doors[i].activeSelf && doors[i].transform.position.y == 0f, doors[i].name);
        Assert.Equal(0, GameManager.doorsOpenPLevel);
        // The Crim door is expected to be destroyed even though its bar sits at 50.
        Assert.True(doors[8] == null);
        // Three entrance touches (player, player2, then player again) must leave exactly two
        // Billy-tagged objects.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Billy").Length);
        // Now player2 touches door 0 and kills reach 2. After 2.1 seconds doors 0 and 3 are
        // expected to be off, and both are counted.
        Host.CollisionEnter(lazo, doors[0]);
        GameManager.enemiesKilledpLevel = 2;
        Host.Run(2.1f);
        Assert.False(doors[0].activeSelf || doors[3].activeSelf);
        Assert.Equal(2, GameManager.doorsOpenPLevel);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Collects items 1 to 3, then works the teleporter, capsule wires, valve, barrel cage, disk
    /// reader and TNT spot in turn, checking that each one consumes its item or changes its
    /// visuals.
    /// </summary>
    [Fact]
    public void J38_Puzzles_take_their_items_and_open()
    {
        Scenes.Begin("S1D_main");
        GameObject explosion = Scenes.Panel("Explosion"), deco = Scenes.Panel("Tnt"), crater = Go("Crater");
        GameObject plasma = Scenes.Panel("PlasmaPos"), lever = Scenes.Panel("LeverPos"), glass = Go("Glass"), barrier = Go("Barrier"), cage = Go("Cage"), hologram = Go("Hologram");
        SpriteRenderer btn1 = Scenes.Make<SpriteRenderer>("Btn1"), btn2 = Scenes.Make<SpriteRenderer>("Btn2"), barrel = null;
        // Plain sprites used only as identities. The asserts compare which of them the renderers
        // end up holding.
        Sprite on = new Sprite(), opened = new Sprite();
        GameObject tele = null, capsule = null;
        Host.Build(() =>
        {
            Stage();
            tele = Teleporter(plasma, lever);
            capsule = Add<CapsuleHolder>(Go("Capsule"), "glassHolder", glass).gameObject;
            for (int i = 1; i <= 2; i++)
                Add<WireBehavior>(Go("Wire" + i), "capsule", capsule.GetComponent<CapsuleHolder>(), "btn1", btn1, "btn2", btn2, "activatedBtn", on, "btnNum", i);
            Add<ValveWheel>(Go("Valve"), "barrier", barrier, "spin", Scenes.Sound());
            barrel = Go("BarrelCage").AddComponent<SpriteRenderer>();
            Add<BarrelelPuzzle>(barrel.gameObject, "collisionBarrier", cage, "barrelSprite", barrel, "openedCage", opened, "waterRise", Scenes.Sound());
            Add<OrangeDiskCheck>(Go("DiskReader"), "hologramDoor", hologram);
            Add<TntTrigger>(Go("TntSpot"), "craterThing", crater, "explosionEffect", explosion, "tntDeco", deco, "tntSound", Scenes.Sound());
        });
        Host.Frame();
        // With items 1, 2 and 3 collected, the first teleporter touch shows both the plasma and
        // the lever markers.
        Pick(1, 2, 3);
        Touch(player, tele);
        Assert.True(plasma.activeSelf && lever.activeSelf);
        Host.Frame();
        // The Sparks effect is expected to exist by the frame after, found by Unity's (Clone)
        // suffix on the instance.
        Assert.NotNull(GameObject.Find("Sparks(Clone)"));
        // A second touch teleports. With the kill counters left as they are, the player lands on
        // destination2 at Vector3.up.
        Touch(player, tele);
        Assert.Equal(Vector3.up, player.transform.position);

        // The capsule is touched before each wire. Both wires done this way must give both buttons
        // the activated sprite.
        Touch(player, capsule, GameObject.Find("Wire1"), capsule, GameObject.Find("Wire2"), GameObject.Find("Valve"));
        // The barrel cage opens from a Bullet-tagged touch, not from the player.
        Touch(Go("Bullet", "Bullet"), barrel.gameObject);
        Host.Frame();
        Assert.True(btn1.sprite == on && btn2.sprite == on && barrel.sprite == opened);
        Assert.False(glass.activeSelf || barrier.activeSelf || cage.activeSelf);

        // Items 7 and 8 are then spent by the disk reader and the TNT spot. Afterwards the
        // hologram must be hidden and the orangeDisk and tnt flags cleared.
        Pick(7, 8);
        Touch(player, GameObject.Find("DiskReader"), GameObject.Find("TntSpot"));
        Assert.False(hologram.activeSelf || items.orangeDisk || items.tnt);
        Assert.True(deco.activeSelf && crater.activeSelf);
        // The TNT is expected to wait about a second: at 1.05 seconds the decoration and crater
        // are off and the explosion panel is on.
        Host.Run(1.05f);
        Assert.True(!deco.activeSelf && !crater.activeSelf && explosion.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J38_Puzzles_refuse_without_their_items()
    {
        Scenes.Begin("S1D_main");
        GameObject plasma = Scenes.Panel("PlasmaPos"), lever = Scenes.Panel("LeverPos"), glass = Go("Glass"), hologram = Go("Hologram"), deco = Scenes.Panel("Tnt");
        SpriteRenderer btn = Scenes.Make<SpriteRenderer>("Btn1");
        GameObject tele = null, capsule = null, wire = null;
        Host.Build(() =>
        {
            Stage();
            tele = Teleporter(plasma, lever);
            capsule = Add<CapsuleHolder>(Go("Capsule"), "glassHolder", glass).gameObject;
            wire = Add<WireBehavior>(Go("Wire1"), "capsule", capsule.GetComponent<CapsuleHolder>(), "btn1", btn, "activatedBtn", new Sprite(), "btnNum", 1).gameObject;
            Add<OrangeDiskCheck>(Go("DiskReader"), "hologramDoor", hologram);
            Add<TntTrigger>(Go("TntSpot"), "tntDeco", deco, "tntSound", Scenes.Sound());
        });
        Host.Frame();
        Touch(player, tele);
        // With no items, the first touch shows nothing.
        Assert.False(plasma.activeSelf);
        Pick(1);
        Touch(player, tele);
        Host.Frame();
        // With only item 1, the plasma marker shows but the lever does not, and no sparks spawn.
        Assert.True(plasma.activeSelf && !lever.activeSelf);
        Assert.Null(GameObject.Find("Sparks(Clone)"));
        Pick(2, 3);
        Touch(player, tele);
        Host.Frame();
        // With all items in, the destination follows the kill counters. 8 kills this level sends
        // the player to destination1 at Vector3.left, and then 7 total kills sends them to
        // destination3 at Vector3.right.
        GameManager.enemiesKilledpLevel = 8;
        Touch(player, tele);
        Assert.Equal(Vector3.left, player.transform.position);
        GameManager.totalEnemiesKilled = 7;
        Touch(player, tele);
        Assert.Equal(Vector3.right, player.transform.position);

        // Touching the wire before the capsule leaves the button sprite unset.
        Touch(player, wire);
        Assert.Null(btn.sprite);
        // The same wire done twice counts once, so btnActivated stays 1 and the glass stays.
        // Without items 7 and 8, the disk reader leaves the hologram on and the TNT spot leaves
        // its decoration off.
        Touch(player, capsule, wire, capsule, wire, GameObject.Find("DiskReader"), GameObject.Find("TntSpot"));
        Host.Run(1.05f);
        Assert.Equal(1, capsule.GetComponent<CapsuleHolder>().btnActivated);
        Assert.True(glass.activeSelf && hologram.activeSelf && !deco.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J39_Scene_exits_secrets_platforms_and_explosives()
    {
        Scenes.Begin("S1D_main");
        GameObject transition = Scenes.Panel("Transition"), wall = Go("SecretWall"), exit = null, portal = null, trigger = null, barrel = null, bullet = null;
        MusicManager music = null; MovingPlatform platform = null;
        Host.Build(() =>
        {
            Stage();
            music = Scenes.Music();
            exit = Add<ChangeSceneEvent>(Go("Exit"), "Transition1", transition, "sceneID", 2, "stopMusic", true).gameObject;
            portal = Scenes.Make<SecretPortal_Behavior>("Portal").gameObject;
            trigger = Add<DeleteTriggerOnTrigger>(Go("WallTrigger"), "theObject", wall).gameObject;
            platform = Add<MovingPlatform>(Go("Platform"), "speed", 2);
            platform.posA = Go("A").transform;
            platform.posB = Go("B").transform;
            platform.posB.position = new Vector3(4, 0, 0);
            barrel = Add<ExplosiveObjects>(Go("Barrel"), "explosionEffect", Host.Prefab("Blast")).gameObject;
            bullet = Go("Bullet", "Bullet");
            bullet.AddComponent<Bullet>().rb = bullet.AddComponent<Rigidbody2D>();
        });
        // At speed 2 from the origin towards B at x 4, the platform is expected at x 2 after one
        // second and at x 2 again after two more. This matches reaching B at two seconds and
        // heading back.
        Host.Run(1f);
        Assert.Equal(2f, platform.transform.position.x, 0.15f);
        Host.Run(2f);
        Assert.Equal(2f, platform.transform.position.x, 0.15f);
        // The portal, the wall trigger with its wall, the barrel and the bullet that hit it are
        // all expected to be destroyed after one frame.
        Touch(player, portal, trigger);
        Touch(bullet, barrel);
        Host.Frame();
        Assert.True(portal == null && wall == null && trigger == null && barrel == null && bullet == null);
        // The secret portal raises both secret counters by one and plays a one-shot named sfx5 on
        // AudioManager.
        Assert.Equal(1, GameManager.secretsPLevel);
        Assert.Equal(1, GameManager.secretsTotal);
        Assert.Equal("sfx5", GameObject.Find("AudioManager").GetComponent<AudioSource>().lastOneShot.name);
        Assert.NotNull(GameObject.Find("Blast(Clone)"));
        Assert.True(music.musicSource.isPlaying);
        // With stopMusic set, the exit shows the transition and stops the music at once. The scene
        // change waits: the scene is still S1D_main at 1.9 seconds and S1D_boss by 2.1.
        Touch(player, exit);
        Assert.True(transition.activeSelf);
        Assert.False(music.musicSource.isPlaying);
        Host.Run(1.9f);
        Assert.Equal("S1D_main", Scenes.Name);
        Host.Run(0.2f);
        Assert.Equal("S1D_boss", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J39_Scene_exit_loads_the_scene_of_its_id()
    {
        // sceneID indexes this list: for each id from 0 to 5 the exit is expected to load
        // scenes[id]. stopMusic is left unset, so the music must keep playing.
        string[] scenes = { "S1R_main", "S1D_secret", "S1D_boss", "S1R_boss", "S2D_main", "S2D_boss" };
        for (int id = 0; id < scenes.Length; id++)
        {
            Scenes.Begin("S1R_main");
            MusicManager music = null;
            Host.Build(() =>
            {
                music = Scenes.Music();
                Add<ChangeSceneEvent>(Go("Exit"), "Transition1", Scenes.Panel("Transition"), "sceneID", id);
            });
            Host.Frame();
            // A Player2-tagged object triggers the exit in this test.
            Touch(Go("player2", "Player2"), GameObject.Find("Exit"));
            Host.Run(2.05f);
            Assert.Equal(scenes[id], Scenes.Name);
            Assert.True(music.musicSource.isPlaying);
        }
    }

    [Fact]
    public void J40_Dpad_moves_the_player_at_its_speed()
    {
        Scenes.Begin("S1D_main");
        Movement movement = null;
        Host.Build(() =>
        {
            movement = Scenes.Make<Movement>("player", "Player");
            movement.speedCap = 8f;
            movement.gameObject.AddComponent<dpadControls>();
        });
        Host.Frame();
        // dpadControls is expected to have copied speedCap into moveSpeed by the first frame.
        Assert.Equal(8f, movement.GetComponent<dpadControls>().moveSpeed);
        // Holding each key for 1 second at speed 8 moves 8 units: D to (8,0), W to (8,8), A to
        // (0,8), then S back to (0,0).
        foreach ((KeyCode key, float x, float y) in new[] { (KeyCode.D, 8f, 0f), (KeyCode.W, 8f, 8f), (KeyCode.A, 0f, 8f), (KeyCode.S, 0f, 0f) })
        {
            Host.Press(key);
            Host.Run(1f);
            Host.Release(key);
            Host.Frame();
            Assert.Equal(x, movement.transform.position.x, 0.01f);
            Assert.Equal(y, movement.transform.position.y, 0.01f);
        }
        Assert.Empty(Host.Exceptions);
    }
}
