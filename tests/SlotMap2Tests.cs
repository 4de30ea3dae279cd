/*
 * Runs the ten-slot map 2 manager through the shared slot scene: starting gold, greyed icons,
 * building, two-tap upgrades, selling, closing menus, and which tower taps count as empty taps.
 * Types holds the menu names of the six tower kinds and Towers the names of their level-1 objects,
 * which differ for the ice and tesla kinds. Tower turns a kind, slot and level into the field that
 * holds that tower. Each test calls Scene first, so the manager has passed its first frame.
 */
using UnityEngine;
using Xunit;

public class SlotMap2Tests : SlotTest
{
    static readonly string[] Types = { "minigun", "firegun", "icegun", "rocketgun", "lasergun", "testlagun" };
    static readonly string[] Towers = { "minigun", "firegun", "shootice", "rocketgun", "lasergun", "Testlagun" };

    void Scene()
    {
        Slots<ManagerActiveSlotMap2>(10, Types);
        Engine.Step();
    }

    GameObject Tower(int t, int slot, int level)
    {
        // Level 1 uses Towers and higher levels use the menu name with an lv suffix. Tower(2, 3,
        // 1) gives shootice3, Tower(2, 3, 2) gives icegun3lv2, and Tower(5, 7, 1) gives
        // Testlagun7.
        return F(level == 1 ? Towers[t] + slot : (t == 2 ? "icegun" : Types[t]) + slot + "lv" + level);
    }

    /// <summary>Opens the slot's upgrade menu and taps its upgrade button twice.</summary>
    void Upgrade(int slot)
    {
        Tap("Virtual" + slot);
        Tap("menu_upgrade" + slot + "_chil");
        Tap("menu_upgrade" + slot + "_chil");
    }

    void Sell(int slot)
    {
        Tap("Virtual" + slot);
        // Slot 1's upgrade menu field has no number, so sell is found under menu_upgrade for slot
        // 1 and under menu_upgradeN for the others.
        Tap(F("menu_upgrade" + (slot == 1 ? "" : slot.ToString())).transform.Find("sell").gameObject);
    }

    [Fact]
    public void OpeningAnotherSlotClearsThePreviewButLeavesABuiltTowerStanding()
    {
        Scene();
        OpeningAnotherSlotKeepsTheBuiltMinigun();
    }

