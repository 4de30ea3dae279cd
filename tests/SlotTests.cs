/*
 * Builds the shared slot scene by reflection. Every public GameObject field of the slot manager
 * becomes a named sprite object, placed, tagged and given a collider so world taps reach it, and
 * tests read those fields back by name through F. SlotTest holds the helpers that tap, build,
 * preview and read gold. SlotTests covers the six-slot manager, and SlotPrototypeTests covers a
 * two-slot manager with pooled prefabs plus a tower object with its own build and sell menus. Gold
 * lives in PlayerPrefs, so tests set it there and step a frame for the scripts to see it.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Shared scene for the slot scripts: numbered slots with their menus, towers and placeholders.</summary>
public abstract class SlotTest : EngineTest
{
    /// <summary>
    /// The manager under test, set by Slots; F and GoldText read its fields.
    /// </summary>
    protected MonoBehaviour m;

    /// <summary>
    /// Five slots per row, three units apart, with row 1 at y 2 and row 2 at y -2.5. SlotPos(5) is
    /// (6, 2) and SlotPos(7) is (-3, -2.5).
    /// </summary>
    protected static Vector3 SlotPos(int i) { return new Vector3(-6 + 3 * ((i - 1) % 5), i <= 5 ? 2 : -2.5f, 0); }

    /// <summary>
    /// Looks up a public field by its exact name on the manager's runtime type; for a missing name
    /// GetField returns null and the GetValue call throws.
    /// </summary>
    protected GameObject F(string field) { return (GameObject)m.GetType().GetField(field).GetValue(m); }

    /// <summary>
    /// Every GameObject field gets a sprite object; per slot the tappable Active_SlotN, the build
    /// panel with its live and greyed icons, the upgrade menu with lock, sell and upgrade buttons,
    /// and the virtualN placeholder below the slot. All but the slots start hidden.
    /// </summary>
    protected T Slots<T>(int slots, string[] types) where T : MonoBehaviour
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        T script = Scenes.Build<T>(Scenes.Make(typeof(T).Name), s =>
        {
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType == typeof(GameObject))
                {
                    // Each object takes its field's name, and the SpriteRenderer is what Alpha
                    // reads.
                    GameObject g = Scenes.Make(f.Name);
                    g.AddComponent<SpriteRenderer>();
                    f.SetValue(s, g);
                }
        }, 2);
        m = script;
        // Slot markers stay visible, and every other object starts hidden.
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(GameObject) && !f.Name.StartsWith("active_slot")) F(f.Name).SetActive(false);
        for (int i = 1; i <= slots; i++)
        {
            // Slot 1's upgrade menu and its lock and sell tags carry no number, while the other
            // slots append theirs.
            string n = i == 1 ? "" : i.ToString();
            Vector3 p = SlotPos(i);
            // The marker gets tag Active_SlotN and a one-unit collider at its grid point.
            Tappable(F("active_slot" + i), "Active_Slot" + i, p, 1).SetActive(true);
            GameObject panel = F("menu_mainpanel" + i), up = F("menu_upgrade" + n);
            // Icons sit in a 3 by 2 grid under the panel: kinds 0 to 2 on the top row at y 0.6,
            // kinds 3 to 5 below at -0.6, with x at -0.4, 0 and 0.4. Each live icon and its _dis
            // twin share one tag and position, so a tap there reports the same icon whichever one
            // is shown.
            for (int t = 0; t < types.Length; t++)
                foreach (string dis in new[] { "", "_dis" })
                    Child(F("menu_" + types[t] + i + dis), "menu_" + types[t] + i, panel, new Vector3(-0.4f + 0.4f * (t % 3), t < 3 ? 0.6f : -0.6f, 0));
            // Lock and sell are new objects with those names, which is why the tests reach them
            // through transform.Find.
            Child(Scenes.Make("lock"), "menu_lock" + n, up, new Vector3(-0.5f, -0.5f, 0));
            Child(Scenes.Make("sell"), "menu_sell" + n, up, new Vector3(0.5f, -0.5f, 0));
            // Only managers that declare a menu_upgradeN_chil field get an upgrade button, at the
            // top of the menu.
            FieldInfo chil = typeof(T).GetField("menu_upgrade" + i + "_chil");
            if (chil != null) Child(F(chil.Name), "Untagged", up, new Vector3(0, 0.6f, 0));
            // The placeholder sits 0.8 below the slot, with a half-unit collider and tag virtualN.
            Tappable(F("Virtual" + i), "virtual" + i, p + new Vector3(0, -0.8f, 0), 0.5f);
        }
        return script;
    }

    protected static GameObject Tappable(GameObject g, string tag, Vector3 position, float size)
    {
        g.tag = tag;
        g.transform.position = position;
        g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return g;
    }

    static void Child(GameObject g, string tag, GameObject parent, Vector3 local)
    {
        // Passing false keeps local values, so the position set next is relative to the parent.
        g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = local;
        g.tag = tag;
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        // The child is made active, but stays unseen while its parent menu is hidden.
        g.SetActive(true);
    }

    /// <summary>Taps an object where it stands, then lets menus finish their tweens.</summary>
    protected void Tap(string field) { Tap(F(field)); }
    protected static void Tap(GameObject g)
    {
        // Tapping by position means the hit goes to whatever collider lies there, not necessarily
        // to g itself.
        Engine.TapWorld(g.transform.position);
        Engine.Run(0.4f);
    }

    /// <summary>Opens the slot's build menu and taps the type's icon twice.</summary>
    protected void Build(int slot, string type)
    {
        Tap("active_slot" + slot);
        Tap("menu_" + type + slot);
        Tap("menu_" + type + slot);
    }

    /// <summary>With slot 1's firegun previewed, a tap on each object cancels it as an empty tap.</summary>
    protected void TapsCountAsEmpty(params GameObject[] towers)
    {
        foreach (GameObject tower in towers)
        {
            // Each round reopens slot 1 and previews a firegun, then taps the tower without
            // waiting. The preview must vanish at once and Emptytouch show, and 0.6 s then lets
            // Emptytouch close before the next round.
            Tap("active_slot1");
            Tap("menu_firegun1");
            Assert.True(F("firegun1").activeSelf);
            Engine.TapWorld(tower.transform.position);
            Assert.False(F("firegun1").activeSelf);
            Assert.True(F("Emptytouch").activeSelf);
            Engine.Run(0.6f);
        }
    }
    /// <summary>With a minigun built on slot 1 and one previewed on slot 3, opening slot 2 clears only the preview.</summary>
    protected void OpeningAnotherSlotKeepsTheBuiltMinigun()
    {
        Build(1, "minigun");
        Tap("active_slot3");
        Tap("menu_minigun3");
        Tap("active_slot2");
        Assert.False(F("minigun3").activeSelf);
        Assert.True(F("minigun1").activeSelf);
    }
    /// <summary>
    /// Gold is read straight from PlayerPrefs, where the tests also set it.
    /// </summary>
    protected static int Gold { get { return PlayerPrefs.GetInt("gold"); } }
    /// <summary>
    /// Reads the txtGold field as a UI Text, to compare the shown gold with the stored gold.
    /// </summary>
    protected string GoldText { get { return ((UnityEngine.UI.Text)m.GetType().GetField("txtGold").GetValue(m)).text; } }
    protected static float Alpha(GameObject g) { return g.GetComponent<SpriteRenderer>().color.a; }
    protected static float Scale(GameObject g) { return g.transform.localScale.x; }
}

public class SlotTests : SlotTest
{
    static readonly string[] Types = { "minigun", "firegun", "icegun" };

    void Scene()
    {
        Slots<ManagerActiveSlot>(6, Types);
        // Slot 1's minigun icons are retagged minigun in place of the menu_minigun1 tag that Slots
        // gave them.
        F("menu_minigun1").tag = F("menu_minigun1_dis").tag = "minigun";
        Engine.Step();
    }

    [Fact]
    public void S1_StartSetsGoldGreysIconsAndATapOpensThatSlotsMenu()
    {
        PlayerPrefs.SetInt("gold", 50);
        Scene();
        // The 50 saved gold is replaced by a start of 375.
        Assert.Equal(375, Gold);
        Assert.Equal("375", GoldText);

        Tap("active_slot1");
        Tap("active_slot3");
        GameObject panel = F("menu_mainpanel3");
        Assert.False(F("menu_mainpanel1").activeSelf);
        Assert.True(panel.activeSelf);
        Assert.Equal(1.6f, Scale(panel));
        // The opened panel is placed over its slot, so its x equals SlotPos(3).x.
        Assert.Equal(SlotPos(3).x, panel.transform.position.x);

        // 110 gold is below the firegun's 120 but covers the minigun's 100 and the ice's 90.
        PlayerPrefs.SetInt("gold", 110);
        Engine.Step();
        Assert.True(F("menu_firegun3_dis").activeSelf);
        Assert.False(F("menu_firegun3").activeSelf);
        Assert.True(F("menu_minigun3").activeSelf);
        Assert.True(F("menu_icegun6").activeSelf);
    }

    [Fact]
    public void S2_TwoTapsPreviewThenBuyAndAnEmptyTapCancels()
    {
        Scene();
        Tap("active_slot1");
        Tap("menu_minigun1");
        Assert.True(F("minigun1").activeSelf);
        // The first tap only previews: the tower shows at 0.75 alpha with its circle and OK icon,
        // and no gold is taken.
        Assert.Equal(0.75f, Alpha(F("minigun1")));
        Assert.True(F("circle1").activeSelf);
        Assert.True(F("icon_ok").activeSelf);
        Assert.Equal(375, Gold);

        Tap("menu_minigun1");
        Assert.Equal(1f, Alpha(F("minigun1")));
        Assert.True(F("Virtual1").activeSelf);
        Assert.False(F("active_slot1").activeSelf);
        Assert.Equal(275, Gold);
        Assert.Equal("275", GoldText);
        // The manager's second AudioSource is expected to play on a purchase.
        Assert.True(m.GetComponents<AudioSource>()[1].isPlaying);

        Build(2, "firegun");
        Build(3, "icegun");
        // 375 - 100 - 120 - 90 = 65 after the three builds.
        Assert.Equal(65, Gold);
        Assert.True(F("firegun2").activeSelf && F("shootice3").activeSelf);

        Tap("active_slot4");
        Tap("menu_minigun4");
        // The tap at (0, 4.5) hits nothing and cancels slot 4's preview without charging.
        Engine.TapWorld(new Vector3(0, 4.5f, 0));
        Assert.False(F("minigun4").activeSelf);
        Assert.True(F("Emptytouch").activeSelf);
        Engine.Run(0.6f);
        Assert.False(F("Emptytouch").activeSelf);
        Assert.Equal(65, Gold);
    }

    [Fact]
    public void S3_VirtualOpensTheUpgradeMenuLockClosesItSellRefunds()
    {
        Scene();
        Build(2, "minigun");
        Tap("Virtual2");
        GameObject menu = F("menu_upgrade2");
        Assert.True(menu.activeSelf);
        Assert.Equal(1.4f, Scale(menu));

        Tap(menu.transform.Find("lock").gameObject);
        Assert.Equal(0f, Scale(menu));

        Tap("Virtual2");
        Tap(menu.transform.Find("sell").gameObject);
        Assert.True(F("active_slot2").activeSelf);
        Assert.False(F("minigun2").activeSelf);
        Assert.False(F("Virtual2").activeSelf);
        // Minigun refund: 375 - 100 + 85 = 360.
        Assert.Equal(375 - 100 + 85, Gold);
    }

    [Fact]
    public void SwitchingTypeRestartsThePreviewAndTheExactPriceBuys()
    {
        Scene();
        Tap("active_slot5");
        Tap("menu_minigun5");
        Tap("menu_firegun5");
        Assert.False(F("minigun5").activeSelf);
        Assert.Equal(0.75f, Alpha(F("firegun5")));
        Assert.Equal(375, Gold);

        // Exactly 100 gold buys the minigun and leaves 0, after which slot 6's icons grey out.
        PlayerPrefs.SetInt("gold", 100);
        Tap("menu_minigun5");
        Tap("menu_minigun5");
        Assert.Equal(0, Gold);
        Assert.True(F("menu_minigun6_dis").activeSelf);
        Assert.True(F("menu_icegun6_dis").activeSelf);
    }

    [Fact]
    public void ClearingAPreviewLeavesABuiltTowerOfThatTypeStanding()
    {
        Scene();
        OpeningAnotherSlotKeepsTheBuiltMinigun();

        Tap("active_slot4");
        Tap("menu_minigun4");
        Engine.TapWorld(new Vector3(0, 4.5f, 0));
        Assert.False(F("minigun4").activeSelf);
        Assert.True(F("minigun1").activeSelf);
    }

    [Fact]
    public void SellRefundsThePriceLess15OfTheTypeStandingOnTheSlot()
    {
        Scene();
        // Each refund is the price less 15.
        int[] prices = { 100, 120, 90 }, refunds = { 85, 105, 75 };
        for (int t = 0; t < 3; t++)
        {
            int before = Gold;
            Build(4, Types[t]);
            Tap("Virtual4");
            Tap(F("menu_upgrade4").transform.Find("sell").gameObject);
            Assert.Equal(before - prices[t] + refunds[t], Gold);
            Assert.True(F("active_slot4").activeSelf);
        }

        PlayerPrefs.SetInt("gold", 1000);
        for (int s = 1; s <= 6; s++)
        {
            // other wraps round, so s = 6 gives 1; every slot is then sold once as the firegun
            // slot and once as a minigun slot.
            int other = s % 6 + 1, gold;
            Build(s, "firegun");
            Build(other, "minigun");
            foreach (int sold in new[] { s, other })
            {
                gold = Gold;
                Tap("Virtual" + sold);
                Tap(F("menu_upgrade" + (sold == 1 ? "" : sold.ToString())).transform.Find("sell").gameObject);
                Assert.Equal(gold + (sold == s ? 105 : 85), Gold);
            }
        }
    }

    [Fact]
    public void LocksAndIceTowersCloseTheirOwnSlotsUpgradeMenu()
    {
        Scene();
        Build(3, "minigun");
        Tap("Virtual3");
        Tap(F("menu_upgrade3").transform.Find("lock").gameObject);
        Assert.Equal(0f, Scale(F("menu_upgrade3")));

        // Slot 6's ice tower shrinks its menu in 0.35 s, ahead of the 0.5 s close of every menu
        // that the same tap starts as an empty tap.
        Build(6, "icegun");
        // Tappable gives the built ice tower tag ShotIce6 and a collider, so a tap can hit it.
        Tappable(F("shootice6"), "ShotIce6", F("shootice6").transform.position, 0.5f);
        Tap("Virtual6");
        Engine.TapWorld(F("shootice6").transform.position);
        Engine.Step(8);
        Assert.InRange(Scale(F("menu_upgrade6")), 0.5f, 0.7f);
    }

    [Fact]
    public void TapsOnBuiltIceTowersAndMinigun9CountAsEmptyTaps()
    {
        Scene();
        Build(2, "icegun");
        Tappable(F("shootice2"), "ShotIce2", F("shootice2").transform.position, 0.5f);
        // An object tagged minigun9, placed at the point the other tests use for an empty tap.
        GameObject minigun9 = Scenes.Tappable("minigun9", "minigun9", new Vector3(0, 4.5f, 0));
        TapsCountAsEmpty(F("shootice2"), minigun9);
    }
}

public class SlotPrototypeTests : EngineTest
{
    /// <summary>
    /// Both managers are rebuilt by Scene in each test.
    /// </summary>
    TestManagerActiveSlot slots;
    ManagerObject towers;

    /// <summary>
    /// Left: TestManagerActiveSlot's two slots, one menu with minigun and tesla icons, and the
    /// pooled tower prefabs. Right: ManagerObject's tower, its build menu, placeholder and sell menu.
    /// </summary>
    void Scene()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        slots = Scenes.Build<TestManagerActiveSlot>(Scenes.Make("TestManagerActiveSlot"), s =>
        {
            s.active_slot1 = Scenes.Tappable("slot1", "Active_Slot1", new Vector3(-6, 0, 0));
            s.active_slot2 = Scenes.Tappable("slot2", "Active_Slot2", new Vector3(-2, 0, 0));
            s.menu_mainpanel1 = Scenes.Make("menu_mainpanel1");
            // Both icons are children of the one panel, tagged menu_minigun1 and menu_testlagun1.
            s.menu_minigun = Scenes.Tappable("menu_minigun", "menu_minigun1", new Vector3(-0.4f, 0.8f, 0), 0.3f, s.menu_mainpanel1.transform);
            s.menu_teslagun = Scenes.Tappable("menu_teslagun", "menu_testlagun1", new Vector3(0.4f, 0.8f, 0), 0.3f, s.menu_mainpanel1.transform);
            s.menu_mainpanel1.SetActive(false);
            s.Minigun = Prefab("Minigun");
            s.Testlagun = Prefab("Testlagun");
            s.Virtual = Prefab("Virtual");
        });
        // The minigun prefab's pool is made before any tap. Each prefab starts inactive with a
        // circle collider whose enabled state tells a preview from a built tower.
        slots.Minigun.CreatePool();
        towers = Scenes.Build<ManagerObject>(Scenes.Make("ManagerObject"), o =>
        {
            o.Tower = Scenes.Tappable("Tower", "tower", new Vector3(4, 2, 0));
            // Tower1 waits hidden at (7, 4); building moves it onto Tower's spot and hides Tower.
            o.Tower1 = Scenes.Tappable("Tower1", "Tower1", new Vector3(7, 4, 0));
            o.UiAndScreen = Scenes.Make("UiAndScreen");
            Scenes.Tappable("UiAndScreen_21", "Untagged", new Vector3(0, 1, 0), 0.5f, o.UiAndScreen.transform);
            o.Menu_Upgrade = Scenes.Make("Menu_Upgrade");
            Scenes.Tappable("sell", "sell", new Vector3(0, 1, 0), 0.5f, o.Menu_Upgrade.transform);
            Scenes.Tappable("Virtual", "Virtual", new Vector3(4, -2, 0), 0.5f);
        });
        // Tower1 and both menus start hidden, and one step runs the managers' first frame.
        foreach (GameObject g in new[] { towers.Tower1, towers.UiAndScreen, towers.Menu_Upgrade }) g.SetActive(false);
        Engine.Step();
    }

    static GameObject Prefab(string name)
    {
        GameObject g = Scenes.Make(name);
        g.AddComponent<CircleCollider2D>();
        g.SetActive(false);
        return g;
    }

    static void Tap(GameObject g)
    {
        Engine.TapWorld(g.transform.position);
        // 0.3 s per tap lets the menus open or close.
        Engine.Run(0.3f);
    }

    [Fact]
    public void S5_PrototypeSlotsPreviewAndConfirmAPooledTowerAndManagerObjectBuildsAndSells()
    {
        Scene();
        Tap(slots.active_slot1);
        Assert.Equal(1.6f, slots.menu_mainpanel1.transform.localScale.x);
        Assert.Equal(-6f, slots.menu_mainpanel1.transform.position.x);
        Tap(slots.menu_minigun);
        GameObject tower = GameObject.Find("Minigun(Clone)");
        // The preview sits on slot 1 with its collider off. Confirming turns the collider on and
        // tags it minigun1, and the placeholder clone gets tag virtual1.
        Assert.False(tower.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(-6f, tower.transform.position.x);
        Assert.True(slots.iconOK.activeSelf);
        Assert.Equal(1.4f, slots.Circle.transform.localScale.x);

        Tap(slots.menu_minigun);
        Assert.True(tower.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("minigun1", tower.tag);
        Assert.Equal("virtual1", GameObject.Find("Virtual(Clone)").tag);
        Assert.False(slots.active_slot1.activeSelf);
        Assert.False(slots.menu_mainpanel1.activeSelf);
        Assert.False(slots.Circle.activeSelf);

        Tap(towers.Tower);
        Assert.Equal(towers.Tower.transform.position, towers.UiAndScreen.transform.position);
        GameObject build = towers.UiAndScreen.transform.Find("UiAndScreen_21").gameObject;
        Tap(build);
        Assert.True(towers.Icon_Ok.activeSelf);
        Tap(build);
        // The second tap on the build icon swaps Tower for Tower1 at Tower's position and hides
        // the build menu.
        Assert.True(towers.Tower1.activeSelf);
        Assert.Equal(towers.Tower.transform.position, towers.Tower1.transform.position);
        Assert.False(towers.Tower.activeSelf);
        Assert.False(towers.UiAndScreen.activeSelf);

        Tap(GameObject.Find("Virtual"));
        GameObject sell = towers.Menu_Upgrade.transform.Find("sell").gameObject;
        // Selling also takes two taps; it brings Tower back and hides Tower1 and the sell menu.
        Tap(sell);
        Tap(sell);
        Assert.True(towers.Tower.activeSelf);
        Assert.False(towers.Tower1.activeSelf);
        Assert.False(towers.Menu_Upgrade.activeSelf);
    }

    [Fact]
    public void OpeningTheOtherSlotRecyclesThePreviewIntoThePoolForTheNextOne()
    {
        Scene();
        Tap(slots.active_slot1);
        Tap(slots.menu_minigun);
        GameObject preview = GameObject.Find("Minigun(Clone)");
        // While slot 1 shows a preview its marker's collider is off, and opening slot 2 turns it
        // back on.
        Assert.False(slots.active_slot1.GetComponent<BoxCollider2D>().enabled);

        Tap(slots.active_slot2);
        // The preview is deactivated, not destroyed, and the next preview reuses the same object
        // on slot 2 at x -2.
        Assert.False(preview.activeSelf);
        Assert.True(preview != null);
        Assert.True(slots.active_slot1.GetComponent<BoxCollider2D>().enabled);
        Assert.False(slots.iconOK.activeSelf);

        Tap(slots.menu_minigun);
        Assert.True(preview.activeSelf);
        Assert.Equal(-2f, preview.transform.position.x);
    }

    [Fact]
    public void AnEmptyTapResetsManagerObjectsTwoClickCount()
    {
        Scene();
        Tap(towers.Tower);
        GameObject build = towers.UiAndScreen.transform.Find("UiAndScreen_21").gameObject;
        Tap(build);
        // An empty tap at (4, -4.5) closes the build menu and clears the OK icon. The next single
        // build tap then only previews again and leaves Tower1 hidden.
        Engine.TapWorld(new Vector3(4, -4.5f, 0));
        Assert.False(towers.UiAndScreen.activeSelf);
        Assert.False(towers.Icon_Ok.activeSelf);

        Tap(towers.Tower);
        Tap(build);
        Assert.False(towers.Tower1.activeSelf);
        Assert.True(towers.Icon_Ok.activeSelf);
    }
}
