/*
 * Exercises the hero, the tanks and soldiers it fights, the old paratrooper, the walkers, the
 * spawners and the wall. Each test builds its scene from Scenes helpers, advances time with
 * Engine.Run or Engine.Step, and then checks positions, animator flags, health-bar scales and
 * saved prefs. Hero, Tank and Soldier2 give each unit its own VirtualBoomBice object and a
 * waypoint while it is built. Health reads a bar's fill as its x scale, so damage is compared
 * through that one number. In several tests the order in which objects are created matters,
 * because it decides which component updates first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : EngineTest
{
    /// <summary>
    /// A field, so each test can reach the hero it built; xUnit makes a new class instance for
    /// every test, so the field never carries over between tests.
    /// </summary>
    HeroDesantParent hero;

    /// <summary>
    /// Runs after the base constructor has emptied the world, so every test starts with exactly one
    /// camera at z = -10, in front of the plane the units stand on.
    /// </summary>
    public HeroTests() { Scenes.MakeCamera(new Vector3(0, 0, -10)); }

    /// <summary>The hero at (0, 0) with its range circle, sharing its panels with the health-bar manager.</summary>
    HeroDesantParent Hero(GameObject panel, GameObject land, GameObject bar, GameObject headStone, Button enable)
    {
        GameObject g = Scenes.Make("HeroDesant", "herodesant");
        // The trigger circle is the hero's range: with radius 1.5 around (0, 0), enemies placed at
        // x = 1 in the tests below start inside it.
        CircleCollider2D range = g.AddComponent<CircleCollider2D>();
        range.isTrigger = true;
        range.radius = 1.5f;
        return Scenes.Build<HeroDesantParent>(g, h =>
        {
            h.Hero_Other = panel; h.VirtualLandHero = land; h.HealthBarHero = bar;
            h.HeadStone = headStone; h.Button_Hero_Enable = enable;
        }, 2);
    }

    HeroDesantParent Hero()
    {
        GameObject panel = Scenes.Make("Hero_Other"), land = Scenes.Make("VirtualLandHero");
        // The panel and the virtual land start hidden because H1 checks that a tap on the hero is
        // what shows them.
        panel.SetActive(false);
        land.SetActive(false);
        return Hero(panel, land, Scenes.Make("HealthBarHero"), Scenes.Make("HeadStone"), Scenes.Make("Button_Hero_Enable").AddComponent<Button>());
    }

    /// <summary>An enemy tank standing at its waypoint (or walking to it), frozen by nothing.</summary>
    internal static TankControll Tank(Vector3 position, Vector3 goal, float size = 0.5f)
    {
        // Each tank gets its own VirtualBoomBice object to be frozen by, and nothing here ever
        // sets it off.
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        return Scenes.Build<TankControll>(Scenes.Tappable("Tank", "tank", position, size), t =>
        {
            // The single waypoint decides movement: when goal equals position the tank stands
            // still, otherwise it walks there. HeroFightsTheFirstEnemyInItsListThenTheNext uses
            // this to keep one tank moving.
            t.wayPoints = new[] { Scenes.Make("TankGoal", "Untagged", goal).transform };
            t.virtualBoomBice = ice;
        }, 2);
    }

    /// <summary>
    /// 1 is a full bar and 0 or less an emptied one; every assertion below compares these values.
    /// </summary>
    internal static float Health(GameObject fill) { return fill.transform.localScale.x; }

    /// <summary>An enemy soldier2 standing on its only waypoint, frozen by nothing.</summary>
    static Soldier2Parent Soldier2(Vector3 position)
    {
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        Soldier2Parent s = Scenes.Build<Soldier2Parent>(Scenes.Tappable("Soldier2", "soldier2", position, 0.2f), x =>
        {
            // The waypoint is the soldier's own position, so the soldier stays where it was put.
            x.wayPoints = new[] { Scenes.Make("Soldier2Goal", "Untagged", position).transform };
            x.virtualBoombice = ice;
        }, 2);
        s.Fire_Block.SetActive(false);
        return s;
    }

    [Fact]
    public void H1_TapSelectsTheHeroAndATapOnASpotWalksItThere()
    {
        hero = Hero();
        Vector3 spot = new Vector3(3, 1, 0);
        // The tapped spot (3, 1) is about 3.16 units from the hero, and the tappable tower gives
        // the tap something to land on.
        Scenes.Tappable("Tower", "minigun1", spot);
        // One step lets every component start before the first tap.
        Engine.Step();

        // A tap on the hero at the origin selects it, which shows its panel and the virtual land.
        Engine.TapWorld(Vector3.zero);
        Assert.True(hero.Hero_Other.activeSelf);
        Assert.True(hero.VirtualLandHero.activeSelf);

        Engine.TapWorld(spot);
        Animator anim = hero.hero_desant.GetComponent<Animator>();
        // Half a second into the walk the hero is facing right and moving; by 2 seconds in total
        // it has arrived.
        Engine.Run(0.5f);
        Assert.True(anim.GetBool("heroright"));
        Engine.Run(1.5f);
        Assert.True(Vector3.Distance(spot, hero.transform.position) < 0.01f);
        // On arrival the walking flag is off and the right-facing idle flag is on.
        Assert.True(anim.GetBool("heronormalright"));
        Assert.False(anim.GetBool("heroright"));
    }

    [Fact]
    public void H2_HeroFallsLeavesAHeadstoneAndComesBackAfterTheRefill()
    {
        GameObject panel = Scenes.Make("Hero_Other"), land = Scenes.Make("VirtualLandHero");
        GameObject bar = Scenes.Make("HealthBarHero"), headStone = Scenes.Make("HeadStone");
        Button enable = Scenes.Make("Button_Hero_Enable").AddComponent<Button>();
        // The headstone starts hidden so the test can see it appear.
        headStone.SetActive(false);
        hero = Hero(panel, land, bar, headStone, enable);
        TestManager2 abilities = AbilityTests.Abilities();
        HeroHealthBar health = Scenes.Build<HeroHealthBar>(Scenes.Make("HeroHealthBar"), h =>
        {
            h.Hero_Other = panel; h.VirtualLandHero = land; h.HealthBarHero = bar; h.HeadStone = headStone;
            h.Button_Hero_Enable = enable; h.HeroDesantParent = hero.gameObject; h.Manager2 = abilities.gameObject;
        });
        // Both buttons are wired here, because the end of the test clicks them.
        health.Button_Hero.onClick.AddListener(health.ClickButtonHero);
        enable.onClick.AddListener(health.ClickImageHeroEndale);
        // The tank stands at x = 1, inside the hero's 1.5 range.
        TankControll tank = Tank(new Vector3(1, 0, 0), new Vector3(1, 30, 0));
        Engine.Step();
        // With damageHero at 0.05 the hero is down within the 0.6 seconds checked next.
        tank.damageHero = 0.05f;

        // At 0.6 s the dead animation plays but the headstone is still hidden.
        Engine.Run(0.6f);
        Assert.True(hero.hero_desant.GetComponent<Animator>().GetBool("herodead"));
        Assert.False(headStone.activeSelf);
        // By 1.4 s the hero is deactivated and the headstone stands exactly where the hero was.
        Engine.Run(0.8f);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(headStone.activeSelf);
        Assert.Equal(hero.transform.position, headStone.transform.position);

        // 36 more seconds take the clock past the refill. The hero is back and the headstone
        // hidden again, but isDead stays set and SpeedLandmine reads 0.03.
        Engine.Run(36f);
        Assert.True(hero.gameObject.activeSelf);
        Assert.False(headStone.activeSelf);
        Assert.True(hero.isDead);
        Assert.Equal(0.03f, abilities.SpeedLandmine);

        // The hero button shows the enable button, panel and land together; the enable button then
        // hides all three.
        health.Button_Hero.onClick.Invoke();
        Assert.True(enable.gameObject.activeSelf && panel.activeSelf && land.activeSelf);
        enable.onClick.Invoke();
        Assert.False(enable.gameObject.activeSelf || panel.activeSelf || land.activeSelf);
    }

    [Fact]
    public void HeroFightsTheFirstEnemyInItsListThenTheNext()
    {
        hero = Hero();
        hero.damageTank = 0.01f;
        // The tank called late starts at about 1.96 units from the hero, outside the 1.5 range,
        // and walks in to x = 1 (about 1.12 away). The tank called first stands in range from the
        // start.
        TankControll late = Tank(new Vector3(1.9f, -0.5f, 0), new Vector3(1, -0.5f, 0), 0.2f);
        TankControll first = Tank(new Vector3(1, 0.5f, 0), new Vector3(1, 0.5f, 0), 0.2f);
        // After 1.2 s late is still walking and untouched, while first has taken damage.
        Engine.Run(1.2f);
        Assert.True(late.activeMove);
        Assert.True(Health(first.FillHealthBar) < 1);
        Assert.Equal(1f, Health(late.FillHealthBar));

        // By 2.7 s first is emptied and the hero has moved on to late.
        Engine.Run(1.5f);
        Assert.True(Health(first.FillHealthBar) <= 0);
        Assert.True(Health(late.FillHealthBar) < 1);
    }

    [Fact]
    public void HeroShootsOnWhenASoldierLeavesAndStopsOnceTheTankDies()
    {
        hero = Hero();
        hero.damageTank = 0.01f;
        TankControll tank = Tank(new Vector3(1, 0.5f, 0), new Vector3(1, 0.5f, 0), 0.2f);
        // The soldier at (1, -0.5) is also in range, so the hero has two targets.
        Soldier2Parent soldier = Soldier2(new Vector3(1, -0.5f, 0));
        Engine.Run(0.2f);
        float tankHealth = Health(tank.FillHealthBar);
        Assert.True(tankHealth < 1);
        // Moving the soldier 10 units down takes it out of range, and the tank keeps losing
        // health, so the soldier leaving does not stop the hero's fire.
        soldier.transform.position = new Vector3(1, -10, 0);
        Engine.Run(0.2f);
        Assert.True(Health(tank.FillHealthBar) < tankHealth);

        // Two more seconds empty the tank, and two steps later the hero is back to its idle flag.
        Engine.Run(2f);
        Assert.True(Health(tank.FillHealthBar) <= 0);
        Engine.Step(2);
        Assert.True(hero.hero_desant.GetComponent<Animator>().GetBool("heronormal"));
    }

    /// <summary>The soldiers come before the hero, so the hero's trigger step is the last to touch their flags.</summary>
    [Fact]
    public void SoldiersTheHeroKillsInItsRangeDieAndPay()
    {
        // The two kills together must raise the gold from 100 to 114.
        PlayerPrefs.SetInt("gold", 100);
        Soldier2Parent soldier = Soldier2(new Vector3(1, 0, 0));
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        // soldierMap2 stands at (-1, 0), on the other side of the hero but also inside its range.
        Vector3 at = new Vector3(-1, 0, 0);
        SoldierParentMap2 soldierMap2 = Scenes.Build<SoldierParentMap2>(Scenes.Tappable("SoldierMap2", "soldiermap2", at, 0.2f), s =>
        {
            s.wayPoints = new[] { Scenes.Make("SoldierMap2Goal", "Untagged", at).transform };
            s.virtualBoomBice = ice;
        }, 2);
        soldierMap2.Fire_Block.SetActive(false);
        hero = Hero();
        hero.damageSoldier = 0.05f;
        Engine.Run(3f);
        // Unity's overloaded == makes destroyed objects compare equal to null, so both soldiers
        // have been removed.
        Assert.True(soldier == null && soldierMap2 == null);
        Assert.Equal(114, PlayerPrefs.GetInt("gold"));
    }

    /// <summary>The soldier comes before the hero, so it updates first and lets go of the hero in its trigger step.</summary>
    [Fact]
    public void HeroEmptiedByASoldierFallsAndLeavesAHeadstone()
    {
        Soldier2Parent soldier = Soldier2(new Vector3(1, 0, 0));
        hero = Hero();
        hero.HeadStone.SetActive(false);
        // The bar starts at 0.01 of full, so five decrements of the soldier's 0.002 damage reach
        // zero well within the 2 seconds run.
        hero.HealthBarHero.transform.localScale = new Vector3(0.01f, 1, 1);
        soldier.damageHero = 0.002f;
        Engine.Run(2f);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(hero.HeadStone.activeSelf);
    }

    [Fact]
    public void H7_OldParatrooperAndSoldierFightUntilOneIsRemoved()
    {
        GameObject ice = Scenes.Make("VirtualBoomBice");
        ice.AddComponent<VirtualBoomBice>();
        GameObject troopObject = Scenes.Tappable("DesantOurTroop", "desantt", Vector3.zero);
        // The trooper's box is made a trigger so that contacts with it are reported as trigger
        // events.
        troopObject.GetComponent<BoxCollider2D>().isTrigger = true;
        DesantOurTroop troop = Scenes.Build<DesantOurTroop>(troopObject);
        SoldierParent soldier = Scenes.Build<SoldierParent>(Scenes.Tappable("Soldier", "soldier", new Vector3(-1.5f, 0, 0), 0.2f), s =>
        {
            s.wayPoints = new[] { Scenes.Make("Goal").transform };
            s.virtualBoomBice = ice;
        });

        // After 3 s both sides have lost health and the soldier's bar is showing.
        Engine.Run(3f);
        Assert.True(soldier.HealthBarParent.activeSelf);
        Assert.True(Health(soldier.FillHealBar) < 1);
        Assert.True(troop.CurrentHealth() < 1);

        // By 7 s the soldier is destroyed, while the trooper is still alive and its animator has
        // switched to desantnothing.
        Engine.Run(4f);
        Assert.True(soldier == null);
        Assert.True(troop.CurrentHealth() > 0);
        Assert.True(troop.Desant.GetComponent<Animator>().GetBool("desantnothing"));
    }

    [Fact]
    public void H8_WalkersFollowTheirRoutesSpawnersMakeUnitsAndTheWallCounts()
    {
        Button create = Scenes.Make("btnCreateEnemy").AddComponent<Button>();
        create.gameObject.AddComponent<Image>();
        // The templates are parented under an inactive object, so they stay inactive in the
        // hierarchy and only their clones act.
        GameObject prefabs = Scenes.Make("Prefabs");
        prefabs.SetActive(false);
        // The wall point and the wall share x = 3, so walkers following that point end at the
        // wall.
        Transform wallPoint = Scenes.Make("WallPoint", "Untagged", new Vector3(3, 0, 0)).transform;
        GameObject character = Scenes.Tappable("Character", "enemy", Vector3.zero, 0.2f, prefabs.transform);
        character.AddComponent<Animator>();
        Scenes.Build<Move>(character, m => { m.waypoints = new[] { wallPoint }; m.moveSpeed = 5; });
        RandomOurTroops spawner = Scenes.Build<RandomOurTroops>(Scenes.Make("RandomOurTroops"), r => { r.Character = character; r.btnCreateEnemy = create; });
        GameObject wallObject = Scenes.Make("Wall", "Wall", new Vector3(3, 0, 0));
        BoxCollider2D wallBox = wallObject.AddComponent<BoxCollider2D>();
        // The tall trigger box (1 by 8) catches the walkers that arrive at x = 3.
        wallBox.size = new Vector2(1, 8);
        wallBox.isTrigger = true;
        Wall wall = Scenes.Build<Wall>(wallObject, w => { w.RandomOutTroop = spawner.gameObject; w.btnCreateEnemy = create; });
        create.onClick.AddListener(spawner.CreateEnemy);

        GameObject troop = Scenes.Make("OurTroop", "Untagged", Vector3.zero, prefabs.transform);
        Transform[] route = { Scenes.Make("A", "Untagged", new Vector3(-2, -3.5f, 0)).transform, Scenes.Make("B", "Untagged", new Vector3(-8, -3.5f, 0)).transform };
        Scenes.Build<OurTroopsManager>(troop, t => { t.wayPoints = route; t.Speed = 2; });
        Scenes.Build<CreateOurTroops>(Scenes.Make("CreateOurTroops"), c =>
        {
            c.OurTroop = troop;
            // Three spawn points for the troop clones, 0.5 apart around y = -3.5.
            c.Point = new[] { Scenes.Make("P0", "Untagged", new Vector3(-4, -3, 0)), Scenes.Make("P1", "Untagged", new Vector3(-4, -3.5f, 0)), Scenes.Make("P2", "Untagged", new Vector3(-4, -4, 0)) };
        });
        CoMove shuttle = Scenes.Build<CoMove>(Scenes.Tappable("CoMove", "Untagged", new Vector3(0, 3, 0), 0.2f));
        MovementScript walker = Scenes.Build<MovementScript>(Scenes.Make("MovementScript", "Untagged", new Vector3(0, -2, 0)));
        walker.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // The health slider starts full at 1, the base for the 0.89 check below.
        walker.healthBarSlider.value = 1;
        GameObject soldier = Scenes.Make("Soldier", "Untagged", new Vector3(0, 5, 0));
        soldier.AddComponent<Animator>();
        Transform[] path = { Scenes.Make("W0", "Untagged", new Vector3(0.25f, 5, 0)).transform, Scenes.Make("W1", "Untagged", new Vector3(0.25f, 6, 0)).transform };
        Scenes.Build<Move>(soldier, m => { m.waypoints = path; m.moveSpeed = 5; });

        // Clicking create hides the button. spawner.ran is read afterwards, and it later sets both
        // how long to wait and the wall count expected.
        create.onClick.Invoke();
        Assert.False(create.gameObject.activeSelf);
        int ran = spawner.ran;
        // Holding right for 1 s moves the walker from x = 0 to about 1, checked to one decimal
        // place.
        Engine.KeyDown(KeyCode.RightArrow);
        Engine.Run(1f);
        Engine.KeyUp(KeyCode.RightArrow);
        Assert.Equal(1f, walker.transform.position.x, 1);
        // A Fire box on the walker's spot costs health: after ten steps the slider is 0.11 below
        // full, at 0.89.
        Scenes.Make("Fire", "Untagged", walker.transform.position).AddComponent<BoxCollider>();
        Engine.Step(10);
        Assert.Equal(0.89f, walker.healthBarSlider.value, 3);
        // A Rock box on the same spot blocks the walk, so one step with right held leaves x
        // unchanged and the game-over text is shown.
        Scenes.Make("Rock", "Untagged", walker.transform.position).AddComponent<BoxCollider>();
        float x = walker.transform.position.x;
        Engine.KeyDown(KeyCode.RightArrow);
        Engine.Step();
        Engine.KeyUp(KeyCode.RightArrow);
        Assert.Equal(x, walker.transform.position.x);
        Assert.True(walker.gameOverText.enabled);
        // At speed 5 the soldier's 1.25-unit path (0.25 across, then 1 up) is long finished, and
        // it stands on W1.
        Assert.Equal(path[1].position, soldier.transform.position);

        // Three more seconds let a troop clone appear and head for B, the second point of its
        // route.
        Engine.Run(3f);
        OurTroopsManager made = GameObject.Find("OurTroop(Clone)").GetComponent<OurTroopsManager>();
        Assert.Same(route[1], made.currwayPoints);
        // The shuttle goes past x = 10 and is back below x = 2 a second later.
        Engine.Run(2.5f);
        Assert.True(shuttle.transform.position.x > 10);
        Engine.Run(1f);
        Assert.True(shuttle.transform.position.x < 2);

        // The Run calls so far total 7.5 s, so this waits until about 2 * ran + 1 s after the
        // click, and at least 0.1 s. For example, ran = 5 waits 3.5 s.
        Engine.Run(System.Math.Max(0.1f, 2 * ran - 6.5f));
        // By then no character clone is left, the wall's text shows ran, its counter reads 1/5 and
        // the create button is back.
        Assert.Null(GameObject.Find("Character(Clone)"));
        Assert.Equal(ran.ToString(), wall.txt_Health.text);
        Assert.Equal("1/5", wall.NumberTrouser.text);
        Assert.True(create.gameObject.activeSelf);
    }

    [Fact]
    public void OurTroopWalksOnOnceTheEnemyItFightsIsDead()
    {
        GameObject troopObject = Scenes.Tappable("OurTroop", "OurTroops", Vector3.zero, 0.5f);
        troopObject.GetComponent<BoxCollider2D>().isTrigger = true;
        Transform goal = Scenes.Make("Goal", "Untagged", new Vector3(3, 0, 0)).transform;
        OurTroopsManager troop = Scenes.Build<OurTroopsManager>(troopObject, t => { t.wayPoints = new[] { goal }; t.Speed = 2; });
        // The enemy stands at x = 1, in the troop's way to the goal at x = 3, and its speed of 0
        // keeps it there.
        ManagerEnemy enemy = Scenes.Build<ManagerEnemy>(Scenes.Tappable("Enemy", "enemy", new Vector3(1, 0, 0), 0.5f), e => e.waypoints = new[] { goal });
        enemy.Speed = 0;
        Engine.Run(0.5f);
        // The troop has stopped to fight.
        Assert.False(troop.ismove);
        float x = troop.transform.position.x;
        // Emptying the enemy's bar to a scale of 0 marks the enemy dead for the troop.
        enemy.HealthBar.transform.localScale = new Vector3(0, 1, 1);
        Engine.Run(0.5f);
        // With Speed 2, the troop covers more than 0.5 units in the next 0.5 s and is playing its
        // run animation.
        Assert.True(troop.transform.position.x > x + 0.5f);
        Assert.True(troop.OurTroop.GetComponent<Animator>().GetBool("isRun"));
    }

    [Fact]
    public void H9_DecoysAlwaysShowTheDeadAnimation()
    {
        Animator soldier = Scenes.Make("SoldierVirtual").AddComponent<Animator>();
        Animator desant = Scenes.Make("DesantVirtual").AddComponent<Animator>();
        Scenes.Build<SoldierVirtual>(soldier.gameObject);
        Scenes.Build<DesantVirtual>(desant.gameObject);
        // Other flags are set first, so the test can show that one step clears them and leaves
        // only the dead flag.
        soldier.SetBool("soldierleft", true);
        desant.SetBool("desantfireleft", true);
        Engine.Step();
        Assert.True(soldier.GetBool("soldierdead") && !soldier.GetBool("soldierleft"));
        Assert.True(desant.GetBool("desantdead") && !desant.GetBool("desantfireleft"));
    }
}
