using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs E1-E11: enemies walk their waypoints, take damage, pay their gold and are removed; then the
/// rules they rest on: gold only with the key and once, ice ranges, the ice bomb, the doctor, and
/// enemies letting go of a hero that left or died.
/// </summary>
public class EnemyTests : EngineTest
{
    VirtualBoomBice bomb;

    /// <summary>
    /// An enemy at the origin with a trigger collider, as a wave spawns it: its path (by default
    /// (1,0) then (1,1)), the level's ice-bomb marker, a 0.05 arrival radius and speed 1 (scripts
    /// that set their own keep theirs), two AudioSources and a full health bar.
    /// </summary>
    T Enemy<T>(string tag, Action<T> setup = null, params Vector3[] path) where T : MonoBehaviour
    {
        if (bomb == null)
        {
            bomb = Scenes.Build<VirtualBoomBice>(Scenes.Tappable("VirtualBoomBice", "Untagged", new Vector3(0, 5, 0)));
            bomb.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        if (path.Length == 0) path = new[] { new Vector3(1, 0, 0), new Vector3(1, 1, 0) };
        Transform[] points = Array.ConvertAll(path, p => Scenes.Make("WayPoint", "Untagged", p).transform);
        GameObject g = Scenes.Tappable(typeof(T).Name, tag, Vector3.zero, 0.5f);
        g.GetComponent<BoxCollider2D>().isTrigger = true;
        return Scenes.Build<T>(g, e =>
        {
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                if (f.FieldType == typeof(Transform[])) f.SetValue(e, points);
                else if (f.Name.ToLower() == "virtualboombice") f.SetValue(e, bomb.gameObject);
                else if (f.Name == "minDistance" || f.Name == "miDistance") f.SetValue(e, 0.05f);
                else if (f.Name == "Speed") f.SetValue(e, 1f);
            }
            if (setup != null) setup(e);
        }, 2);
    }

    /// <summary>Runs frames until the enemy has passed its nearest approach to the point (it turned there).</summary>
    static void WalkTo(Component e, Vector3 point)
    {
        float nearest = float.MaxValue, d;
        for (int i = 0; i < 3000 && (d = Vector3.Distance(e.transform.position, point)) <= nearest; i++) { nearest = d; Engine.Step(); }
        Assert.True(nearest < 0.06f);
    }

    static bool Anim(GameObject body, string name) { return body.GetComponent<Animator>().GetBool(name); }

    /// <summary>
    /// Four quarter hits through the enemy's Decrease* method, a frame after each, kill it; after
    /// its death delay "gold" has risen by the reward exactly once, "number" fell by one and the
    /// enemy is gone.
    /// </summary>
    static void KillAndCheckReward(MonoBehaviour e, Action<float> hit, int reward, int number = 4)
    {
        for (int i = 0; i < 4; i++) { hit(0.25f); Engine.Step(); }
        Assert.True(e != null);
        Engine.Run(1.5f);
        Assert.True(e == null);
        Assert.Equal(100 + reward, PlayerPrefs.GetInt("gold"));
        Assert.Equal(number, PlayerPrefs.GetInt("number"));
    }

    static void Purse()
    {
        PlayerPrefs.SetInt("gold", 100);
        PlayerPrefs.SetInt("number", 5);
    }

