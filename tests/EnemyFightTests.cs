using System;
using UnityEngine;
using Xunit;

/// <summary>E12: an enemy that our paratrooper or the hero engages stops and shoots it.</summary>
public class EnemyFightTests : EngineTest
{
    [Fact]
    public void E12_EnemyEngagedByAParatrooperStopsAndShootsIt()
    {
        SoldierParentMap2 soldier = Soldier();
        DesantParent4 desant = Paratrooper(1);

        Engine.Run(2f);
        float x = soldier.transform.position.x;
        Engine.Run(1f);

        Assert.True(x > 1 && x < 2);
        Assert.Equal(x, soldier.transform.position.x);
        Assert.True(Pose(soldier, "soldierfireright"));
        Assert.True(desant.Fill.transform.localScale.x < 1);
    }

    /// <summary>
    /// The hero is in the scene before the wave's soldier, so it updates first: the soldier then
    /// sees it fall in FireHero, which marks it dead.
    /// </summary>
    [Fact]
    public void EnemyEngagedByTheHeroShootsItThenWalksOnOnceItFalls()
    {
        HeroDesantParent hero = Hero(0.03f);
        SoldierParentMap2 soldier = Soldier();

        Engine.Run(1.8f);
        float x = soldier.transform.position.x;
        Engine.Run(0.2f);
        Assert.Equal(x, soldier.transform.position.x);
        Assert.True(Pose(soldier, "soldierfireright"));
        Assert.True(hero.HealthBarParent.activeSelf);
        Assert.True(hero.HealthBarHero.transform.localScale.x < 0.03f);

        Engine.Run(1.5f);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(hero.HeadStone.activeSelf);
        Assert.True(soldier.transform.position.x > x + 0.5f);
    }

    /// <summary>
    /// The soldier is in the scene before the hero, so it updates first and lets go of the emptied
    /// hero in its trigger step: the hero's own step then marks it dead.
    /// </summary>
    [Fact]
    public void HeroEmptiedByASoldierThatUpdatesFirstStillFalls()
    {
        SoldierParentMap2 soldier = Soldier();
        HeroDesantParent hero = Hero(0.03f);

        Engine.Run(3.5f);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(hero.HeadStone.activeSelf);
    }

    /// <summary>
    /// Issue 3: the soldier drops a dead paratrooper on its tag "Desant" (OnTriggerStay2D); the
    /// paratrooper's own death also cancels the attack (DesantParent4.RemoveAttack).
    /// </summary>
    [Fact]
    public void EnemyDropsAParatrooperThatDiesInContactAndWalksOn()
    {
        DesantParent4 desant = Paratrooper(0.02f);
        SoldierParentMap2 soldier = Soldier();

        Engine.Run(2.5f);
        Assert.True(desant.CurrentHealth() <= 0);
        Assert.True(Pose(soldier, "soldierright"));
        float x = soldier.transform.position.x;
        Engine.Run(1f);
        Assert.True(soldier.transform.position.x > x + 0.8f);
        Assert.True(desant == null);
    }

    static bool Pose(SoldierParentMap2 s, string name) { return s.Soldier.GetComponent<Animator>().GetBool(name); }

    /// <summary>A map-2 soldier standing on its first waypoint, walking right toward (5, 0).</summary>
    static SoldierParentMap2 Soldier()
    {
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        GameObject g = Scenes.Tappable("Soldier", "soldiermap2", Vector3.zero, 0.5f);
        g.GetComponent<BoxCollider2D>().isTrigger = true;
        SoldierParentMap2 s = Scenes.Build<SoldierParentMap2>(g, x =>
        {
            x.wayPoints = new[] { Scenes.Make("wp0").transform, Scenes.Make("wp1", "Untagged", new Vector3(5, 0, 0)).transform };
            x.virtualBoomBice = ice;
        }, 2);
        s.Fire_Block.SetActive(false);
        return s;
    }

    /// <summary>A paratrooper standing in the soldier's path, with its health bar at the given scale.</summary>
    static DesantParent4 Paratrooper(float health)
    {
        GameObject g = Scenes.Tappable("Desant", "Desant", new Vector3(2, 0.2f, 0), 0.5f);
        g.GetComponent<BoxCollider2D>().isTrigger = true;
        DesantParent4 d = Scenes.Build<DesantParent4>(g, x => x.PointUp = x.PointDown = x.PointLeft = x.PointRight = Scenes.Make("Point", "Untagged", g.transform.position), 2);
        d.Fill.transform.localScale = new Vector3(health, 1, 1);
        return d;
    }

    static HeroDesantParent Hero(float health)
    {
        GameObject g = Scenes.Make("Hero", "herodesant", new Vector3(2, 0.2f, 0));
        CircleCollider2D c = g.AddComponent<CircleCollider2D>();
        c.radius = 0.25f;
        c.isTrigger = true;
        HeroDesantParent h = Scenes.Build<HeroDesantParent>(g, null, 2);
        h.HealthBarHero.transform.localScale = new Vector3(health, 1, 1);
        h.HeadStone.SetActive(false);
        return h;
    }
}
