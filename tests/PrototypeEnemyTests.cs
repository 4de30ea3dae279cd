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
        EnemyMoveWayPoint walker = Walker(new Vector3(-4, 0, 0), 1);
        ManagerEnemy patrol = Patrol(new Vector3(-3, 0, 0), 1);
        Enemy bar = Scenes.Build<Enemy>(Scenes.Make("Enemy"));
        MoveWayPoint runner = Scenes.Build<MoveWayPoint>(Animated("Runner", "Untagged", new Vector3(-2, 0, 0)),
            m => m.waypoints = Path(new Vector3(-2, 1, 0), new Vector3(-1, 1, 0)));
        TestJeep jeep = Scenes.Build<TestJeep>(Animated("Jeep", "Untagged", Vector3.zero),
            j => j.waysPoint = Path(Vector3.zero, new Vector3(0, -0.5f, 0)));
        TestEnemyMove tapped = Scenes.Build<TestEnemyMove>(Scenes.Make("Tapped", "Untagged", new Vector3(2, 0, 0)));
        GameObject tank = Scenes.Make("Tank", "Untagged", new Vector3(0, 4, 0));
        GameController controller = Scenes.Build<GameController>(Scenes.Make("GameController"), c =>
        {
            c.enemy = tank;
            c.spawn = new Vector3(5, 4, 0);
            c.speed = 5;
            c.waypoints = new GameObject[11];
            for (int i = 0; i < 11; i++) c.waypoints[i] = Scenes.Make("waypoint", "Untagged", new Vector3(0.4f * (i + 1), 4, 0));
        });
        Scenes.Make("Zombie", "zombie", new Vector3(6, -3, 0));
        Scenes.Build<CreateEnemy>(Scenes.Make("CreateEnemy", "Untagged", new Vector3(6, -3, 0)),
            c => c.Enemy = GameObject.FindGameObjectWithTag("zombie"));

        Engine.TapWorld(new Vector3(3, 2, 0));
        Engine.Run(1f);
        Assert.True(walker.transform.position.y < -0.15f && walker.GetComponent<Animator>().GetBool("isDown"));
        Assert.False(walker.HealthBarParent.activeSelf);
        Assert.InRange(patrol.transform.position.y, 0.95f, 1.1f);
        Assert.Equal(1f, bar.GetComponent<Slider>().value);
        Assert.True(Vector3.Distance(runner.transform.position, new Vector3(-1, 1, 0)) < 0.1f && !runner.ismove);
        Assert.InRange(tapped.transform.position.y, 1.4f, 1.6f);
        Assert.Equal(2f, tapped.transform.position.x);
        Vector3 stopped = jeep.transform.position;
        Assert.True(Vector3.Distance(stopped, new Vector3(0, -0.5f, 0)) < 0.1f);
        Assert.True(controller == null);
        Assert.True(tank.transform.position.x > 3.9f);
        Assert.Equal(new Vector3(5, 4, 0), GameObject.Find("Tank(Clone)").transform.position);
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

    static GameObject Animated(string name, string tag, Vector3 at)
    {
        GameObject g = Scenes.Make(name, tag, at);
        g.AddComponent<Animator>();
        return g;
    }

    static Transform[] Path(params Vector3[] points)
    {
        return Array.ConvertAll(points, p => Scenes.Make("waypoint", "Untagged", p).transform);
    }

    /// <summary>An EnemyMoveWayPoint on its first waypoint, walking down a unit, health bar at the given scale.</summary>
    static EnemyMoveWayPoint Walker(Vector3 at, float health)
    {
        EnemyMoveWayPoint e = Scenes.Build<EnemyMoveWayPoint>(Animated("Walker", "enemy", at),
            w => w.waypoints = Path(at, at + Vector3.down));
        e.Enemy = e.gameObject;
        e.HealthBar.transform.localScale = new Vector3(health, 1, 1);
        return e;
    }

    static ManagerEnemy Patrol(Vector3 at, float health)
    {
        ManagerEnemy m = Scenes.Build<ManagerEnemy>(Scenes.Make("Patrol", "enemy", at), p => p.waypoints = Path(at));
        m.HealthBar.transform.localScale = new Vector3(health, 1, 1);
        return m;
    }
}
