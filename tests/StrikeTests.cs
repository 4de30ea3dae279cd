/*
 * Exercises the strike items (dynamite, ice bomb and laser strike), the damage zones and a pooled
 * turret bullet. Each test builds a small scene with the Scenes helpers and drives it through
 * Engine steps, timed runs, world taps and button clicks. Most item tests go through ItemPanel,
 * which saves the three item counts to PlayerPrefs, builds hidden landing zones, markers and item
 * prefabs, and wires the three buttons; a test then clicks a button, runs 0.1 s and taps a world
 * point. Assertions read PlayerPrefs keys, clones found by name, health-fill scales and active
 * flags. Held references to destroyed objects compare equal to null through Unity's overloaded
 * equality, which is why tests assert "x == null".
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class StrikeTests : EngineTest
{
    [Fact]
    public void X1_DynamiteLiesAtTheTapAndAnEnemyTouchingItIsDestroyed()
    {
        // Two charges, so spending one leaves the saved count and the label at 1.
        ManagerUI4 ui = ItemPanel(2, 0, 0);
        // The soldier walks from (0,1) to (5,1) and passes the tap point (2,1) where the dynamite
        // will lie; null gives it a lone ice marker.
        MoveEnemy soldier = Soldier(new Vector3(0, 1, 0), new Vector3(5, 1, 0), null);
        Engine.Step();

        ui.Button_Dynamite.onClick.Invoke();
        Engine.Run(0.1f);
        // The dynamite clone is expected to sit exactly on the tapped point.
        Engine.TapWorld(new Vector3(2, 1, 0));
        GameObject dynamite = GameObject.Find("Dynamite(Clone)");
        Assert.Equal(new Vector3(2, 1, 0), dynamite.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("dynamite"));
        Assert.Equal("1", ui.Text_Dynamite.text);

        // After 1.5 s the soldier has walked into the dynamite, and the test expects the explosion
        // flag set and the health fill at or below zero.
        Engine.Run(1.5f);
        Assert.True(dynamite.GetComponent<Animator>().GetBool("isExplosive"));
        Assert.True(soldier.Fill.transform.localScale.x <= 0);
        // After 1.2 s more, both the dynamite and the soldier have been destroyed.
        Engine.Run(1.2f);
        Assert.True(dynamite == null);
        Assert.True(soldier == null);
    }

    [Fact]
    public void X1_UntouchedDynamiteGoesOffByItselfAndIsGone()
    {
        ManagerUI4 ui = ItemPanel(1, 0, 0);
        Engine.Step();
        ui.Button_Dynamite.onClick.Invoke();
        Engine.Run(0.1f);
        Engine.TapWorld(new Vector3(2, 1, 0));
        GameObject dynamite = GameObject.Find("Dynamite(Clone)");

        // The fuse is timed from the tap: not exploded 3.4 s after it, exploded by 3.7 s, and the
        // object is gone by 4.1 s.
        Engine.Run(3.4f);
        Assert.False(dynamite.GetComponent<Animator>().GetBool("isExplosive"));
        Engine.Run(0.3f);
        Assert.True(dynamite.GetComponent<Animator>().GetBool("isExplosive"));
        // ItemPanel builds the dynamite prefab with one AudioSource, and the explosion is expected
        // to play it.
        Assert.True(dynamite.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.4f);
        Assert.True(dynamite == null);
    }

    [Fact]
    public void X2_IceBombFallsToTheTapAndFreezesEveryEnemyFor5Seconds()
    {
        ManagerUI4 ui = ItemPanel(0, 1, 0);
        // Both soldiers walk straight down from y=2 to y=-5 and use the panel's ice marker, so the
        // bomb's freeze reaches them.
        MoveEnemy[] soldiers = { Soldier(new Vector3(-4, 2, 0), new Vector3(-4, -5, 0), ui.VirtualBoomBice),
            Soldier(new Vector3(4, 2, 0), new Vector3(4, -5, 0), ui.VirtualBoomBice) };
        Engine.Step();

        ui.Button_IceBoom.onClick.Invoke();
        Engine.Run(0.1f);
        Engine.TapWorld(new Vector3(1, 0, 0));
        // The tapped point is saved as "xx"/"yy" and the single charge drops to 0.
        Assert.Equal(1f, PlayerPrefs.GetFloat("xx"), 3);
        Assert.Equal(0f, PlayerPrefs.GetFloat("yy"), 3);
        Assert.Equal(0, PlayerPrefs.GetInt("iceboom"));
        GameObject bomb = GameObject.Find("BoomBice(Clone)");
        // The bomb spawns 6 units above the tap: (1,0) gives (1,6).
        Assert.Equal(new Vector3(1, 6, 0), bomb.transform.position);

        Engine.Run(1f);
        Assert.False(bomb.activeSelf);
        // Positions are captured once the bomb has landed and hidden, so the later checks measure
        // only the freeze.
        Vector3[] at = { soldiers[0].transform.position, soldiers[1].transform.position };
        // Four seconds later neither soldier has moved and both show their ice blocks; one more
        // second and both have moved lower and the ice is gone.
        Engine.Run(4f);
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(at[i], soldiers[i].transform.position);
            Assert.True(soldiers[i].Ice_Block.activeSelf);
        }
        Engine.Run(1f);
        for (int i = 0; i < 2; i++)
        {
            Assert.True(soldiers[i].transform.position.y < at[i].y);
            Assert.False(soldiers[i].Ice_Block.activeSelf);
        }
    }

    [Fact]
    public void X2_OldIceBombFallsToTheTappedLandAndIsPickedUp()
    {
        // The older ice bomb is built by hand: a size-6 landing area and a bomb at (0,6), both
        // hidden, plus a marker at the origin, all handed to BoomBice.
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        GameObject land = Scenes.Tappable("VirtualLand", "Virtual", Vector3.zero, 6);
        land.SetActive(false);
        GameObject bomb = Trigger(Scenes.Tappable("Boombice", "boombice", new Vector3(0, 6, 0), 0.5f));
        bomb.SetActive(false);
        VirtualBoomBice marker = Scenes.Build<VirtualBoomBice>(Trigger(Scenes.Tappable("Virtual", "Untagged", Vector3.zero)));
        Scenes.Build<BoomBice>(Scenes.Make("BoomBice"), b => { b.Virtual = marker.gameObject; b.Boombice = bomb; b.VirtualLand = land; });
        Engine.Step();

        // Tapping (1,-1) is expected to show the land, move the marker to the tap, and start the
        // bomb falling from y=6 above x=1.
        Engine.TapWorld(new Vector3(1, -1, 0));
        Assert.True(land.activeSelf);
        Assert.Equal(new Vector3(1, -1, 0), marker.transform.position);
        Assert.Equal(1f, bomb.transform.position.x, 3);
        Assert.True(bomb.transform.position.y < 6);

        // 1.5 s later the bomb is hidden and the marker reports ismove.
        Engine.Run(1.5f);
        Assert.False(bomb.activeSelf);
        Assert.True(marker.ismove);
    }

    [Fact]
    public void X3_LaserStrikeFallsToTheTapAndItsZoneKillsTheEnemiesInIt()
    {
        ManagerUI4 ui = ItemPanel(0, 0, 1);
        // Both soldiers stand still (target equals start): one on the tap point and one 2.5 units
        // to its right, outside the size-2 damage zone.
        MoveEnemy inside = Soldier(new Vector3(2, -1, 0), new Vector3(2, -1, 0), null);
        MoveEnemy outside = Soldier(new Vector3(4.5f, -1, 0), new Vector3(4.5f, -1, 0), null);
        Engine.Step();

        ui.Button_Laser.onClick.Invoke();
        Engine.Run(0.1f);
        Engine.TapWorld(new Vector3(2, -1, 0));
        // The tap is saved as "xxx"/"yyy", and the count and label drop from 1 to 0.
        Assert.Equal(2f, PlayerPrefs.GetFloat("xxx"), 3);
        Assert.Equal(-1f, PlayerPrefs.GetFloat("yyy"), 3);
        Assert.Equal(0, PlayerPrefs.GetInt("laser"));
        Assert.Equal("0", ui.txtLaser.text);
        GameObject strike = GameObject.Find("SpaceStrike(Clone)");
        // The strike spawns 11 units above the tap: y=-1 gives y=10.
        Assert.Equal(new Vector3(2, 10, 0), strike.transform.position);

        Engine.Run(0.5f);
        // After 0.5 s the strike is expected at y=3.3 with the damage zone active and the inside
        // soldier's health spent.
        Assert.Equal(new Vector3(2, 3.3f, 0), strike.transform.position);
        Assert.True(ui.VirtualLandSpaceStrike2.activeInHierarchy);
        Assert.True(inside.Fill.transform.localScale.x <= 0);
        // 1.5 s more: the inside soldier and the strike are destroyed and the zone is hidden,
        // while the outside soldier's fill is still 1.
        Engine.Run(1.5f);
        Assert.True(inside == null);
        Assert.True(strike == null);
        Assert.False(ui.VirtualLandSpaceStrike2.activeSelf);
        Assert.Equal(1f, outside.Fill.transform.localScale.x);
    }

    [Fact]
    public void X3_OldLaserStrikeTakesTheSecondReleaseAndSpendsACharge()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        GameObject prefabs = Scenes.Make("Prefabs");
        prefabs.SetActive(false);
        Soldier(new Vector3(2, -1, 0), new Vector3(2, -1, 0), null);
        // The older laser manager gets a SpaceStrikeMove prefab with a height-9 collider kept
        // under the inactive holder.
        SpaceStrike laser = Scenes.Build<SpaceStrike>(Scenes.Make("ManagerSpaceStrike"),
            m => m.spaceStrike = Scenes.Build<SpaceStrikeMove>(Item("SpaceStrike", "spacestrike", 9, prefabs)).gameObject);
        laser.Button_Laser.onClick.AddListener(laser.ActiveVirtualLandSpaceStrike);
        Engine.Step();

        laser.Button_Laser.onClick.Invoke();
        Engine.TapWorld(new Vector3(2, -1, 0)); // the release of the button press itself
        // No strike yet; only the next tap spawns one.
        Assert.Null(GameObject.Find("SpaceStrike(Clone)"));
        Engine.TapWorld(new Vector3(2, -1, 0));
        GameObject strike = GameObject.Find("SpaceStrike(Clone)");
        // This manager spawns 20 units above the tap (y=-1 gives 19) rather than 11, and moves its
        // marker onto the tap.
        Assert.Equal(new Vector3(2, 19, 0), strike.transform.position);
        Assert.Equal(new Vector3(2, -1, 0), laser.VirtualSpaceStrike.transform.position);
        Assert.Equal("1", laser.txtLaser.text);
        Engine.Run(0.5f);
        // Despite the higher start, the strike is at the same y=3.3 after 0.5 s.
        Assert.Equal(new Vector3(2, 3.3f, 0), strike.transform.position);
    }

    [Fact]
    public void X4_RocketZoneOldBombAndIceKillTheEnemiesInside()
    {
        // Four size-2 zones along x: the rocket zone (one AudioSource) at -4, the old bomb at 0
        // (given an Animator), Ice at 4 and IceManager at 8.
        Zone<VirtualKillEnemy>(new Vector3(-4, 0, 0), 2, 1);
        Zone<Boom>(Vector3.zero, 2, 0).gameObject.AddComponent<Animator>();
        Zone<Ice>(new Vector3(4, 0, 0), 2, 0);
        Zone<IceManager>(new Vector3(8, 0, 0), 2, 0);
        // The zones get a step before any enemy exists.
        Engine.Step();
        MoveEnemy soldier = Soldier(new Vector3(-4, 0, 0), new Vector3(-4, 0, 0), null);
        EnemyMoveWayPoint bombed = Walker(Vector3.zero, Vector3.zero);
        // A standing ManagerEnemy: its only waypoint is its own transform and its speed is 0.
        ManagerEnemy iced = Scenes.Build<ManagerEnemy>(Scenes.Tappable("enemy", "enemy", new Vector3(4, 0, 0), 0.5f), m =>
        {
            m.waypoints = new[] { m.transform };
            m.Speed = 0;
        });
        EnemyMoveWayPoint slowed = Walker(new Vector3(8, 0, 0), new Vector3(8, 0, 0));

        // After 1.5 s the enemies in the first three zones are destroyed, while the one in the
        // IceManager zone is only partly hurt; it dies within 6 s more.
        Engine.Run(1.5f);
        Assert.True(soldier == null);
        Assert.True(bombed == null);
        Assert.True(iced == null);
        float health = slowed.HealthBar.transform.localScale.x;
        Assert.True(health > 0 && health < 1);
        Engine.Run(6f);
        Assert.True(slowed == null);
    }

    [Fact]
    public void X5_AClickFiresAPooledBulletThatExplodesAndIsRecycled()
    {
        Camera cam = Scenes.MakeCamera(new Vector3(0, 10, 0));
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        GameObject prefabs = Scenes.Make("Prefabs");
        prefabs.SetActive(false);
        Explosion explosion = Scenes.Build<Explosion>(Scenes.Make("Explosion", "Untagged", Vector3.zero, prefabs.transform), e =>
        {
            e.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
            e.duration = 0.5f;
        });
        Bullet bullet = Scenes.Build<Bullet>(Scenes.Make("Bullet", "Untagged", Vector3.zero, prefabs.transform), b =>
        {
            b.explosionPrefab = explosion;
            b.shootDistance = 4;
            b.shootSpeed = 10;
        });
        bullet.CreatePool();
        explosion.CreatePool();
        Scenes.Build<Turret>(Scenes.Make("Turret"), t => t.bulletPrefab = bullet);

        Vector3 aim = cam.WorldToScreenPoint(new Vector3(5, 0, 0));
        Engine.MouseMove(aim);
        Engine.Run(0.3f);
        Engine.Tap(aim);
        GameObject shot = GameObject.Find("Bullet(Clone)");
        Assert.True(shot.transform.position.x > 0);
        Assert.Equal(0f, shot.transform.position.z, 3);

        Engine.Run(0.4f);
        Assert.False(shot.activeSelf);
        GameObject blast = GameObject.Find("Explosion(Clone)");
        Assert.Equal(4f, blast.transform.position.x, 0);
        Assert.True(blast.transform.localScale.x < 1);
        Engine.Run(0.6f);
        Assert.False(blast.activeSelf);

        Engine.Tap(aim);
        Assert.Same(shot, GameObject.Find("Bullet(Clone)"));
        Assert.True(shot.activeSelf);
    }

    [Fact]
    public void ItemTapsAcceptAnAirshipAndIgnoreOtherTags()
    {
        // One charge of each item.
        ManagerUI4 ui = ItemPanel(1, 1, 1);
        // An airship target at (-5,-2) and a wall at (5,2), both outside the size-6 landing zones,
        // which span -3..3.
        Scenes.Tappable("airship", "airship", new Vector3(-5, -2, 0));
        Scenes.Tappable("wall", "Wall", new Vector3(5, 2, 0));
        Engine.Step();
        string[] keys = { "dynamite", "iceboom", "laser" };
        string[] clones = { "Dynamite(Clone)", "BoomBice(Clone)", "SpaceStrike(Clone)" };
        UnityEngine.UI.Button[] buttons = { ui.Button_Dynamite, ui.Button_IceBoom, ui.Button_Laser };

        for (int i = 0; i < 3; i++)
        {
            buttons[i].onClick.Invoke();
            Engine.Run(0.1f);
            // Tapping the wall and then bare ground spawns nothing and keeps the count at 1.
            Engine.TapWorld(new Vector3(5, 2, 0));
            Engine.TapWorld(new Vector3(7, 0, 0));
            Assert.Null(GameObject.Find(clones[i]));
            Assert.Equal(1, PlayerPrefs.GetInt(keys[i]));

            // Tapping the airship spawns the item and spends the charge.
            Engine.TapWorld(new Vector3(-5, -2, 0));
            Assert.NotNull(GameObject.Find(clones[i]));
            Assert.Equal(0, PlayerPrefs.GetInt(keys[i]));
        }
    }

    [Fact]
    public void AnItemWithACountOf0DoesNotArm()
    {
        ManagerUI4 ui = ItemPanel(0, 0, 0);
        Engine.Step();
        UnityEngine.UI.Button[] buttons = { ui.Button_Dynamite, ui.Button_IceBoom, ui.Button_Laser };
        GameObject[] zones = { ui.VirtualLand3, ui.VirtualLandBoomBice, ui.VirtualLandSpaceStrike };
        string[] clones = { "Dynamite(Clone)", "BoomBice(Clone)", "SpaceStrike(Clone)" };

        for (int i = 0; i < 3; i++)
        {
            // The dialog background is shown before each click, so the test can check that a
            // zero-count click hides it and leaves the landing zone hidden.
            ui.ImageBoxBg.gameObject.SetActive(true);
            buttons[i].onClick.Invoke();
            Engine.Run(0.1f);
            Assert.False(zones[i].activeSelf);
            Assert.False(ui.ImageBoxBg.gameObject.activeSelf);
            Engine.TapWorld(new Vector3(1, 1, 0));
            Assert.Null(GameObject.Find(clones[i]));
        }
        Assert.Equal("0", ui.Text_Dynamite.text);
    }

    [Fact]
    public void ZonesHurtOnlyWhatIsInside()
    {
        // A size-2 rocket zone at the origin (spanning -1..1) and a tiny 0.2 IceManager zone at
        // (0,-4).
        Zone<VirtualKillEnemy>(Vector3.zero, 2, 1);
        Zone<IceManager>(new Vector3(0, -4, 0), 0.2f, 0);
        Engine.Step();
        MoveEnemy inside = Soldier(Vector3.zero, Vector3.zero, null);
        MoveEnemy outside = Soldier(new Vector3(2, 0, 0), new Vector3(2, 0, 0), null);
        // The passer walks along y=-4 from x=-0.5 to 0.6; with a 0.2 box it touches the tiny zone
        // (-0.1..0.1) only while crossing and ends clear of it (0.5..0.7).
        EnemyMoveWayPoint passer = Walker(new Vector3(-0.5f, -4, 0), new Vector3(0.6f, -4, 0));
        passer.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);

        // After 6 s the soldier at the origin is dead, the one at x=2 (box 1.75..2.25) is
        // untouched, and the passer is partly hurt; 2 s later its health has not changed.
        Engine.Run(6f);
        Assert.True(inside == null);
        Assert.Equal(1f, outside.Fill.transform.localScale.x);
        float health = passer.HealthBar.transform.localScale.x;
        Assert.True(health > 0 && health < 1);
        Engine.Run(2f);
        Assert.Equal(health, passer.HealthBar.transform.localScale.x);
    }

    [Fact]
    public void TheRocketZoneAndTheOldBombStopHurtingAnEnemyThatLeaves()
    {
        Zone<VirtualKillEnemy>(Vector3.zero, 2, 1);
        Zone<Boom>(new Vector3(0, 4, 0), 2, 0).gameObject.AddComponent<Animator>();
        Engine.Step();
        // The tank's only waypoint is at (4,0), outside both zones.
        Transform[] away = { Scenes.Make("waypoint", "Untagged", new Vector3(4, 0, 0)).transform };
        JeepMoveWayPoint tankm = Scenes.Build<JeepMoveWayPoint>(Scenes.Tappable("tankm", "tankm", away[0].position, 0.5f), j =>
        {
            j.wayPoints = away;
            j.virtualBoombice = Scenes.Make("VirtualBoomBice").AddComponent<VirtualBoomBice>().gameObject;
            j.miDistance = 0.05f;
        }, 2);
        EnemyMoveWayPoint walker = Walker(new Vector3(4, 4, 0), new Vector3(4, 4, 0));
        // One step with both enemies parked outside the zones.
        Engine.Step();

        // Both are moved into a zone for three steps and then moved back out; after that they are
        // hurt, and 4 s later their health is unchanged.
        tankm.transform.position = Vector3.zero;
        walker.transform.position = new Vector3(0, 4, 0);
        Engine.Step(3);
        tankm.transform.position = away[0].position;
        walker.transform.position = new Vector3(4, 4, 0);
        Engine.Step();
        float tankHealth = tankm.Healbar.transform.localScale.x, walkerHealth = walker.HealthBar.transform.localScale.x;
        Assert.True(tankHealth < 1 && walkerHealth < 1);
        Engine.Run(4f);
        Assert.Equal(new[] { tankHealth, walkerHealth },
            new[] { tankm.Healbar.transform.localScale.x, walker.HealthBar.transform.localScale.x });
    }

    /// <summary>
    /// The level's item panel: counts saved, its landing zones (hidden until armed), the markers,
    /// the strike's damage zone under its marker, and the three item prefabs; buttons wired.
    /// </summary>
    static ManagerUI4 ItemPanel(int dynamite, int ice, int laser)
    {
        // The counts go under "dynamite", "iceboom" and "laser", the keys the tests read back.
        PlayerPrefs.SetInt("dynamite", dynamite);
        PlayerPrefs.SetInt("iceboom", ice);
        PlayerPrefs.SetInt("laser", laser);
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        GameObject prefabs = Scenes.Make("Prefabs");
        // The prefabs sit under an inactive holder, so they stay inactive in the hierarchy; the
        // tests find the clones by their "(Clone)" names.
        prefabs.SetActive(false);
        GameObject towers = Scenes.Make("Towers");
        towers.SetActive(false);
        // One inactive object carries all six tower scripts.
        foreach (System.Type t in new[] { typeof(MinigunManager), typeof(Firegun), typeof(ShootIceManager),
            typeof(RocketgunCotroller), typeof(LaserGun), typeof(TeslaGun) })
            towers.AddComponent(t);

        GameObject strikeMark = Trigger(Scenes.Tappable("VirtualSpaceStrike", "Untagged", Vector3.zero));
        // The size-2 damage zone is a child of the strike marker.
        GameObject damage = Trigger(Scenes.Tappable("VirtualLandSpaceStrike2", "Untagged", Vector3.zero, 2, strikeMark.transform));
        Scenes.Build<VirtualLandSpaceStrike2>(damage, z =>
        {
            // GetFields returns the public fields, and every one of them is set to the towers
            // object.
            foreach (FieldInfo f in typeof(VirtualLandSpaceStrike2).GetFields()) f.SetValue(z, towers);
        });
        // The damage zone starts hidden; the laser test expects it shown at impact and hidden
        // again afterwards.
        damage.SetActive(false);
        // The marker is built with one AudioSource and its ManagerSpaceStrike is cleared after
        // setup.
        Scenes.Build<VirtualSpaceStrike>(strikeMark, v => v.VirtualLandSpaceStrike2 = damage, 1).ManagerSpaceStrike = null;
        strikeMark.SetActive(false);
        GameObject iceMark = Scenes.Build<VirtualBoomBice>(Trigger(Scenes.Tappable("VirtualBoomBice", "Untagged", Vector3.zero))).gameObject;
        iceMark.SetActive(false);

        ManagerUI4 ui = Scenes.Build<ManagerUI4>(Scenes.Make("ManagerUI4"), m =>
        {
            m.VirtualLand3 = Land("VirtualLand3");
            m.VirtualLandBoomBice = Land("Virtual");
            m.VirtualLandSpaceStrike = Land("VirtualLandSpaceStrike");
            m.Dynamite = Scenes.Build<Dynamite>(Item("Dynamite", "dynamite2", 0.5f, prefabs), null, 1).gameObject;
            m.BoomBice = Scenes.Build<BoomBice2>(Item("BoomBice", "boombice", 0.5f, prefabs)).gameObject;
            m.SpaceStrike = Scenes.Build<SpaceStrikeMove>(Item("SpaceStrike", "spacestrike", 9, prefabs)).gameObject;
            m.VirtualSpaceStrike = strikeMark;
            m.VirtualLandSpaceStrike2 = damage;
            m.VirtualBoomBice = iceMark;
        }, 3);
        // The handlers are added to onClick here, so onClick.Invoke in the tests reaches
        // ManagerUI4.
        ui.Button_Dynamite.onClick.AddListener(ui.CliclButtonDynamite);
        ui.Button_IceBoom.onClick.AddListener(ui.ClickButtonIceBoom);
        ui.Button_Laser.onClick.AddListener(ui.ClickButtonLaser);
        return ui;
    }

    /// <summary>A landing zone over the middle of the map, hidden until its item is armed.</summary>
    static GameObject Land(string tag)
    {
        // Size 6 centred on the origin covers -3..3 on both axes; it holds every tap point the
        // item tests use except the wall (5,2), bare ground (7,0) and the airship (-5,-2).
        GameObject g = Scenes.Tappable(tag, tag, Vector3.zero, 6);
        g.SetActive(false);
        return g;
    }

    /// <summary>An item prefab (kept under an inactive holder): an animated trigger of the given height.</summary>
    static GameObject Item(string name, string tag, float height, GameObject prefabs)
    {
        // Item colliders are 0.5 wide with the given height.
        GameObject g = Trigger(Scenes.Tappable(name, tag, Vector3.zero, 0.5f, prefabs.transform));
        g.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, height);
        g.AddComponent<Animator>();
        return g;
    }

    static GameObject Trigger(GameObject g)
    {
        // Works on the BoxCollider2D that Tappable objects carry.
        g.GetComponent<BoxCollider2D>().isTrigger = true;
        return g;
    }

    static T Zone<T>(Vector3 at, float size, int audioSources) where T : MonoBehaviour
    {
        // The zone is named after its script type, untagged and square, with the requested number
        // of AudioSources.
        return Scenes.Build<T>(Trigger(Scenes.Tappable(typeof(T).Name, "Untagged", at, size)), null, audioSources);
    }

    /// <summary>A map soldier walking to a point, frozen by the given ice marker (a lone one when null).</summary>
    static MoveEnemy Soldier(Vector3 at, Vector3 to, GameObject iceMark)
    {
        // Without a shared marker, each soldier gets its own idle one.
        if (iceMark == null) iceMark = Scenes.Build<VirtualBoomBice>(Scenes.Make("VirtualBoomBice")).gameObject;
        // A single waypoint at "to"; when it equals "at", the soldier stands still.
        Transform target = Scenes.Make("waypoint", "Untagged", to).transform;
        return Scenes.Build<MoveEnemy>(Scenes.Tappable("soldier", "soldier", at, 0.5f), m =>
        {
            m.wayPoints = new[] { target };
            m.virtualBoomBice = iceMark;
        }, 2);
    }

    /// <summary>A prototype "enemy" walking to a point.</summary>
    static EnemyMoveWayPoint Walker(Vector3 at, Vector3 to)
    {
        Transform target = Scenes.Make("waypoint", "Untagged", to).transform;
        GameObject g = Scenes.Tappable("enemy", "enemy", at, 0.5f);
        // The walker gets an Animator before its script is built.
        g.AddComponent<Animator>();
        return Scenes.Build<EnemyMoveWayPoint>(g, e =>
        {
            e.waypoints = new[] { target };
            // The script's Enemy field is pointed at its own GameObject.
            e.Enemy = g;
        });
    }
}
