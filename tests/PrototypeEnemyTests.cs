/*
 * Builds small scenes of prototype enemies, spawners, turrets and melee fighters from plain game
 * objects. It runs the engine for set times and asserts where each one has moved, which animator
 * flags it has raised and which ones are gone. The static helpers at the bottom make the recurring
 * parts: an animated object, a trigger collider, a turret with a 6 by 6 range box, waypoint paths,
 * and pre-wired walkers, patrols, soldiers and runners whose health is set as a bar scale on
 * creation. Destroyed objects are checked against null through Unity's overloaded ==.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>E13 and E14: the prototype enemies, spawners and killers.</summary>
public class PrototypeEnemyTests : EngineTest
{
    [Fact]
    public void E13_PrototypeEnemiesWalkTheirPathsAndSpawnersMakeTheirEnemies()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        // Walker, patrol, bar and runner are all checked after one second; the runner's path goes
        // up a unit and then right a unit, ending at (-1, 1, 0).
        EnemyMoveWayPoint walker = Walker(new Vector3(-4, 0, 0), 1);
        ManagerEnemy patrol = Patrol(new Vector3(-3, 0, 0), 1);
        Enemy bar = Scenes.Build<Enemy>(Scenes.Make("Enemy"));
        MoveWayPoint runner = Scenes.Build<MoveWayPoint>(Animated("Runner", "Untagged", new Vector3(-2, 0, 0)),
            m => m.waypoints = Path(new Vector3(-2, 1, 0), new Vector3(-1, 1, 0)));
        // The test expects this MoveWayPoint with number 2, heading for (3, -3) past the OurTroops
        // object at x 0, to stop before x 0 with isKill set.
        GameObject blocker = Scenes.Tappable("Blocked", "Untagged", new Vector3(-2, -3, 0));
        blocker.AddComponent<Animator>();
        MoveWayPoint blocked = Scenes.Build<MoveWayPoint>(blocker, m => { m.waypoints = Path(new Vector3(3, -3, 0)); m.number = 2; });
        Scenes.Tappable("OurTroops", "Untagged", new Vector3(0, -3, 0));
        TestJeep jeep = Scenes.Build<TestJeep>(Animated("Jeep", "Untagged", Vector3.zero),
            j => j.waysPoint = Path(Vector3.zero, new Vector3(0, -0.5f, 0)));
        TestEnemyMove tapped = Scenes.Build<TestEnemyMove>(Scenes.Make("Tapped", "Untagged", new Vector3(2, 0, 0)));
        GameObject tank = Scenes.Make("Tank", "Untagged", new Vector3(-5, 4, 0));
        // The controller gets eleven waypoints 0.4 apart along y 4, from x 0.4 to 4.4. After one
        // second the test expects the controller destroyed, the tank template unmoved and a
        // Tank(Clone) past x 3.9.
        GameController controller = Scenes.Build<GameController>(Scenes.Make("GameController"), c =>
        {
            c.enemy = tank;
            c.spawn = new Vector3(0, 4, 0);
            c.speed = 5;
            c.waypoints = new GameObject[11];
            for (int i = 0; i < 11; i++) c.waypoints[i] = Scenes.Make("waypoint", "Untagged", new Vector3(0.4f * (i + 1), 4, 0));
        });
        // The zombie template carries the tag too, so a count of two means one clone. The count
        // holds at 2 up to 2.8 s, reaches 3 by 3.2 s and stays 3 through 6.7 s.
        Scenes.Make("Zombie", "zombie", new Vector3(6, -3, 0));
        Scenes.Build<CreateEnemy>(Scenes.Make("CreateEnemy", "Untagged", new Vector3(6, -3, 0)),
            c => c.Enemy = GameObject.FindGameObjectWithTag("zombie"));

        // The tap lands one unit right of and two above the TestEnemyMove object at (2, 0); after
        // it, that object is expected to rise to about y 1.5 without moving sideways.
        Engine.TapWorld(new Vector3(3, 2, 0));
        Engine.Run(1f);
        Assert.True(walker.transform.position.y < -0.15f && walker.GetComponent<Animator>().GetBool("isDown"));
        Assert.False(walker.HealthBarParent.activeSelf);
        Assert.InRange(patrol.transform.position.y, 0.95f, 1.1f);
        Assert.Equal(1f, bar.GetComponent<Slider>().value);
        Assert.True(Vector3.Distance(runner.transform.position, new Vector3(-1, 1, 0)) < 0.1f && !runner.ismove);
        Assert.True(blocked.transform.position.x < 0 && blocked.GetComponent<Animator>().GetBool("isKill"));
        Assert.InRange(tapped.transform.position.y, 1.4f, 1.6f);
        Assert.Equal(2f, tapped.transform.position.x);
        // The jeep's end position is kept so the last assert can check that it did not move over
        // the following 1.8 + 0.4 + 3.5 = 5.7 s.
        Vector3 stopped = jeep.transform.position;
        Assert.True(Vector3.Distance(stopped, new Vector3(0, -0.5f, 0)) < 0.1f);
        Assert.True(controller == null);
        Assert.Equal(new Vector3(-5, 4, 0), tank.transform.position);
        Assert.True(GameObject.Find("Tank(Clone)").transform.position.x > 3.9f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("zombie").Length);

        Engine.Run(1.8f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("zombie").Length);
        Engine.Run(0.4f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("zombie").Length);
        Engine.Run(3.5f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("zombie").Length);
        Assert.Equal(new Vector3(6, -3, 0), GameObject.Find("Zombie(Clone)").transform.position);
        Assert.Equal(stopped, jeep.transform.position);
    }

    [Fact]
    public void E14_PrototypeKillersShootAndFightTheirEnemiesToDeath()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        // Each turret stands beside one victim: killer at -40 with the soldier at -44, fireKiller
        // at -20 with the walker at -19, tester at 0 with the patrol at 1, and the aimer at 20
        // with the aimed object.
        KillEnemy killer = Turret<KillEnemy>(new Vector3(-40, 0, 0));
        FireKillEnemy fireKiller = Turret<FireKillEnemy>(new Vector3(-20, 0, 0));
        TestTarget tester = Turret<TestTarget>(Vector3.zero);
        GameObject aimed = Scenes.Tappable("Aimed", "enemy", new Vector3(24, 4, 0));
        TestTarget2 aimer = Turret<TestTarget2>(new Vector3(20, 0, 0), t => t.Target = aimed);
        aimer.Fire.SetActive(false);
        // The enemies come once the turrets have started (their lists are made in Start).
        Engine.Step();
        // Moving the aimed object from (24, 4) to (21, 1) brings it inside the aimer's box, whose
        // half-size is 3. Its offset from the aimer at (20, 0) is (1, 1), and atan2(1, 1) gives
        // the 45 degrees asserted for the aimer and its fire object.
        aimed.transform.position = new Vector3(21, 1, 0);
        // The soldier (0.2) and the patrol (0.15) are expected gone within 2.5 s, and the walker
        // (0.3) only by 6.5 s. The soldier leaves a VirtualSoldier(Clone) that has itself gone by
        // 6.5 s.
        SoldierParent soldier = OldSoldier(new Vector3(-44, 0.3f, 0), 0.2f);
        EnemyMoveWayPoint walker = Walker(new Vector3(-19, 0.3f, 0), 0.3f);
        ManagerEnemy patrol = Patrol(new Vector3(1, 0.3f, 0), 0.15f);
        // The runner at 40 meets the troop at 42, and the player at 60 meets the foe at 62, which
        // is turned 180 degrees about y.
        GameObject troop = Trigger(Animated("Troop", "OurTroops", new Vector3(42, 0, 0)));
        EnemyKill2 runner = Scenes.Build<EnemyKill2>(Trigger(Animated("Runner", "Untagged", new Vector3(40, 0, 0))));
        PlayerKill player = Scenes.Build<PlayerKill>(Trigger(Animated("VatCan", "Untagged", new Vector3(60, 0, 0))));
        GameObject foe = Trigger(Animated("Enemy", "Untagged", new Vector3(62, 0, 0)));
        foe.transform.rotation = Quaternion.Euler(0, 180, 0);
        GuiHealth melee = Scenes.Build<GuiHealth>(foe);
        // With yOffset 1, after one step each bar should sit at the screen point of its owner
        // raised one unit, which the next three asserts compute with WorldToScreenPoint.
        runner.HealthBar.value = player.HealthBar.value = melee.slider.value = 1;
        runner.yOffset = player.yOffset = melee.yOffset = 1;

        Engine.Step();
        Assert.True(Vector3.Distance(Camera.main.WorldToScreenPoint(new Vector3(40, 1, 0)), runner.HealthBar.transform.position) < 0.1f);
        Assert.True(Vector3.Distance(Camera.main.WorldToScreenPoint(new Vector3(60, 1, 0)), player.HealthBar.transform.position) < 0.1f);
        Assert.True(Vector3.Distance(Camera.main.WorldToScreenPoint(new Vector3(62, 1, 0)), melee.slider.transform.position) < 0.1f);
        Engine.Run(2.5f);
        Assert.True(runner.HealthBar.gameObject.activeSelf);
        Assert.True(soldier == null);
        Assert.NotNull(GameObject.Find("VirtualSoldier(Clone)"));
        Assert.True(patrol == null);
        Assert.True(aimer.Fire.activeSelf && aimer.Fire.GetComponent<Animator>().GetBool("fire"));
        Assert.Equal(45f, aimer.Fire.transform.eulerAngles.z, 3);
        Assert.Equal(0f, Vector3.Distance(new Vector3(0, 0, 45), aimer.transform.eulerAngles), 3);

        Engine.Run(4f);
        Assert.Null(GameObject.Find("VirtualSoldier(Clone)"));
        Assert.True(killer.GetComponent<Animator>().GetBool("isdle"));
        Assert.True(walker == null);
        Assert.False(fireKiller.Fire3.activeSelf);
        Assert.False(tester.Fire3.activeSelf);
        Assert.True(runner == null);
        Assert.True(troop.GetComponent<Animator>().GetBool("isRun"));
        Assert.True(melee == null);
        // The player ends hurt but alive, between 0.75 and 0.85 of the 1 it started with, and runs
        // on past the foe's spot.
        Assert.InRange(player.HealthBar.value, 0.75f, 0.85f);
        Assert.True(player.transform.position.x > 62);
        Assert.True(player.GetComponent<Animator>().GetBool("isRun"));
    }

    [Fact]
    public void PrototypeTurretsPassOverAnEnemyTaggedObjectTheyCannotShoot()
    {
        KillEnemy killer = Turret<KillEnemy>(new Vector3(-20, 0, 0));
        FireKillEnemy fireKiller = Turret<FireKillEnemy>(new Vector3(20, 0, 0));
        // As in E14 the turrets get a step before anything enemy-tagged exists. Each blocker then
        // sits two units below its turret, inside its 6 by 6 box.
        Engine.Step();
        Scenes.Tappable("Blocker", "enemy", new Vector3(-20, -2, 0), 0.5f);
        Scenes.Tappable("Blocker", "enemy", new Vector3(20, -2, 0), 0.5f);
        Engine.Step();
        // The soldier starts 4.2 units left of the killer and walks four units right into its box.
        // After 2.5 s both enemies must be hurt but not dead, so the turrets have fired past the
        // blockers.
        SoldierParent soldier = OldSoldier(new Vector3(-24.2f, 0.3f, 0), 1);
        EnemyMoveWayPoint walker = Walker(new Vector3(21, 0.3f, 0), 1);

        Engine.Run(2.5f);
        Assert.InRange(soldier.FillHealBar.transform.localScale.x, 0.01f, 0.99f);
        Assert.InRange(walker.HealthBar.transform.localScale.x, 0.01f, 0.99f);
    }

    [Fact]
    public void PrototypeEnemyStopsToShootAParatrooperEveryHalfSecondAndWalksOnWhenItIsGone()
    {
        EnemyMoveWayPoint walker = Walker(Vector3.zero, 1);
        DesantOurTroop troop = Scenes.Build<DesantOurTroop>(Trigger(Scenes.Make("Troop", "Desant", new Vector3(0.3f, -1.2f, 0))));
        // The troop's bar starts at 0.05 and is expected at about 0.02 after 1.6 s; by 2.8 s the
        // troop is gone.
        troop.HealthBar.transform.localScale = new Vector3(0.05f, 1, 1);

        Engine.Run(1.2f);
        // The y read at 1.2 s must equal the one at 1.6 s, so the walker stood still while firing.
        float y = walker.transform.position.y;
        Engine.Run(0.4f);
        Assert.Equal(y, walker.transform.position.y);
        Assert.True(walker.GetComponent<Animator>().GetBool("isFire"));
        Assert.True(troop.HealthBarParent.activeSelf);
        Assert.InRange(troop.HealthBar.transform.localScale.x, 0.019f, 0.021f);

        Engine.Run(1.2f);
        Assert.True(troop == null);
        Assert.True(walker.transform.position.y < y);
    }

    [Fact]
    public void PrototypeEnemyDropsAParatrooperThatLeavesItsRangeOrIsDestroyedElsewhere()
    {
        EnemyMoveWayPoint walker = Walker(Vector3.zero, 1);
        DesantOurTroop troop = Scenes.Build<DesantOurTroop>(Trigger(Scenes.Make("Troop", "Desant", new Vector3(0.3f, -1.2f, 0))));
        Engine.Run(1.2f);
        Assert.True(walker.GetComponent<Animator>().GetBool("isFire"));

        // Moving the troop ten units away takes it out of the walker's trigger. After a 0.6 s
        // settle, its bar must stay the same for a second while the walker walks on down.
        troop.transform.position = new Vector3(10, 10, 0);
        Engine.Run(0.6f);
        float h = troop.HealthBar.transform.localScale.x;
        float y = walker.transform.position.y;
        Engine.Run(1f);
        Assert.Equal(h, troop.HealthBar.transform.localScale.x);
        Assert.True(walker.transform.position.y < y);

        // A second troop is placed on the walker and then destroyed from outside; the walker is
        // still expected to walk on.
        DesantOurTroop other = Scenes.Build<DesantOurTroop>(Trigger(Scenes.Make("Troop", "Desant", walker.transform.position)));
        Engine.Run(0.6f);
        y = walker.transform.position.y;
        UnityEngine.Object.Destroy(other.gameObject);
        Engine.Run(1f);
        Assert.True(walker.transform.position.y < y);
    }

    [Fact]
    public void PrototypeRunnerStopsToFightOurTroopsUnlessItIsTheSecondOrLater()
    {
        // Each runner gets its own OurTroops object 2.5 units to its right. Only number 0 is
        // expected to stop short of it and fight, while number 2 runs through to its waypoint five
        // units right.
        MoveWayPoint first = Runner(Vector3.zero, 0);
        MoveWayPoint later = Runner(new Vector3(0, 3, 0), 2);

        Engine.Run(1f);
        Assert.True(first.transform.position.x < 2);
        Assert.True(first.GetComponent<Animator>().GetBool("isKill"));
        Assert.True(Vector3.Distance(later.transform.position, new Vector3(5, 3, 0)) < 0.1f);
        Assert.True(later.GetComponent<Animator>().GetBool("isRun"));
    }

    /// <summary>
    /// The Animator lets the asserts read the bool parameters that the scripts set.
    /// </summary>
    static GameObject Animated(string name, string tag, Vector3 at)
    {
        GameObject g = Scenes.Make(name, tag, at);
        g.AddComponent<Animator>();
        return g;
    }

    /// <summary>
    /// Marking the collider as a trigger lets objects overlap it instead of being blocked by it.
    /// </summary>
    static GameObject Trigger(GameObject g)
    {
        g.AddComponent<BoxCollider2D>().isTrigger = true;
        return g;
    }

    /// <summary>A turret with an animator and a 6-unit range trigger.</summary>
    static T Turret<T>(Vector3 at, Action<T> setup = null) where T : MonoBehaviour
    {
        // A box of size 6 reaches three units each way from the turret's centre.
        GameObject g = Trigger(Animated(typeof(T).Name, "Untagged", at));
        g.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);
        return Scenes.Build<T>(g, setup);
    }

    /// <summary>The old soldier, walking right four units, its fill at the given scale.</summary>
    static SoldierParent OldSoldier(Vector3 at, float health)
    {
        // A fresh VirtualBoomBice object is made for each soldier and handed to it.
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        SoldierParent s = Scenes.Build<SoldierParent>(Trigger(Scenes.Make("Soldier", "soldier", at)), x =>
        {
            x.wayPoints = Path(at, at + 4 * Vector3.right);
            x.virtualBoomBice = ice;
        });
        s.FillHealBar.transform.localScale = new Vector3(health, 1, 1);
        return s;
    }

    static Transform[] Path(params Vector3[] points)
    {
        // Each point becomes its own waypoint object, and the transforms come back in the given
        // order.
        return Array.ConvertAll(points, p => Scenes.Make("waypoint", "Untagged", p).transform);
    }

    /// <summary>An EnemyMoveWayPoint on its first waypoint, walking down a unit, health bar at the given scale.</summary>
    static EnemyMoveWayPoint Walker(Vector3 at, float health)
    {
        EnemyMoveWayPoint e = Scenes.Build<EnemyMoveWayPoint>(Trigger(Animated("Walker", "enemy", at)),
            w => w.waypoints = Path(at, at + Vector3.down));
        // The walker's Enemy field is pointed at its own object once Build has returned.
        e.Enemy = e.gameObject;
        // The starting health is the bar's x scale, the same value the tests later read back.
        e.HealthBar.transform.localScale = new Vector3(health, 1, 1);
        return e;
    }

    /// <summary>A MoveWayPoint runner heading for a point five units right, past a troop named "OurTroops".</summary>
    static MoveWayPoint Runner(Vector3 at, int number)
    {
        Trigger(Scenes.Make("OurTroops", "Untagged", at + new Vector3(2.5f, 0, 0)));
        return Scenes.Build<MoveWayPoint>(Trigger(Animated("Runner", "Untagged", at)), m =>
        {
            m.waypoints = Path(at + new Vector3(5, 0, 0));
            m.number = number;
        });
    }

    static ManagerEnemy Patrol(Vector3 at, float health)
    {
        // The patrol's path is a single waypoint on its own start position.
        ManagerEnemy m = Scenes.Build<ManagerEnemy>(Trigger(Scenes.Make("Patrol", "enemy", at)), p => p.waypoints = Path(at));
        m.HealthBar.transform.localScale = new Vector3(health, 1, 1);
        return m;
    }
}