    [Fact]
    public void S4_Map2SlotsStartByMarkerBuildUpgradeSellAndClose()
    {
        // With one gold saved and a SetGoldMap7 object present, the start sets 900; the next test
        // expects 600 without saved gold.
        PlayerPrefs.SetInt("gold", 1);
        Scenes.Make("SetGoldMap7");
        Scene();
        Assert.Equal(900, Gold);

        Build(3, "minigun");
        Assert.Equal(1f, Alpha(F("minigun3")));
        Assert.True(F("Virtual3").activeSelf);
        Assert.False(F("active_slot3").activeSelf);
        Assert.Equal(800, Gold);
        Assert.Equal("800", GoldText);

        Upgrade(3);
        Assert.True(F("minigun3lv2").activeSelf);
        Assert.False(F("minigun3").activeSelf);
        Assert.Equal(650, Gold);
        Upgrade(3);
        Assert.True(F("minigun3lv3").activeSelf);
        // The third level costs 60 more than the second: 650 - (150 + 60) = 440.
        Assert.Equal(440, Gold);

        Tap("Virtual3");
        Assert.Equal(1.4f, Scale(F("menu_upgrade3")));
        Tap(F("menu_upgrade3").transform.Find("lock").gameObject);
        Assert.Equal(0f, Scale(F("menu_upgrade3")));

        Sell(3);
        // Selling a level-3 minigun refunds 185, the level-1 refund of 85 plus two steps of 50.
        Assert.Equal(440 + 185, Gold);
        Assert.True(F("active_slot3").activeSelf);
        Assert.False(F("minigun3lv3").activeSelf);

        Tap("active_slot4");
        Assert.Equal(1.6f, Scale(F("menu_mainpanel4")));
        // A tap at (0, 4.5) hits nothing, so it shows Emptytouch; half a second later the open
        // panel has shrunk to zero.
        Engine.TapWorld(new Vector3(0, 4.5f, 0));
        Assert.True(F("Emptytouch").activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(0f, Scale(F("menu_mainpanel4")));
    }

    [Fact]
    public void WithoutSavedGoldTheStartIs600AndIconsGreyOutBelowTheirPrice()
    {
        Scenes.Make("SetGoldMap7");
        Scene();
        Assert.Equal(600, Gold);
        // Each icon must be greyed one gold below its threshold and live at the threshold itself.
        // Gold is changed through PlayerPrefs, and one step lets the script see it.
        int[] greyBelow = { 100, 120, 90, 80, 150, 110 };
        for (int t = 0; t < 6; t++)
        {
            PlayerPrefs.SetInt("gold", greyBelow[t] - 1);
            Engine.Step();
            Assert.True(F("menu_" + Types[t] + "7_dis").activeSelf);
            Assert.False(F("menu_" + Types[t] + "7").activeSelf);
            PlayerPrefs.SetInt("gold", greyBelow[t]);
            Engine.Step();
            Assert.True(F("menu_" + Types[t] + "7").activeSelf);
        }
    }

    [Fact]
    public void EachTypeChargesItsBuildAndLevelPricesAndRefundsByLevel()
    {
        Scene();
        int[] build = { 100, 120, 90, 80, 135, 110 }, lv2 = { 150, 170, 140, 130, 200, 160 };
        // Worked for the minigun: the build leaves 900 and the upgrade 750. Level 3 from a reset
        // 1000 leaves 1000 - 150 - 60 = 790, and selling returns 85 + 2 * 50 for 975. Laser and
        // tesla get 10 more on a level-3 sale.
        int[] refund = { 85, 105, 75, 65, 135, 95 }, step = { 50, 50, 50, 50, 40, 40 };
        for (int t = 0; t < 6; t++)
        {
            // Slots 2 to 7 give each kind its own slot.
            int slot = t + 2;
            PlayerPrefs.SetInt("gold", 1000);
            Build(slot, Types[t]);
            Assert.True(Tower(t, slot, 1).activeSelf);
            Assert.Equal(1000 - build[t], Gold);
            Upgrade(slot);
            Assert.True(Tower(t, slot, 2).activeSelf);
            Assert.Equal(1000 - build[t] - lv2[t], Gold);
            PlayerPrefs.SetInt("gold", 1000);
            Sell(slot);
            Assert.Equal(1000 + refund[t] + step[t], Gold);

            Build(slot, Types[t]);
            Upgrade(slot);
            PlayerPrefs.SetInt("gold", 1000);
            Upgrade(slot);
            Assert.True(Tower(t, slot, 3).activeSelf);
            Assert.Equal(1000 - lv2[t] - 60, Gold);
            Sell(slot);
            Assert.Equal(1000 - lv2[t] - 60 + refund[t] + 2 * step[t] + (t >= 4 ? 10 : 0), Gold);
            Assert.False(Tower(t, slot, 3).activeSelf);
        }
    }

    [Fact]
    public void Slot10PreviewsResetAndLockOnItsOwnObjects()
    {
        Scene();
        PlayerPrefs.SetInt("gold", 1000);
        Build(1, "lasergun");
        Tap("active_slot10");
        Tap("menu_lasergun10");
        Tap("menu_minigun10");
        // Switching slot 10's preview to the minigun hides its laser preview but leaves slot 1's
        // built laser standing.
        Assert.False(F("lasergun10").activeSelf);
        Assert.True(F("minigun10").activeSelf);
        Assert.True(F("lasergun1").activeSelf);

        Tap("menu_testlagun10");
        Tap("active_slot10");
        Assert.True(F("Testlagun10").activeSelf);
        Assert.True(F("icon_ok10").activeSelf);

        Tap("menu_testlagun10");
        Tap("menu_testlagun10");
        Tap("Virtual10");
        Tap(F("menu_upgrade10").transform.Find("lock").gameObject);
        Assert.Equal(0f, Scale(F("menu_upgrade10")));
    }

    [Fact]
    public void TapsOnIce2Minigun9AndLaser10TowersCountAsEmptyTaps()
    {
        Scene();
        PlayerPrefs.SetInt("gold", 2000);
        GameObject[] towers = { F("icegun2lv2"), F("minigun9lv2"), F("lasergun10lv2") };
        // Slots gives these objects no colliders, so the level-2 towers get small ones here for
        // taps to hit.
        foreach (GameObject tower in towers) tower.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
        Build(2, "icegun");
        Upgrade(2);
        Build(9, "minigun");
        Upgrade(9);
        Build(10, "lasergun");
        Upgrade(10);
        Assert.Equal("lasergun10", towers[2].tag);
        TapsCountAsEmpty(towers);

        // Slot 10's laser shrinks its upgrade menu in 0.35 s, ahead of the 0.5 s close of every
        // menu that the same tap starts as an empty tap.
        Tap("Virtual10");
        Engine.TapWorld(towers[2].transform.position);
        Engine.Step(8);
        Assert.InRange(Scale(F("menu_upgrade10")), 0.5f, 0.7f);
    }
}
