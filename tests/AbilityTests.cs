using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AbilityTests : EngineTest
{
    /// <summary>
    /// The three aiming areas lie along y = -2 at x = -3, 0 and 3, so a tap at one names which
    /// ability's area is meant.
    /// </summary>
    static readonly Vector3 DesantArea = new Vector3(-3, -2, 0), MineArea = new Vector3(0, -2, 0), RocketArea = new Vector3(3, -2, 0);

    public AbilityTests() { Scenes.MakeCamera(new Vector3(0, 0, -10)); }

    /// <summary>An ability button whose image is the gauge, empty at the start.</summary>
    static Button Gauge(string name)
    {
        GameObject g = Scenes.Make(name);
        // The Image goes on before the Button, and its zero fill means the ability cannot fire
        // until time has passed.
        g.AddComponent<Image>().fillAmount = 0;
        return g.AddComponent<Button>();
    }

    /// <summary>A hidden aiming area that the ability shows when armed.</summary>
    static GameObject Area(string tag, Vector3 position)
    {
        GameObject g = Scenes.Tappable(tag, tag, position, 2);
        // Kept inactive until the ability shows it, so a tap on its spot reaches nothing before
        // arming.
        g.SetActive(false);
        return g;
    }

    /// <summary>Prefabs sit under an inactive holder, so only their clones run.</summary>
    static Transform Prefabs()
    {
        GameObject g = Scenes.Make("Prefabs");
        g.SetActive(false);
        return g.transform;
    }

    static GameObject Animated(string name, Vector3 position, Transform parent = null)
    {
        GameObject g = Scenes.Make(name, "Untagged", position, parent);
        g.AddComponent<Animator>();
        return g;
    }

    /// <summary>A paratrooper wandering in a 2x2 box round its start, with a trigger range of 3.</summary>
    static DesantParent4 Paratrooper(string name, Vector3 at, Transform parent = null)
    {
        // The trigger flag is set before Build so the paratrooper's collider already counts as a
        // trigger in the first physics step.
        GameObject g = Scenes.Tappable(name, "Desant", at, 3, parent);
        g.GetComponent<BoxCollider2D>().isTrigger = true;
        return Scenes.Build<DesantParent4>(g, d =>
        {
            // Four waypoints one unit up, down, left and right of the start, made children of the
            // paratrooper.
            d.PointUp = Scenes.Make("PointUp", "Untagged", at + Vector3.up, g.transform);
            d.PointDown = Scenes.Make("PointDown", "Untagged", at + Vector3.down, g.transform);
            d.PointLeft = Scenes.Make("PointLeft", "Untagged", at + Vector3.left, g.transform);
            d.PointRight = Scenes.Make("PointRight", "Untagged", at + Vector3.right, g.transform);
        }, 2);
    }

    /// <summary>The level's ability manager: desant, landmine and rocket gauges filling at 0.5 a second.</summary>
    internal static TestManager2 Abilities()
    {
        Transform prefabs = Prefabs();
        // The plane starts inactive at x = -5, to the left of the Wall at x = 5, with Speed 5 and
        // ismove set.
        GameObject plane = Scenes.Tappable("VirtualPlane", "Untagged", new Vector3(-5, 3, 0), 0.5f);
        plane.GetComponent<BoxCollider2D>().isTrigger = true;
        Scenes.Build<VirtualPlane>(plane, p => { p.Speed = 5; p.ismove = true; });
        plane.SetActive(false);
        Scenes.Tappable("Wall", "Wall", new Vector3(5, 3, 0));
        GameObject mine = Scenes.Tappable("Landmine", "landmine", Vector3.zero, 0.1f, prefabs);
        mine.GetComponent<BoxCollider2D>().isTrigger = true;
        mine.AddComponent<Animator>();
        Scenes.Build<LandMine>(mine, null, 1);
        TestManager2 m = Scenes.Build<TestManager2>(Scenes.Make("Manager2"), t =>
        {
            t.Button_Rocket = Gauge("Button_Rocket"); t.Button_desant = Gauge("Button_desant"); t.Button_Landmine = Gauge("Button_Landmine");
            t.SpeedRocket = t.SpeedDeant = t.SpeedLandmine = 0.5f;
            t.VirtualLand = Area("VirtualLand", DesantArea);
            t.VirtualLandMine = Area("VirtualLandmine", MineArea);
            t.VirtualLandRocket = Area("VirtualRocket", RocketArea);
            t.VirtualPlane = plane;
            t.Rocket1 = Scenes.Build<TestBoom>(Animated("Rocket1", Vector3.zero, prefabs), r => { r.ismove = true; r.Speed = 5; }, 1).gameObject;
            t.Rocket2 = Scenes.Build<TestBoom2>(Animated("Rocket2", Vector3.zero, prefabs), r => { r.ismove = true; r.Speed = 5; }, 1).gameObject;
            t.Rocket3 = Scenes.Build<TestBoom3>(Animated("Rocket3", Vector3.zero, prefabs), r => { r.ismove = true; r.Speed = 5; }, 1).gameObject;
            t.Desant = Paratrooper("Desant", Vector3.zero, prefabs).gameObject;
            t.Landmine = mine;
        });
        // Set after Build, so this value replaces whatever the setup or Start left in the field.
        m.HeroOngGiaParent = null;
        // The listeners are wired here because the UI stub's Button invokes only what is added to
        // onClick by hand.
        m.Button_Rocket.onClick.AddListener(m.CickButtonRocket);
        m.Button_desant.onClick.AddListener(m.ClickButtonDesant);
        m.Button_Landmine.onClick.AddListener(m.ClickButtonLandmine);
        return m;
    }

    /// <summary>The older desant manager, its gauge filling at 0.5 a second, its landing area tagged "Virtual".</summary>
    static TestDeant Deant()
    {
        Transform prefabs = Prefabs();
        TestDeant d = Scenes.Build<TestDeant>(Scenes.Make("TestDeant"), t =>
        {
            t.btnDesant = Gauge("btnDesant");
            t.Speed = 0.5f;
            t.Desant = Paratrooper("DesantD", Vector3.zero, prefabs).gameObject;
            // Tagged "Virtual" and placed at (3, 2, 0), apart from the three areas of the newer
            // manager.
            t.VirtualLand = Area("Virtual", new Vector3(3, 2, 0));
        });
        d.btnDesant.onClick.AddListener(d.ClickButtonDesant);
        return d;
    }

    /// <summary>A player's tap on a UI button: its release reaches the scripts too.</summary>
    static void Press(Button b)
    {
        Vector3 corner = new Vector3(5, 5, 0);
        // The press lands at (5, 5, 0). One step runs with the button held down. On release,
        // onClick is invoked before the second step, so scripts see the release in the frame after
        // the click handler has run.
        Engine.MouseDown(corner); Engine.Step();
        Engine.MouseUp(corner); b.onClick.Invoke(); Engine.Step();
    }

    static void AssertNear(Vector3 expected, GameObject g)
    {
        // The tolerance is 0.01 world units, and the message names the object and its actual
        // position.
        Assert.True(Vector3.Distance(expected, g.transform.position) < 0.01f, g.name + " at " + g.transform.position);
    }

    [Fact]
    public void H3_DesantAbilityDropsAParatrooperAtTheTapAndRemovesItWhenFullAgain()
    {
        TestManager2 m = Abilities();
        TestDeant d = Deant();
        Image gauge = m.Button_desant.GetComponent<Image>();
        // After 1 second the gauge is at 0.5, checked to one decimal place. After 2.1 seconds in
        // total it is clamped at exactly 1.
        Engine.Run(1f);
        Assert.Equal(0.5f, gauge.fillAmount, 1);
        Engine.Run(1.1f);
        Assert.Equal(1f, gauge.fillAmount);

        Press(m.Button_desant);
        // Both managers are armed before any tap, so the two taps below each drop their own
        // paratrooper.
        Press(d.btnDesant);
        Engine.Run(0.2f);
        Engine.TapWorld(DesantArea);
        GameObject dropped = GameObject.Find("Desant(Clone)");
        // The newer manager drops its clone 0.2 above the tapped point, here at (-3, -1.8, 0). It
        // then empties its gauge and hides its area.
        AssertNear(DesantArea + new Vector3(0, 0.2f, 0), dropped);
        Assert.Equal(0f, gauge.fillAmount);
        Assert.False(m.VirtualLand.activeSelf);
        Engine.TapWorld(d.VirtualLand.transform.position);
        GameObject dropped2 = GameObject.Find("DesantD(Clone)");
        AssertNear(d.VirtualLand.transform.position, dropped2);

        // Unity's overloaded == makes a destroyed clone compare equal to null, which is how
        // removal is checked here.
        Engine.Run(2.2f);
        Assert.True(dropped == null && dropped2 == null);
    }

    [Fact]
    public void H4_ParatrooperWandersFightsUpToThreeEnemiesAndDies()
    {
        DesantParent4 p = Paratrooper("Desant", Vector3.zero);
        Engine.Run(3f);
        Vector3 at = p.transform.position;
        // The paratrooper must have moved from the origin yet stay within its 2 by 2 box, with
        // 0.02 allowed for overshoot.
        Assert.True(at != Vector3.zero && Mathf.Abs(at.x) <= 1.02f && Mathf.Abs(at.y) <= 1.02f);

        // Four tanks at the diagonal corners 0.5 from the paratrooper. Exactly three must be
        // active after 0.5 seconds, with the first one hurt and the second one untouched.
        TankControll[] tanks = new[] { new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, -0.5f, 0) }
            .Select(v => HeroTests.Tank(at + v, at + v, 0.2f)).ToArray();
        Engine.Run(0.5f);
        Assert.Equal(3, tanks.Count(t => t.activeMove));
        Assert.True(HeroTests.Health(tanks[0].FillHealthBar) < 1);
        Assert.Equal(1f, HeroTests.Health(tanks[1].FillHealthBar));

        Engine.Run(2f);
        // About 2 seconds later the paratrooper itself is gone, again tested through Unity's null
        // comparison.
        Assert.True(p == null);
    }

    [Fact]
    public void ParatrooperDropsADeadTargetAndFightsTheNext()
    {
        DesantParent4 p = Paratrooper("Desant", Vector3.zero);
        TankControll first = HeroTests.Tank(new Vector3(0.5f, 0, 0), new Vector3(0.5f, 0, 0), 0.2f);
        TankControll second = HeroTests.Tank(new Vector3(-0.5f, 0, 0), new Vector3(-0.5f, 0, 0), 0.2f);
        Engine.Step();
        // The damage is raised only after the first step. The tank at x = 0.5 must then be dead
        // within 0.3 seconds, and the one at x = -0.5 already hurt.
        p.damageTank = 0.1f;
        Engine.Run(0.3f);
        Assert.True(HeroTests.Health(first.FillHealthBar) <= 0);
        Assert.True(HeroTests.Health(second.FillHealthBar) < 1);
    }

    [Fact]
    public void ParatrooperWandersAgainOnceItsLastTargetIsDead()
    {
        DesantParent4 p = Paratrooper("Desant", Vector3.zero);
        TankControll tank = HeroTests.Tank(new Vector3(0.5f, 0, 0), new Vector3(0.5f, 0, 0), 0.2f);
        Engine.Step();
        p.damageTank = 0.1f;
        Engine.Run(0.5f);
        Assert.True(HeroTests.Health(tank.FillHealthBar) <= 0);
        Vector3 at = p.transform.position;
        // With its target dead, the paratrooper must be somewhere else 3 seconds later.
        Engine.Run(3f);
        Assert.NotEqual(at, p.transform.position);
    }

    [Fact]
    public void H5_RocketStrikeSavesTheTapAndSendsRocketsAndThePlane()
    {
        TestManager2 m = Abilities();
        VirtualPlane plane = m.VirtualPlane.GetComponent<VirtualPlane>();
        Engine.Run(2.1f);
        Press(m.Button_Rocket);
        Engine.Run(0.2f);
        // The tap is (3.5, -1.3, 0), off the area's centre, to show that the exact point is saved.
        // The PlayerPrefs x and y are checked to three decimals, and z must be 0.
        Vector3 tap = RocketArea + new Vector3(0.5f, 0.3f, 0);
        Engine.TapWorld(tap);
        Assert.Equal(tap.x, PlayerPrefs.GetFloat("x"), 3);
        Assert.Equal(tap.y, PlayerPrefs.GetFloat("y"), 3);
        Assert.Equal(0f, PlayerPrefs.GetFloat("z"));
        // The clones are fetched right after the tap, before they move or any are destroyed.
        GameObject[] rockets = { GameObject.Find("Rocket1(Clone)"), GameObject.Find("Rocket2(Clone)"), GameObject.Find("Rocket3(Clone)") };
        Engine.Run(1f);
        // After 1 second the plane has passed x = -4 and stopped.
        Assert.True(plane.transform.position.x > -4 && !plane.ismove);
        Engine.Run(3.5f);
        // After 3.5 more seconds the first rocket is at the tap and the other two are 0.65 to its
        // left and right. By then the plane is moving again and back at x = -5.
        AssertNear(tap, rockets[0]);
        AssertNear(tap + new Vector3(-0.65f, 0, 0), rockets[1]);
        AssertNear(tap + new Vector3(0.65f, 0, 0), rockets[2]);
        Assert.True(plane.ismove);
        Assert.Equal(-5f, plane.transform.position.x, 3);

        // The older managers: TestManaget3 fires on the release after its button's own, TestManager on a "Virtual" tap.
        Engine.RegisterScene("Rockets3", () =>
        {
            Scenes.MakeCamera(new Vector3(0, 0, -10));
            GameObject plane3 = Scenes.Make("Plane3");
            plane3.AddComponent<VirtualPlane>();
            Transform prefabs = Prefabs();
            TestManaget3 m3 = Scenes.Build<TestManaget3>(Scenes.Make("TestManaget3"), t =>
            {
                t.Button_Rocket = Gauge("Button_Rocket"); t.Speed = 0.5f; t.VirtualPlane = plane3;
                t.VirtualLand = Area("VirtualRocket", RocketArea);
                t.Rocket = Scenes.Build<TestBoom>(Animated("Rocket", Vector3.zero, prefabs), r => { r.ismove = true; r.Speed = 5; }, 1).gameObject;
            });
            m3.Button_Rocket.onClick.AddListener(m3.CickButtonRocket);
        });
        Engine.LoadScene("Rockets3");
        TestManaget3 manager3 = GameObject.Find("TestManaget3").GetComponent<TestManaget3>();
        Engine.Run(2.1f);
        Press(manager3.Button_Rocket);
        // No 0.2 second wait comes before this tap, unlike with the newer manager.
        Engine.TapWorld(RocketArea);
        GameObject rocket = GameObject.Find("Rocket(Clone)");
        Engine.Run(4f);
        AssertNear(RocketArea, rocket);

        Engine.RegisterScene("Rockets1", () =>
        {
            Scenes.MakeCamera(new Vector3(0, 0, -10));
            Scenes.Tappable("Target", "Virtual", DesantArea, 2);
            Transform prefabs = Prefabs();
            Scenes.Build<TestManager>(Scenes.Make("TestManager"), t =>
                t.Rocket = Scenes.Build<TestBoom>(Animated("Rocket", Vector3.zero, prefabs), r => { r.ismove = true; r.Speed = 5; }, 1).gameObject);
        });
        Engine.LoadScene("Rockets1");
        Engine.Step();
        Engine.TapWorld(DesantArea);
        rocket = GameObject.Find("Rocket(Clone)");
        // Right after the tap, the rocket starts straight above the target at y = 6 and reaches it
        // within 3 seconds.
        AssertNear(new Vector3(DesantArea.x, 6, 0), rocket);
        Engine.Run(3f);
        AssertNear(DesantArea, rocket);
    }

    [Fact]
    public void H6_LandmineAbilityLaysFourPooledMinesThatHurtAnEnemyAndAreRecycled()
    {
        TestManager2 m = Abilities();
        Engine.Run(2.1f);
        Press(m.Button_Landmine);
        Engine.Run(0.2f);
        Engine.TapWorld(MineArea);
        GameObject[] mines = GameObject.FindGameObjectsWithTag("landmine");
        // One tap lays four mines tagged "landmine". One sits 0.2 above the tapped point, at (0,
        // -1.8, 0).
        Assert.Equal(4, mines.Length);
        Assert.Equal(0f, m.Image_Landmine.fillAmount);
        Vector3 first = MineArea + new Vector3(0, 0.2f, 0);
        Assert.Contains(mines, g => Vector3.Distance(g.transform.position, first) < 0.01f);

        // The tank starts 0.6 to the left of the first mine and is given that mine's position as
        // its second argument.
        TankControll tank = HeroTests.Tank(first + new Vector3(-0.6f, 0, 0), first, 0.2f);
        Engine.Run(1.5f);
        // After 1.5 seconds the tank's health is 0.94, checked to three decimals.
        Assert.Equal(0.94f, HeroTests.Health(tank.FillHealthBar), 3);
        Engine.Run(1f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("landmine").Length);
        // Only three "landmine" objects are found afterwards, yet one of the original four still
        // exists while inactive. The spent mine was therefore deactivated for reuse rather than
        // destroyed.
        Assert.Contains(mines, g => g != null && !g.activeSelf);
    }

    [Fact]
    public void ArmingOneAbilityDisarmsTheOtherSoATapOnAnEnemyFiresOnlyTheLast()
    {
        TestManager2 m = Abilities();
        Vector3 enemy = new Vector3(0, 2, 0);
        Scenes.Tappable("Dron", "dron", enemy);
        Image desantGauge = m.Button_desant.GetComponent<Image>();
        Engine.Run(2.1f);

        Press(m.Button_Rocket);
        Engine.Run(0.2f);
        // Arming desant after rocket disarms the rocket, so the tap on the "dron" drops a
        // paratrooper only and leaves the rocket gauge full.
        Press(m.Button_desant);
        Engine.Run(0.2f);
        Engine.TapWorld(enemy);
        Assert.NotNull(GameObject.Find("Desant(Clone)"));
        Assert.Null(GameObject.Find("Rocket1(Clone)"));
        Assert.Equal(1f, m.Button_Rocket.GetComponent<Image>().fillAmount);

        // 2.1 seconds refills the desant gauge before the order is reversed, and this time only
        // the rocket fires.
        Engine.Run(2.1f);
        Press(m.Button_desant);
        Engine.Run(0.2f);
        Press(m.Button_Rocket);
        Engine.Run(0.2f);
        Engine.TapWorld(enemy);
        Assert.NotNull(GameObject.Find("Rocket1(Clone)"));
        Assert.Null(GameObject.Find("Desant(Clone)"));
        Assert.Equal(1f, desantGauge.fillAmount);
    }

    [Fact]
    public void TapWhileNotArmedOrWithTheGaugeNotFullDoesNothing()
    {
        TestManager2 m = Abilities();
        TestDeant d = Deant();
        Vector3 tower = new Vector3(-1, 2, 0), soldier = new Vector3(1, 2, 0);
        Scenes.Tappable("Tower", "minigun1", tower);
        Scenes.Tappable("Soldier", "soldier", soldier);
        Engine.Run(1f);
        // The presses come after 1 second, while every gauge is at 0.5, so none of them arms an
        // ability.
        Press(m.Button_desant); Press(m.Button_Landmine); Press(m.Button_Rocket); Press(d.btnDesant);
        Engine.Run(0.2f);
        Engine.TapWorld(tower); Engine.TapWorld(soldier);
        // By 2.4 seconds in total the gauges are full, but nothing was pressed since, so these
        // taps must still do nothing.
        Engine.Run(1.2f);
        Engine.TapWorld(tower); Engine.TapWorld(soldier);

        foreach (string clone in new[] { "Desant(Clone)", "DesantD(Clone)", "Landmine(Clone)", "Rocket1(Clone)" })
            Assert.Null(GameObject.Find(clone));
        // No rocket tap was accepted, so no "x" coordinate was ever saved.
        Assert.False(PlayerPrefs.HasKey("x"));
        Assert.Equal(1f, m.Image_Landmine.fillAmount);
        Assert.Equal(1f, m.Button_desant.GetComponent<Image>().fillAmount);
        Assert.Equal(1f, d.btnDesant.GetComponent<Image>().fillAmount);
    }
}
