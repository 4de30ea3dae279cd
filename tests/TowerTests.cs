/*
 * Tests each tower by placing it with a radius-1.5 trigger, an Animator, one AudioSource and, for
 * most, corner markers one unit away diagonally. Enemies are then walked into range with Soldier,
 * Jeep or Enemy, and the engine is stepped until a condition holds. Health is read as a fill
 * object's local x-scale. Animator poses are checked as the subset of a named bool list that is
 * on, so an expected {"mngleftdown"} also proves the other four bools are off. Until gives up
 * after 1000 frames and then fails the assertion. Bomb lazily makes one idle VirtualBoomBice per
 * test instance and shares it among all of that test's enemies.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Towers (T1-T7): each tower with its range trigger, corner markers, Animator and AudioSource,
/// and real enemies with their health bars walking into its range.
/// </summary>
public class TowerTests : EngineTest
{
    /// <summary>
    /// Animator bool names: the minigun and rocket tower share the mng names, the firegun uses fg,
    /// and the laser uses bare names.
    /// </summary>
    static readonly string[] Mng = { "mnglefttop", "mngleftdown", "mngrighttop", "mngrightdown", "mngnormal" };
    static readonly string[] Fg = { "fglefttop", "fgleftdown", "fgrighttop", "fgrightdown", "fgnormal" };
    static readonly string[] Laser = { "lefttop", "leftdown", "righttop", "rightdown", "normal" };
    /// <summary>
    /// Per-instance cache for Bomb; xUnit builds a new instance for each test, so tests never share
    /// it.
    /// </summary>
    GameObject bomb;

    [Fact]
    public void T1_MinigunShootsItsTargetEveryFrameFacingItAndDropsItWhenDeadOrGone()
    {
        MinigunManager gun = Tower<MinigunManager>("minigun", Vector3.zero, m =>
        {
            Corners(m.transform, out m.lefttop, out m.leftdown, out m.righttop, out m.rightdown);
            m.damageSoldier = 0.02f;
            m.damageJeep = 0.001f;
        });
        Animator anim = gun.GetComponent<Animator>();
        // The soldier walks along y=-0.5 from x=-3 to 4, in range only while within 1.5 of the
        // tower.
        MoveEnemy soldier = Soldier(-3, -0.5f, 4);
        Until(() => gun.listEnemyMinigun.Count > 0);
        float h = Health(soldier.Fill);
        Engine.Step(5);
        // Damage is per frame: 5 steps at 0.02 take 0.1 off.
        Assert.Equal(h - 5 * 0.02f, Health(soldier.Fill), 4);
        Assert.True(soldier.HealthBarParent.activeSelf);
        // The soldier is left of and below the tower, so only the leftdown pose is on.
        Assert.Equal(new[] { "mngleftdown" }, On(anim, Mng));

        // Here the list empties because the soldier died (fill at or below 0); one step later the
        // pose is back to normal.
        Until(() => gun.listEnemyMinigun.Count == 0);
        Assert.True(Health(soldier.Fill) <= 0);
        Engine.Step();
        Assert.Equal(new[] { "mngnormal" }, On(anim, Mng));

        JeepMoveWayPoint jeep = Jeep(-4, -0.5f, 6);
        Until(() => gun.listEnemyMinigun.Count > 0);
        h = Health(jeep.Healbar);
        Engine.Step(5);
        Assert.Equal(h - 5 * 0.001f, Health(jeep.Healbar), 4);
        Until(() => gun.listEnemyMinigun.Count == 0);
        // The jeep's list entry goes because it left (x beyond the 1.5 radius), not because it
        // died, and it takes no more damage.
        Assert.True(jeep.transform.position.x > 1.5f);
        h = Health(jeep.Healbar);
        Engine.Step(5);
        Assert.Equal(h, Health(jeep.Healbar));
        Assert.Equal(new[] { "mngnormal" }, On(anim, Mng));
    }

    [Fact]
    public void T2_RocketTowerShootsAircraftWithTheDamageForTheirTag()
    {
        RocketgunCotroller gun = Tower<RocketgunCotroller>("rocket", Vector3.zero, r =>
        {
            Corners(r.transform, out r.lefttop, out r.leftdown, out r.righttop, out r.rightdown);
            r.damageHelicopter = 0.05f;
            r.damageariship = 0.002f;
        });
        Animator anim = gun.GetComponent<Animator>();
        MoveEnemy soldier = Soldier(-3, -0.5f, 4);
        // The helicopter flies from x=-3.5 to 4 at speed 1.
        Helicopter heli = Enemy<Helicopter>("helicopter", new Vector3(-3.5f, -0.5f), e =>
        {
            e.wayPoints = Path(4, -0.5f);
            e.Speed = 1;
        });
        Until(() => gun.listEnemyEocket.Count > 0);
        float h = Health(heli.FillHealbar);
        Engine.Step(3);
        // 3 steps at 0.05 take 0.15 off the helicopter's fill.
        Assert.Equal(h - 3 * 0.05f, Health(heli.FillHealbar), 4);
        Assert.True(heli.HealbarParent.activeSelf);
        Assert.Equal(new[] { "mngleftdown" }, On(anim, Mng));

        Until(() => gun.listEnemyEocket.Count == 0);
        Assert.True(Health(heli.FillHealbar) <= 0);
        Engine.Step();
        Assert.Equal(new[] { "mngnormal" }, On(anim, Mng));
        // The dead helicopter is expected to be destroyed within 1.1 s.
        Engine.Run(1.1f);
        Assert.True(heli == null);

        ShipParent airship = Enemy<ShipParent>("airship", new Vector3(-3, -0.5f), e =>
        {
            e.wayPoints = Path(4, -0.5f);
            e.Speed = 1;
        });
        Until(() => gun.listEnemyEocket.Count > 0);
        h = Health(airship.FillHealbar);
        Engine.Step(3);
        // Airships take 0.002 a step, and the soldier on the same path is never hit by the rocket
        // tower.
        Assert.Equal(h - 3 * 0.002f, Health(airship.FillHealbar), 4);
        Assert.Equal(1f, Health(soldier.Fill));
    }

    [Fact]
    public void T3_FiregunBurnsEveryThreeSecondsWithTheFlameOfTheNearestCorner()
    {
        Firegun gun = Tower<Firegun>("firegun", Vector3.zero, f =>
        {
            Corners(f.transform, out f.LeftTop, out f.LeftDown, out f.RightTop, out f.RightDown);
            f.damageSoldier = 0.3f;
        });
        GameObject[] flames = { gun.FireLeftTop, gun.FireLeftDown, gun.FireRightTop, gun.FireRightDown };
        // The flames start hidden, so whichever is active afterwards shows the one the tower used.
        foreach (GameObject f in flames) f.SetActive(false);
        Animator anim = gun.GetComponent<Animator>();
        // The soldier walks to (-1,-0.5) and stops, about 1.12 from the tower and inside range.
        MoveEnemy soldier = Soldier(-3.005f, -0.5f, -1);

        Until(() => Health(soldier.Fill) < 1);
        // The first burn lands between 3 and 3.05 s and takes 0.3, leaving 0.7, with only the
        // left-down flame lit.
        Assert.InRange(Time.time, 3f, 3.05f);
        Assert.Equal(0.7f, Health(soldier.Fill), 4);
        Assert.Equal(new[] { false, true, false, false }, flames.Select(f => f.activeSelf));
        Assert.Equal(new[] { "fgleftdown" }, On(anim, Fg));

        Until(() => Health(soldier.Fill) <= 0);
        // Two steps after death the target list is empty; 0.25 s later the pose is normal and
        // every flame is off.
        Engine.Step(2);
        Assert.Empty(gun.listEnemyFiregun);
        Engine.Run(0.25f);
        Assert.Equal(new[] { "fgnormal" }, On(anim, Fg));
        Assert.DoesNotContain(flames, f => f.activeSelf);
    }

    [Fact]
    public void TheFiregunBurnsASoldierAndASoldier2OnceATickAndShowsTheirFireBlockLater()
    {
        Firegun gun = Tower<Firegun>("firegun", Vector3.zero, f =>
        {
            Corners(f.transform, out f.LeftTop, out f.LeftDown, out f.RightTop, out f.RightDown);
            f.damageSoldier = 0.2f;
        });
        // Both enemies stand still inside range, one below and one above the tower's left side.
        MoveEnemy soldier = Soldier(-0.5f, -0.5f, -0.5f);
        Soldier2Parent soldier2 = Enemy<Soldier2Parent>("soldier2", new Vector3(-0.5f, 0.5f), e => { e.wayPoints = Path(-0.5f, 0.5f); e.virtualBoombice = Bomb(); });

        Until(() => Health(soldier.Fill) < 1);
        // 0.7 s after the first hit, both fire blocks show and each fill reads 0.8: one 0.2 burn
        // per enemy.
        Engine.Run(0.7f);
        Assert.True(soldier.Fire_Block.activeSelf && soldier2.Fire_Block.activeSelf);
        Assert.Equal(new[] { 0.8f, 0.8f }, new[] { Health(soldier.Fill), Health(soldier2.FillHealthBar) });
    }

    [Fact]
    public void T4_LaserTowerHitsEveryFiveSecondsDrawingItsBeamForAFifthOfASecond()
    {
        LaserGun gun = Tower<LaserGun>("lasergun", Vector3.zero, l =>
        {
            Corners(l.transform, out l.lefttop, out l.leftdown, out l.righttop, out l.rightdown);
            l._damageAll = 0.25f;
        });
        LineRenderer beam = gun.gameObject.AddComponent<LineRenderer>();
        // The beam starts disabled, so an enabled beam proves the tower drew it.
        beam.enabled = false;
        Animator anim = gun.GetComponent<Animator>();
        MoveEnemy soldier = Soldier(-3.005f, -0.5f, -1);

        Until(() => Health(soldier.Fill) < 1);
        // The first hit lands between 5 and 5.05 s and takes 0.25; the beam runs from the
        // left-down corner to the soldier.
        Assert.InRange(Time.time, 5f, 5.05f);
        Assert.Equal(0.75f, Health(soldier.Fill), 4);
        Assert.True(beam.enabled);
        Assert.Equal(gun.leftdown.transform.position, beam.GetPosition(0));
        Assert.Equal(soldier.transform.position, beam.GetPosition(1));
        Assert.Equal(new[] { "leftdown" }, On(anim, Laser));

        // The beam is off within 0.25 s, and the pose is back to normal within another second.
        Engine.Run(0.25f);
        Assert.False(beam.enabled);
        Engine.Run(1f);
        Assert.Equal(new[] { "normal" }, On(anim, Laser));
    }

    [Fact]
    public void T5_TeslaTowerZapsWithLightningTurnedTowardTheEnemy()
    {
        TeslaGun gun = Tower<TeslaGun>("tesla", Vector3.zero, t => t.damageSoldier = 0.2f);
        gun.Linghting1.SetActive(false);
        Animator anim = gun.GetComponent<Animator>();
        MoveEnemy soldier = Soldier(-3.005f, -0.5f, -1);

        Until(() => Health(soldier.Fill) < 1);
        // The first zap lands between 1.6 and 1.65 s and takes 0.2.
        Assert.InRange(Time.time, 1.6f, 1.65f);
        Assert.Equal(0.8f, Health(soldier.Fill), 4);
        Assert.True(gun.Linghting1.activeSelf);
        Vector3 toEnemy = (soldier.transform.position - gun.transform.position).normalized;
        // The lightning's local +x must point at the enemy: a dot product above 0.999 allows about
        // 2.6 degrees of error.
        Assert.True(Vector3.Dot(gun.Linghting1.transform.rotation * Vector3.right, toEnemy) > 0.999f);
        Assert.True(anim.GetBool("fire"));
        Assert.False(anim.GetBool("normal"));

        // The lightning is hidden again within 0.55 s.
        Engine.Run(0.55f);
        Assert.False(gun.Linghting1.activeSelf);
    }

    [Fact]
    public void T6_IceTowerSlowsEnemiesInsideHurtsSoldiersAndVehiclesAndShowsItsIce()
    {
        ShootIceManager tower = Tower<ShootIceManager>("ShotIce1", Vector3.zero, s => s.damageJeep = 0.002f);
        Animator anim = tower.GetComponent<Animator>();
        MoveEnemy soldier = Soldier(-3, -0.5f, 5);
        JeepMoveWayPoint jeep = Jeep(-3, 0.5f, 5);

        Until(() => tower.listEnemyShootIce.Count == 2);
        Engine.Step();
        // Inside the ice range the soldier's speed is 0.72 and the jeep's is 0.5, its Speed1.
        Assert.Equal(0.72f, soldier.Speed);
        Assert.Equal(0.5f, jeep.Speed);
        Assert.True(soldier.HealthBarParent.activeSelf);
        Assert.True(tower.Ice.activeSelf);
        Assert.True(anim.GetBool("isFire"));
        float hs = Health(soldier.Fill), hj = Health(jeep.Healbar);
        Engine.Step(10);
        // Per step, the soldier loses 0.0005 and the jeep loses the configured 0.002.
        Assert.Equal(hs - 10 * 0.0005f, Health(soldier.Fill), 4);
        Assert.Equal(hj - 10 * 0.002f, Health(jeep.Healbar), 4);

        Until(() => tower.listEnemyShootIce.Count == 0);
        Engine.Step();
        // One step after both have left, both speeds are 1 and the tower shows its normal state.
        Assert.Equal(1f, soldier.Speed);
        Assert.Equal(1f, jeep.Speed);
        Assert.False(tower.Ice.activeSelf);
        Assert.True(anim.GetBool("isNormal"));
    }

    /// <summary>Towers 7 and 8 are tagged shootice7 / shootice8; every vehicle and soldier2 reads that spelling.</summary>
    [Fact]
    public void IceSlowLastsWhileInsideAndEndsOnLeavingTheRangesOfTowers7And8()
    {
        // The two towers are 5 apart, so their 1.5 ranges do not overlap.
        ShootIceManager[] towers =
        {
            Tower<ShootIceManager>("shootice7", new Vector3(0, 0), null),
            Tower<ShootIceManager>("shootice8", new Vector3(0, 5), null),
        };
        // Every enemy starts at (-5,0), outside both ranges.
        JeepMoveWayPoint jeep = Jeep(-5, 0, -9);
        MotoParent moto = Enemy<MotoParent>("moto", new Vector3(-5, 0), e => { e.wayPoints = Path(-9, 0); e.virtualBoomBice = Bomb(); });
        Soldier2Parent soldier2 = Enemy<Soldier2Parent>("soldier2", new Vector3(-5, 0), e => { e.wayPoints = Path(-9, 0); e.virtualBoombice = Bomb(); });
        TankControll tank = Enemy<TankControll>("tank", new Vector3(-5, 0), e => { e.wayPoints = Path(-9, 0); e.virtualBoomBice = Bomb(); });
        MonoBehaviour[] enemies = { jeep, moto, soldier2, tank };
        Func<float[]> speeds = () => new[] { jeep.Speed, moto.Speed, soldier2.Speed, tank.Speed };
        Engine.Step();
        Assert.Equal(new[] { 1f, 1.8f, 0.9f, 0.5f }, speeds());

        foreach (ShootIceManager tower in towers)
        {
            // Each test enemy is moved onto a tower for 5 steps: speeds drop from 1, 1.8, 0.9, 0.5
            // to 0.5, 1.6, 0.7, 0.3, and return one step after the enemy is moved out.
            foreach (MonoBehaviour e in enemies) e.transform.position = tower.transform.position;
            Engine.Step(5);
            Assert.Equal(new[] { 0.5f, 1.6f, 0.7f, 0.3f }, speeds());
            foreach (MonoBehaviour e in enemies) e.transform.position = new Vector3(-5, 0);
            Engine.Step();
            Assert.Equal(new[] { 1f, 1.8f, 0.9f, 0.5f }, speeds());
        }
    }

    [Fact]
    public void RocketTowerFacesTheNearestRightCornerWithItsOwnPose()
    {
        RocketgunCotroller gun = Tower<RocketgunCotroller>("rocket", Vector3.zero, r =>
            Corners(r.transform, out r.lefttop, out r.leftdown, out r.righttop, out r.rightdown));
        Animator anim = gun.GetComponent<Animator>();
        // The ship starts far out of range; (0.8,0.8) is about 1.13 from the tower and nearest the
        // right-top corner.
        ShipParent ship = Enemy<ShipParent>("ship", new Vector3(5, 5), e => e.wayPoints = Path(5, 5));
        Engine.Step();
        ship.transform.position = new Vector3(0.8f, 0.8f);
        Engine.Step();
        Assert.Equal(new[] { "mngrighttop" }, On(anim, Mng));
        ship.transform.position = new Vector3(0.8f, -0.8f);
        Engine.Step();
        Assert.Equal(new[] { "mngrightdown" }, On(anim, Mng));
    }

    [Fact]
    public void TheLaserHitsEachListedEnemyInTurnAndTheTeslaKeepsZappingOneThatStays()
    {
        LaserGun laser = Tower<LaserGun>("lasergun", Vector3.zero, l =>
        {
            Corners(l.transform, out l.lefttop, out l.leftdown, out l.righttop, out l.rightdown);
            l._damageAll = 0.25f;
        });
        laser.gameObject.AddComponent<LineRenderer>();
        Tower<TeslaGun>("tesla", new Vector3(0, 6), t => t.damageSoldier = 0.1f);
        // The first and second soldiers both stop at x=-1, below and above the laser's left side;
        // the third stops in the tesla's range at y=5.5.
        MoveEnemy first = Soldier(-3.005f, -0.5f, -1), second = Soldier(-3.5f, 0.5f, -1), zapped = Soldier(-3.005f, 5.5f, -1);

        // At 5.1 s only the first soldier has been hit; by 10.1 s the second has had its turn.
        Engine.Run(5.1f);
        Assert.Equal(new[] { 0.75f, 1f }, new[] { Health(first.Fill), Health(second.Fill) });
        Engine.Run(5);
        Assert.Equal(new[] { 0.75f, 0.75f }, new[] { Health(first.Fill), Health(second.Fill) });
        // 0.4 left after 0.1 zaps means six zaps on the soldier that stays.
        Assert.Equal(0.4f, Health(zapped.Fill), 4);
    }

    [Fact]
    public void ADoctorIsSlowOnlyWhileInsideAnIceRange()
    {
        Tower<ShootIceManager>("ShotIce1", Vector3.zero, null);
        DoctorEnemy doctor = Enemy<DoctorEnemy>("doctor", new Vector3(-5, 0), e => { e.wayPoints = Path(-9, 0); e.virtualBoomBice = Bomb(); });
        Engine.Step();
        // The doctor's speed is 0.9 outside the ice range and 0.7 after five steps inside it.
        Assert.Equal(0.9f, doctor.Speed);
        doctor.transform.position = Vector3.zero;
        Engine.Step(5);
        Assert.Equal(0.7f, doctor.Speed);
        doctor.transform.position = new Vector3(-5, 0);
        Engine.Step();
        Assert.Equal(0.9f, doctor.Speed);
    }

    [Fact]
    public void T7_AnimationTestKeysSetTheMatchingBools()
    {
        // Keyed objects carry only an Animator and the script, with no range or corners.
        Animator fg = Keyed<ManagerFireGun2>(), hero = Keyed<Hero>();
        LaserGun laser = Tower<LaserGun>("lasergun", new Vector3(5, 0), null);
        laser.gameObject.AddComponent<LineRenderer>();
        Engine.Step();

        Keys(fg, "A fglefttop S fgleftdown W fgrighttop Z fgrightdown N fgnormal");
        Keys(hero, "R right L left A fireleft D fireright U normalleft I normalright");
        // The laser's mapping differs from the firegun's: S is righttop and Z is leftdown.
        Keys(laser.GetComponent<Animator>(), "A lefttop S righttop W rightdown Z leftdown N normal");
    }

    // ---- the rules the towers rest on ----

    [Fact]
    public void OnlyTheFirstEnemyInTheListIsShot()
    {
        MinigunManager gun = Tower<MinigunManager>("minigun", Vector3.zero, m =>
        {
            Corners(m.transform, out m.lefttop, out m.leftdown, out m.righttop, out m.rightdown);
            m.damageSoldier = 0.01f;
        });
        MoveEnemy first = Soldier(-3, -0.5f, 4), second = Soldier(-4, -0.5f, 4);
        TeslaGun tesla = Tower<TeslaGun>("tesla", new Vector3(0, 6), t => t.damageSoldier = 0.2f);
        // Both soldiers walk toward x=4 under the tesla at (0,6); the first starts 0.505 ahead of
        // the other.
        MoveEnemy zapped = Soldier(-2.495f, 5.5f, 4), spared = Soldier(-3, 5.5f, 4);

        Until(() => Health(zapped.Fill) < 1);
        // Both are in the tesla's list, yet only the first has been hit.
        Assert.Equal(2, tesla._listEnemy.Count);
        Assert.Equal(1f, Health(spared.Fill));

        // Both are in the minigun's list but only the first is hurt; within three steps of its
        // death the second is being shot.
        Until(() => gun.listEnemyMinigun.Count == 2);
        Assert.True(Health(first.Fill) < 1);
        Assert.Equal(1f, Health(second.Fill));
        Until(() => Health(first.Fill) <= 0);
        Engine.Step(3);
        Assert.True(Health(second.Fill) < 1);
    }

    [Fact]
    public void FiregunTakesAtMostFourEnemies()
    {
        Firegun gun = Tower<Firegun>("firegun", Vector3.zero, f =>
        {
            Corners(f.transform, out f.LeftTop, out f.LeftDown, out f.RightTop, out f.RightDown);
            f.damageSoldier = 0.1f;
        });
        // Five soldiers stand at x = -1, -0.6, -0.2, 0.2 and 0.6 on y=-0.5, all within range; the
        // last one is left unburnt.
        MoveEnemy[] soldiers = Enumerable.Range(0, 5).Select(i => Soldier(-1 + 0.4f * i, -0.5f, -1 + 0.4f * i)).ToArray();

        Until(() => Health(soldiers[0].Fill) < 1);
        Assert.Equal(4, gun.listEnemyFiregun.Count);
        // Rounding to 4 places lets 1 - 0.1 compare equal to 0.9.
        Assert.Equal(new[] { 0.9f, 0.9f, 0.9f, 0.9f, 1f }, soldiers.Select(s => (float)Math.Round(Health(s.Fill), 4)));
    }

    // ---- builders ----

    /// <summary>A tower: its range trigger (radius 1.5), Animator, AudioSource and the script's children.</summary>
    static T Tower<T>(string tag, Vector3 at, Action<T> setup) where T : MonoBehaviour
    {
        GameObject g = Scenes.Make(typeof(T).Name, tag, at);
        g.AddComponent<Animator>();
        CircleCollider2D range = g.AddComponent<CircleCollider2D>();
        range.isTrigger = true;
        range.radius = 1.5f;
        // Towers get one AudioSource.
        return Scenes.Build(g, setup, 1);
    }

    static void Corners(Transform t, out GameObject lefttop, out GameObject leftdown, out GameObject righttop, out GameObject rightdown)
    {
        // Corners are children of the tower, placed at (±1, ±1) from it.
        Vector3 p = t.position;
        lefttop = Scenes.Make("lefttop", "Untagged", p + new Vector3(-1, 1), t);
        leftdown = Scenes.Make("leftdown", "Untagged", p + new Vector3(-1, -1), t);
        righttop = Scenes.Make("righttop", "Untagged", p + new Vector3(1, 1), t);
        rightdown = Scenes.Make("rightdown", "Untagged", p + new Vector3(1, -1), t);
    }

    /// <summary>An enemy of the given tag with its body collider and two sounds (shot, death).</summary>
    static T Enemy<T>(string tag, Vector3 at, Action<T> setup) where T : MonoBehaviour
    {
        GameObject g = Scenes.Make(tag, tag, at);
        // A 0.5 box body and two AudioSources.
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return Scenes.Build(g, setup, 2);
    }

    /// <summary>A soldier walking along y to x = toX (it stops there).</summary>
    MoveEnemy Soldier(float x, float y, float toX)
    {
        return Enemy<MoveEnemy>("soldier", new Vector3(x, y), e => { e.wayPoints = Path(toX, y); e.virtualBoomBice = Bomb(); });
    }

    JeepMoveWayPoint Jeep(float x, float y, float toX)
    {
        return Enemy<JeepMoveWayPoint>("EnemyJeep", new Vector3(x, y), e =>
        {
            e.wayPoints = Path(toX, y);
            e.virtualBoombice = Bomb();
            // Speed1 matches the jeep's 0.5 speed inside ice ranges, and Speed2 its normal speed
            // of 1.
            e.Speed1 = 0.5f;
            e.Speed2 = 1;
            e.miDistance = 0.05f;
        });
    }

    static Transform[] Path(float x, float y) { return new[] { Scenes.Make("waypoint", "Untagged", new Vector3(x, y)).transform }; }

    /// <summary>The level's ice-bomb flag object that every enemy reads (idle here).</summary>
    GameObject Bomb()
    {
        // Created on first use only, so all enemies in a test read the same object.
        if (bomb == null) bomb = Scenes.Make("VirtualBoomBice").AddComponent<VirtualBoomBice>().gameObject;
        return bomb;
    }

    static Animator Keyed<T>() where T : MonoBehaviour
    {
        GameObject g = Scenes.Make(typeof(T).Name);
        g.AddComponent<Animator>();
        Scenes.Build<T>(g);
        return g.GetComponent<Animator>();
    }

    // ---- checks ----

    static float Health(GameObject fill) { return fill.transform.localScale.x; }

    /// <summary>
    /// Keeps the names whose Animator bool is true, in list order.
    /// </summary>
    static string[] On(Animator a, string[] bools) { return bools.Where(a.GetBool).ToArray(); }

    /// <summary>Presses each key in turn; after each, only its bool is on among the listed ones.</summary>
    static void Keys(Animator a, string keysAndBools)
    {
        // Words alternate key then bool, so odd indices hold the bool names.
        string[] w = keysAndBools.Split(' ');
        string[] bools = w.Where((s, i) => i % 2 == 1).ToArray();
        for (int i = 0; i < w.Length; i += 2)
        {
            // After each key press, only that key's bool may be on among the listed ones.
            Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[i]));
            Assert.Equal(new[] { w[i + 1] }, On(a, bools));
        }
    }

    static void Until(Func<bool> done)
    {
        // Stops as soon as the condition holds or after 1000 steps; the assertion then fails a
        // condition that never came true.
        for (int i = 0; i < 1000 && !done(); i++) Engine.Step();
        Assert.True(done());
    }
}