    [Fact]
    public void E1_MoveEnemyWalksUpAndPaysSeven()
    {
        Purse();
        MoveEnemy e = Enemy<MoveEnemy>("soldier");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Soldier, "soldierup"));
        KillAndCheckReward(e, e.DecreaseHealth, 7);
    }

    [Fact]
    public void E2_Soldier2ParentWalksWithItsDownFlagAndPaysSeven()
    {
        Purse();
        Soldier2Parent e = Enemy<Soldier2Parent>("soldier2");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Soldier2, "soldier2down"));
        KillAndCheckReward(e, e.DecreasedHealth, 7);
    }

    [Fact]
    public void E3_SoldierParentMap2WalksUpAndPaysSeven()
    {
        Purse();
        SoldierParentMap2 e = Enemy<SoldierParentMap2>("soldiermap2");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Soldier, "soldierup"));
        KillAndCheckReward(e, e.DecreaseHealth, 7);
    }

    [Fact]
    public void E4_SoldierParentTakesItsWaypointAnimationAndPaysFive()
    {
        Purse();
        SoldierParent e = Enemy<SoldierParent>("Untagged", null, new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(2, 1, 0));
        WalkTo(e, new Vector3(1, 1, 0));
        Assert.True(Anim(e.Soldier, "soldierleft"));
        KillAndCheckReward(e, e.DecreaseHealth, 5, 5);
    }

    [Fact]
    public void E5_JeepWalksUpAndPaysItsValue()
    {
        Purse();
        JeepMoveWayPoint e = Enemy<JeepMoveWayPoint>("EnemyJeep", j => { j.Speed1 = 0.5f; j.Speed2 = 1; j.miDistance = 0.05f; j.Values = 12; });
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.JeepEnemy, "jeepup"));
        KillAndCheckReward(e, e.DecreaseHealth, 12);
    }

    [Fact]
    public void E6_TankWalksUpAndPaysTwentyFive()
    {
        Purse();
        TankControll e = Enemy<TankControll>("tank");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Tank, "tankup"));
        KillAndCheckReward(e, e.DecreasedHealth, 25);
    }

    [Fact]
    public void E7_MotoRidesWithItsDownFlagAndPaysFifteen()
    {
        Purse();
        MotoParent e = Enemy<MotoParent>("moto");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Moto, "motodown"));
        KillAndCheckReward(e, e.DecreasedHealth, 15);
    }

    [Fact]
    public void E8_DoctorWalksUpAndPaysSix()
    {
        Purse();
        DoctorEnemy e = Enemy<DoctorEnemy>("doctor");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Doctor, "up"));
        KillAndCheckReward(e, e.DecreasedHealth, 6);
    }

    [Fact]
    public void E9_HelicopterFliesUpAndPaysTen()
    {
        Purse();
        Helicopter e = Enemy<Helicopter>("helicopter");
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Helicopterr, "jeepup"));
        Assert.True(e.GetComponents<AudioSource>()[1].isPlaying);
        KillAndCheckReward(e, e.DecreaseHealth, 10);
    }

    [Fact]
    public void E10_ShipTurnsToItsMoveAnimationAtAWaypointAndPaysItsValue()
    {
        Purse();
        ShipParent e = Enemy<ShipParent>("ship", s => s.Values = 20, new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        Engine.Step();
        Assert.False(Anim(e.Ship, "move"));
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Ship, "move"));
        Assert.Equal(1, e.saveanim);
        KillAndCheckReward(e, e.DecreaseHealth, 20);
    }

    [Fact]
    public void E11_BigmanWalksRightAndStopsAtTheEnd()
    {
        BigmanParent e = Enemy<BigmanParent>("bigman", null, new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        WalkTo(e, new Vector3(1, 0, 0));
        Assert.True(Anim(e.Bigman, "soldierright"));
        WalkTo(e, new Vector3(2, 0, 0));
        Assert.True(e.ismove);
        Engine.Run(1);
        Assert.True(Vector3.Distance(e.transform.position, new Vector3(2, 0, 0)) < 0.05f);
    }

    /// <summary>
    /// E1, E3, E11 at 30 frames a second: a step (about 0.033, or 0.03 for the map-2 soldier) is
    /// wider than the 0.01 arrival radius these scripts force, and the first waypoint lies between
    /// two steps; each still arrives there and walks its second leg.
    /// </summary>
    [Fact]
    public void AtThirtyFramesASecondSoldiersAndTheBigmanStillReachTheirWaypoints()
    {
        Engine.FrameTime = 1f / 30;
        MoveEnemy soldier = Enemy<MoveEnemy>("soldier", null, new Vector3(1.05f, 0, 0), new Vector3(1.05f, 1, 0));
        BigmanParent bigman = Enemy<BigmanParent>("bigman", null, new Vector3(1.05f, -2, 0), new Vector3(1.05f, -1, 0));
        SoldierParentMap2 map2 = Enemy<SoldierParentMap2>("soldiermap2", null, new Vector3(1.065f, -4, 0), new Vector3(1.065f, -3, 0));
        bigman.transform.position = new Vector3(0, -2, 0);
        map2.transform.position = new Vector3(0, -4, 0);
        Engine.Run(1.7f);
        Assert.True(soldier.transform.position.y > 0.3f);
        Assert.True(bigman.transform.position.y > -1.7f);
        Assert.True(map2.transform.position.y > -3.7f);
    }

    /// <summary>
    /// E2, E3, E5, E7: with no target met, the map-2 soldier, soldier2, moto and jeep stop at their
    /// last waypoint and stay there.
    /// </summary>
    [Fact]
    public void SoldiersBikesAndJeepsStayAtTheirRoutesEnd()
    {
        MonoBehaviour[] enemies =
        {
            Enemy<SoldierParentMap2>("soldiermap2", null, new Vector3(1, 0, 0), new Vector3(1, 1, 0)),
            Enemy<Soldier2Parent>("soldier2", null, new Vector3(1, -2, 0), new Vector3(1, -1, 0)),
            Enemy<MotoParent>("moto", null, new Vector3(1, -4, 0), new Vector3(1, -3, 0)),
            Enemy<JeepMoveWayPoint>("EnemyJeep", j => { j.Speed1 = 0.5f; j.Speed2 = 1; }, new Vector3(1, -6, 0), new Vector3(1, -5, 0)),
        };
        for (int i = 1; i < enemies.Length; i++) enemies[i].transform.position = new Vector3(0, -2 * i, 0);
        Engine.Run(4);
        for (int frame = 0; frame < 50; frame++, Engine.Step())
            for (int i = 0; i < enemies.Length; i++)
                Assert.True(Vector3.Distance(enemies[i].transform.position, new Vector3(1, 1 - 2 * i, 0)) < 0.05f);
    }

    /// <summary>
    /// E4, H7: a second old soldier that starts while the first fights a troop leaves the shared
    /// troop list alone, so the fight goes on until the troop is removed; the first soldier then
    /// walks to its last waypoint and stays there.
    /// </summary>
    [Fact]
    public void AnOldSoldierFightsOnWhenAnotherStartsThenStaysAtItsRoutesEnd()
    {
        GameObject troopObject = Scenes.Tappable("DesantOurTroop", "desantt", new Vector3(1, 0.5f, 0));
        troopObject.GetComponent<BoxCollider2D>().isTrigger = true;
        DesantOurTroop troop = Scenes.Build<DesantOurTroop>(troopObject);
        troop.HealthBar.transform.localScale = new Vector3(0.05f, 1, 1);
        SoldierParent soldier = Enemy<SoldierParent>("soldier", null, new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(2, 1, 0));
        Engine.Run(1);
        Assert.True(troop.CurrentHealth() < 0.05f);
        Enemy<SoldierParent>("soldier", null, new Vector3(-5, -5, 0)).transform.position = new Vector3(-5, -5, 0);
        Engine.Run(2);
        Assert.True(troop == null);
        Engine.Run(6);
        for (int frame = 0; frame < 50; frame++, Engine.Step())
            Assert.True(Vector3.Distance(soldier.transform.position, new Vector3(2, 1, 0)) < 0.05f);
    }

    /// <summary>A paratrooper (or the hero) with its trigger, standing at a point.</summary>
    static T Fighter<T>(string tag, Vector3 at) where T : MonoBehaviour
    {
        GameObject g = Scenes.Make(typeof(T).Name, tag, at);
        g.AddComponent<CircleCollider2D>().isTrigger = true;
        g.GetComponent<CircleCollider2D>().radius = 0.2f;
        return Scenes.Build<T>(g, null, 2);
    }

    [Fact]
    public void NoGoldWithoutTheGoldKeyAndEachRewardPaidOnceIntoTheStoredPurse()
    {
        PlayerPrefs.SetInt("number", 5);
        MoveEnemy soldier = Enemy<MoveEnemy>("soldier");
        Engine.Step();
        soldier.DecreaseHealth(1);
        Engine.Run(1.5f);
        Assert.True(soldier == null);
        Assert.False(PlayerPrefs.HasKey("gold"));
        Assert.Equal(4, PlayerPrefs.GetInt("number"));

        TankControll tank = Enemy<TankControll>("tank");
        Helicopter heli = Enemy<Helicopter>("helicopter");
        Engine.Step();
        PlayerPrefs.SetInt("gold", 100);
        tank.DecreasedHealth(1);
        Engine.Step(10);
        heli.DecreaseHealth(1);
        Engine.Run(1.5f);
        Assert.Equal(135, PlayerPrefs.GetInt("gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("number"));
    }

    [Fact]
    public void AnIceTowerRangeSlowsAndHurtsASoldierUntilItLeaves()
    {
        Scenes.Tappable("ShotIce7Range", "shootice7", new Vector3(0.5f, 0, 0), 0.2f).GetComponent<BoxCollider2D>().isTrigger = true;
        SoldierParentMap2 e = Enemy<SoldierParentMap2>("soldiermap2");
        Engine.Step(15);
        Assert.Equal(0.7f, e.Speed);
        Assert.True(e.HealthBarParent.activeSelf);
        Assert.True(e.Fill.transform.localScale.x < 1);
        WalkTo(e, new Vector3(1, 0, 0));
        float health = e.Fill.transform.localScale.x;
        Engine.Step(5);
        Assert.Equal(0.9f, e.Speed);
        Assert.Equal(health, e.Fill.transform.localScale.x);
    }

    [Fact]
    public void TheIceBombStopsEnemiesForFiveSecondsWithTheirIceBlockShown()
    {
        Soldier2Parent soldier = Enemy<Soldier2Parent>("soldier2");
        TankControll tank = Enemy<TankControll>("tank");
        Engine.Step(5);
        Scenes.Tappable("BoomBice", "boombice", bomb.transform.position, 0.5f);
        Engine.Step();
        Vector3 ps = soldier.transform.position, pt = tank.transform.position;
        Engine.Run(4.5f);
        Assert.Equal(ps, soldier.transform.position);
        Assert.Equal(pt, tank.transform.position);
        Assert.True(soldier.Ice_Block.activeSelf && tank.Ice_Block.activeSelf);
        Engine.Run(1);
        Assert.True(soldier.transform.position.x > ps.x && tank.transform.position.x > pt.x);
        Assert.False(soldier.Ice_Block.activeSelf || tank.Ice_Block.activeSelf);
    }

    [Fact]
    public void TheDoctorHealsASoldierStoppedByAParatrooperBackToFull()
    {
        Soldier2Parent soldier = Enemy<Soldier2Parent>("soldier2", null, Vector3.zero);
        DoctorEnemy doctor = Enemy<DoctorEnemy>("doctor", null, new Vector3(0.5f, 0, 0));
        doctor.transform.position = new Vector3(0.5f, 0, 0);
        DesantParent4 desant = Fighter<DesantParent4>("Desant", new Vector3(-0.4f, 0, 0));
        Engine.Step();
        soldier.DecreasedHealth(0.5f);
        Engine.Step(10);
        Assert.True(soldier.activeMove && doctor.activeMove);
        desant.DecreasedHealth(1);
        Engine.Run(2);
        Assert.True(desant == null);
        Assert.True(soldier.Healing.activeSelf);
        Engine.Run(25);
        Assert.True(soldier.FillHealthBar.transform.localScale.x >= 1);
        Assert.False(soldier.Healing.activeSelf);
        Assert.False(doctor.activeMove);
    }

    /// <summary>
    /// E2, E7, E8: a doctor that stood by a stopped soldier2 or moto for some frames and left is
    /// listed no more, so its death far away does not cut off the healing that a second doctor gives.
    /// </summary>
    [Fact]
    public void ADoctorThatLeftASoldierAndDiesElsewhereDoesNotStopAnotherDoctorsHealing()
    {
        Soldier2Parent soldier = Enemy<Soldier2Parent>("soldier2", null, Vector3.zero);
        MotoParent moto = Enemy<MotoParent>("moto", null, new Vector3(0, -20, 0));
        moto.transform.position = new Vector3(0, -20, 0);
        DoctorEnemy[] first = new DoctorEnemy[2];
        for (int i = 0; i < 2; i++)
        {
            Fighter<DesantParent4>("Desant", new Vector3(-0.4f, -20 * i, 0));
            first[i] = Enemy<DoctorEnemy>("doctor", null, new Vector3(0.5f, -20 * i, 0));
            first[i].transform.position = new Vector3(0.5f, -20 * i, 0);
        }
        Engine.Step();
        soldier.DecreasedHealth(0.5f);
        moto.DecreasedHealth(0.5f);
        Engine.Step(10);
        for (int i = 0; i < 2; i++)
        {
            first[i].transform.position = new Vector3(5, -5 - 20 * i, 0);
            Enemy<DoctorEnemy>("doctor", null, new Vector3(0.5f, -20 * i, 0)).transform.position = new Vector3(0.5f, -20 * i, 0);
        }
        Engine.Step(10);
        Assert.True(soldier.Healing.activeSelf && moto.Healing.activeSelf);
        first[0].DecreasedHealth(1);
        first[1].DecreasedHealth(1);
        Engine.Step(3);
        Assert.True(soldier.Healing.activeSelf);
        Assert.True(moto.Healing.activeSelf);
    }

    [Fact]
    public void ATankDropsAHeroThatWalkedAwayAndNoLongerShootsIt()
    {
        TankControll tank = Enemy<TankControll>("tank");
        HeroDesantParent hero = Fighter<HeroDesantParent>("herodesant", new Vector3(0.3f, 0, 0));
        Engine.Step(10);
        Assert.True(tank.activeMove);
        Assert.True(hero.CurrentHealth() < 1);
        hero.transform.position = new Vector3(0.3f, 3, 0);
        Engine.Step(2);
        Vector3 at = tank.transform.position;
        float health = hero.CurrentHealth();
        Engine.Step(10);
        Assert.True(tank.transform.position.x > at.x);
        Fighter<DesantParent4>("Desant", tank.transform.position);
        Engine.Step(20);
        Assert.True(tank.activeMove);
        Assert.Equal(health, hero.CurrentHealth());
    }

    [Fact]
    public void AMotoDropsADeadHeroAndRidesOn()
    {
        MotoParent moto = Enemy<MotoParent>("moto");
        HeroDesantParent hero = Fighter<HeroDesantParent>("herodesant", new Vector3(0.3f, 0, 0));
        Engine.Step(10);
        Assert.True(moto.activeMove);
        Vector3 at = moto.transform.position;
        hero.DecreasedHealBarHero(1);
        Engine.Step(10);
        Assert.False(moto.activeMove);
        Assert.True(moto.transform.position.x > at.x);
    }

    /// <summary>
    /// E5, E7: a moto that beat a paratrooper or the hero, and a jeep that beat the hero, still die
    /// when shot. The heroes are made first, so the jeep sees its hero fall in FireDesantHero.
    /// </summary>
    [Fact]
    public void AMotoOrJeepThatBeatItsTargetStillDiesPaysAndIsRemoved()
    {
        Purse();
        DesantParent4 desant = Fighter<DesantParent4>("Desant", new Vector3(0.3f, 0, 0));
        HeroDesantParent hero = Fighter<HeroDesantParent>("herodesant", new Vector3(0.3f, 5, 0));
        HeroDesantParent hero2 = Fighter<HeroDesantParent>("herodesant", new Vector3(0.3f, 10, 0));
        MotoParent moto = Enemy<MotoParent>("moto"), moto2 = Enemy<MotoParent>("moto", null, new Vector3(1, 5, 0));
        JeepMoveWayPoint jeep = Enemy<JeepMoveWayPoint>("EnemyJeep", j => { j.Speed1 = 0.5f; j.Speed2 = 1; j.Values = 12; }, new Vector3(1, 10, 0));
        moto2.transform.position = new Vector3(0, 5, 0);
        jeep.transform.position = new Vector3(0, 10, 0);
        Engine.Step(10);
        Assert.True(moto.activeMove && moto2.activeMove && jeep.activeMove);
        desant.DecreasedHealth(1);
        hero.DecreasedHealBarHero(1);
        hero2.DecreasedHealBarHero(1);
        Engine.Run(2);
        moto.DecreasedHealth(1);
        moto2.DecreasedHealth(1);
        jeep.DecreaseHealth(1);
        Engine.Run(1.5f);
        Assert.True(moto == null && moto2 == null && jeep == null);
        Assert.Equal(142, PlayerPrefs.GetInt("gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("number"));
    }
}
