/*
 * These tests drive the level's wave managers, the item box and shop, and the prototype level UI
 * through a stepped engine clock. They check the results in GameObject activity, text fields and
 * PlayerPrefs keys. Builder helpers create each manager with Scenes.Build, hide its wave objects
 * and empty its fill images, so each scenario starts from the same state. Engine.Run advances
 * simulated seconds and Engine.Step a single frame, so the order of runs and clicks decides which
 * timers have elapsed. PlayerPrefs persists across builds within a test, so gold earned from one
 * manager carries into the next.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>The level's wave timers and skull buttons, its item box and shop, and the prototype level UI.</summary>
public class WaveTests : EngineTest
{
    /// <summary>
    /// Hides all eight wave objects in the order given; the builders ignore the returned array.
    /// </summary>
    static GameObject[] Waves(GameObject w1, GameObject w2, GameObject w3, GameObject w4, GameObject w5, GameObject w6, GameObject w7, GameObject w8)
    {
        GameObject[] waves = { w1, w2, w3, w4, w5, w6, w7, w8 };
        foreach (GameObject g in waves) g.SetActive(false);
        return waves;
    }

    // The level's ManagerWave with two audio sources (index 1 is the wave sound), waves and markers hidden.
    static ManagerWave BuildWave(float speed)
    {
        ManagerWave w = Scenes.Build<ManagerWave>(Scenes.Make("ManagerWave"), m => m.Speed = speed, 2);
        Waves(w.Wave1, w.Wave2, w.Wave3, w.Wave4, w.Wave5, w.Wave6, w.Wave7, w.Wave8);
        w.Up2.SetActive(false);
        w.Up3.SetActive(false);
        // The timer starts empty, because the early-call bonus is read from this fill.
        w.CirclePb1.fillAmount = 0;
        return w;
    }

    static ManagerUI2 BuildUI2(float speed)
    {
        ManagerUI2 u = Scenes.Build<ManagerUI2>(Scenes.Make("ManagerUI2"), m => m.Speed = speed, 1);
        Waves(u.Wave1, u.Wave2, u.Wave3, u.Wave4, u.Wave5, u.Wave6, u.Wave7, u.Wave8);
        u.CirclePb.fillAmount = 0;
        // Wires the skull so tests press it through onClick.Invoke, the same path a UI click
        // takes.
        u.BrownSkull.onClick.AddListener(u.ActiveWave);
        return u;
    }

    // The item panel with its three audio sources, the shop panel it finds by name, and a camera.
    static ManagerUI4 BuildItems()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        Scenes.Make("PanelShop");
        ManagerUI4 ui = Scenes.Build<ManagerUI4>(Scenes.Make("ManagerUI4"), null, 3);
        foreach (GameObject g in new[] { ui.ImageBoxBg.gameObject, ui.Button_Boxopen.gameObject, ui.Button_Itemshop.gameObject,
            ui.ImageShopParent, ui.ImageCointParent, ui.VirtualLandBoomBice })
            g.SetActive(false);
        // One frame lets the new components start before assertions, so the item counts already
        // show the PlayerPrefs values.
        Engine.Step();
        return ui;
    }

    [Fact]
    public void F10_TheTimerStartsTheNextWaveAndTheSkullCallsOneEarlyForGold()
    {
        ManagerWave w = BuildWave(0.5f);
        Engine.Run(2.1f);
        Assert.True(w.Wave1.activeSelf);
        Assert.False(w.Wave2.activeSelf);
        Assert.Equal("1/8", w.txtWave.text);
        Assert.Equal(1, PlayerPrefs.GetInt("wave"));
        Assert.False(w.Browkull1.activeSelf);
        // The skull is expected to stay hidden until roughly 27 s have passed at speed 0.5.
        Engine.Run(25);
        Assert.True(w.Browkull1.activeSelf);
        Engine.Run(1);
        w.ClickButtonBrowkull1();
        Assert.True(w.Wave2.activeSelf);
        Assert.Equal("2/8", w.txtWave.text);
        Assert.Equal(2, PlayerPrefs.GetInt("wave"));
        // The 9 gold paid here matches the 0.5-fill band in CheckBands.
        Assert.Equal(9, PlayerPrefs.GetInt("gold"));
        Assert.False(w.Browkull1.activeSelf);
        Object.Destroy(w.gameObject);

        ManagerUI2 u = BuildUI2(0.5f);
        Engine.Run(2.1f);
        Assert.True(u.Wave1.activeSelf);
        Assert.Equal("1/8", u.txtWave.text);
        Assert.Equal(1, PlayerPrefs.GetInt("wave"));
        Assert.False(u.BrownSkull.gameObject.activeSelf || u.CirclePb.gameObject.activeSelf || u.Up.gameObject.activeSelf);
        Engine.Run(18);
        Assert.True(u.BrownSkull.gameObject.activeSelf && u.CirclePb.gameObject.activeSelf && u.Up.gameObject.activeSelf);
        Engine.Run(1.4f);
        u.BrownSkull.onClick.Invoke();
        Assert.True(u.Wave2.activeSelf);
        Assert.Equal("2/8", u.txtWave.text);
        // Gold is 15 because the 9 from ManagerWave is still in PlayerPrefs and this early call
        // adds 6.
        Assert.Equal(15, PlayerPrefs.GetInt("gold"));
        Assert.Equal("15", u.txtGold.text);
        Assert.False(u.BrownSkull.gameObject.activeSelf);
    }

    [Fact]
    public void TheEarlyCallBonusFallsInFiveBandsOfTheTimersFill()
    {
        PlayerPrefs.SetInt("gold", 100);
        // With speed 0, the fill that CheckBands sets by hand is the one each press is scored on.
        ManagerWave w = BuildWave(0);
        CheckBands(w.CirclePb1, w.ClickButtonBrowkull1, w.txtFuel, 25.1f);
        Object.Destroy(w.gameObject);
        ManagerUI2 u = BuildUI2(0);
        CheckBands(u.CirclePb, u.BrownSkull.onClick.Invoke, u.txtFuel, 18.1f);
        // Each manager pays 2+6+9+12+16 = 45 over the five bands, so two managers turn the
        // starting 100 into 190.
        Assert.Equal(100 + 2 * 45, PlayerPrefs.GetInt("gold"));
    }

    static void CheckBands(Image circle, UnityAction press, Text fuel, float coolDown)
    {
        // Each fill sits in the middle of one 0.2-wide band, and the emptier the circle, the
        // larger the bonus: 0.9 pays 2 and 0.1 pays 16.
        float[] fills = { 0.9f, 0.7f, 0.5f, 0.3f, 0.1f };
        int[] bonus = { 2, 6, 9, 12, 16 };
        Engine.Step();
        for (int i = 0; i < fills.Length; i++)
        {
            int before = PlayerPrefs.GetInt("gold");
            circle.fillAmount = fills[i];
            press();
            Assert.Equal(before + bonus[i], PlayerPrefs.GetInt("gold"));
            Assert.Equal(bonus[i].ToString(), fuel.text);
            // Waits the caller's cooldown so the skull can be pressed again for the next band.
            Engine.Run(coolDown);
        }
    }

    [Fact]
    public void TheMarkersShowAfterWaves4And5AndEverythingHidesAfterWave8()
    {
        ManagerWave w = BuildWave(0.5f);
        // Slot k holds the marker states after k+1 periods of 27.1 s, that is, after wave k+1 has
        // started.
        bool[] up2 = new bool[8], up3 = new bool[8];
        for (int k = 0; k < 8; k++)
        {
            Engine.Run(27.1f);
            up2[k] = w.Up2.activeSelf;
            up3[k] = w.Up3.activeSelf;
        }
        // Up2 is expected from wave 4 through wave 7 and Up3 from wave 5 through wave 7; both are
        // hidden at wave 8.
        Assert.Equal(new[] { false, false, false, true, true, true, true, false }, up2);
        Assert.Equal(new[] { false, false, false, false, true, true, true, false }, up3);
        Assert.True(w.Wave8.activeSelf);
        // Thirty more seconds past wave 8 neither advances the count nor brings the skull back.
        Engine.Run(30);
        Assert.Equal("8/8", w.txtWave.text);
        Assert.Equal(8, PlayerPrefs.GetInt("wave"));
        Assert.False(w.Browkull1.activeSelf);
    }

    [Fact]
    public void F11_TheItemBoxAndShopOpenAndCloseAndBuyingSpendsCoins()
    {
        // 700 coins cover one of each item exactly: 700 − 100 dynamite − 200 ice bomb − 400 laser
        // = 0.
        PlayerPrefs.SetInt("coin", 700);
        PlayerPrefs.SetInt("dynamite", 3);
        ManagerUI4 ui = BuildItems();
        Assert.Equal(new[] { "3", "0" }, new[] { ui.Text_Dynamite.text, ui.Text_IceBoom.text });
        GameObject panel = GameObject.Find("PanelShop");
        // GameObject.Find returns only active objects, so a null result means the shop panel
        // starts inactive.
        Assert.Null(panel);

        ui.ClickButtonBoxClose();
        Assert.True(ui.ImageBoxBg.gameObject.activeSelf && ui.Button_Boxopen.gameObject.activeSelf && ui.Button_Itemshop.gameObject.activeSelf);
        ui.ClickButtonBoxOpen();
        Assert.False(ui.ImageBoxBg.gameObject.activeSelf || ui.Button_Boxopen.gameObject.activeSelf || ui.Button_Itemshop.gameObject.activeSelf);

        ui.ClickButtonItemShop();
        panel = GameObject.Find("PanelShop");
        Assert.True(panel != null && ui.ImageShopParent.activeSelf && ui.ImageCointParent.activeSelf);
        Assert.Equal("700", ui.txtCoin.text);
        ui.ClickButtonBuyDynamite();
        Assert.Equal(600, PlayerPrefs.GetInt("coin"));
        ui.ClickButtonBuyIceBoom();
        Assert.Equal(400, PlayerPrefs.GetInt("coin"));
        ui.ClickButtonBuyLaser();
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal("0", ui.txtCoin.text);
        // A frame passes before the counts are read, and dynamite is expected to go from 3 to 4.
        Engine.Step();
        Assert.Equal(new[] { "4", "1", "1" }, new[] { ui.Text_Dynamite.text, ui.Text_IceBoom.text, ui.txtLaser.text });
        Assert.Equal(1, PlayerPrefs.GetInt("laser"));

        ui.ClickButton_X();
        Assert.False(panel.activeSelf || ui.ImageShopParent.activeSelf || ui.ImageCointParent.activeSelf);
    }

    [Fact]
    public void APurchaseShortOfCoinsIsRefusedWithHettienUntilTheShopCloses()
    {
        // 399 is one coin short of the 400 laser, so the laser purchase is refused.
        PlayerPrefs.SetInt("coin", 399);
        ManagerUI4 ui = BuildItems();
        Animator coins = ui.ImageCointParent.GetComponent<Animator>();
        ui.ClickButtonItemShop();
        ui.ClickButtonBuyLaser();
        Assert.True(coins.GetBool("hettien"));
        Assert.False(PlayerPrefs.HasKey("laser"));
        // The first ice bomb succeeds (399 → 199), and the second is refused because 199 is less
        // than 200.
        ui.ClickButtonBuyIceBoom();
        ui.ClickButtonBuyIceBoom();
        Assert.Equal(199, PlayerPrefs.GetInt("coin"));
        Engine.Step();
        Assert.Equal("0", ui.txtLaser.text);
        Assert.Equal("1", ui.Text_IceBoom.text);

        // Closing the shop clears the hettien flag and sets normal on the coin animator.
        ui.ClickButton_X();
        Assert.False(coins.GetBool("hettien"));
        Assert.True(coins.GetBool("normal"));
    }

    [Fact]
    public void AfterAnIceBombIsFiredTheIceButtonArmsAgain()
    {
        PlayerPrefs.SetInt("iceboom", 2);
        ManagerUI4 ui = BuildItems();
        Scenes.Tappable("enemy", "soldier", new Vector3(2, -1, 0));
        // Each pass fires one of the two stored ice bombs, so the count ends at 0.
        for (int i = 0; i < 2; i++)
        {
            ui.ClickButtonIceBoom();
            Engine.Run(0.1f);
            Assert.True(ui.VirtualLandBoomBice.activeSelf);
            Engine.TapWorld(new Vector3(2, -1, 0));
            // The bomb is expected to spawn above the tapped point, at the tap's x and a y of 6.
            Assert.Equal(new Vector2(2, 6), (Vector2)GameObject.Find("BoomBice(Clone)").transform.position);
            // About a second after the tap, the targeting marker is hidden again.
            Engine.Run(1.1f);
            Assert.False(ui.VirtualLandBoomBice.activeSelf);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("iceboom"));
        Assert.Equal("0", ui.Text_IceBoom.text);
    }

    [Fact]
    public void F14_PrototypeCirclesFillTheWaveControlsComeBackAndTheBombDrops()
    {
        Scenes.MakeCamera(new Vector3(0, 0, -10));
        // The tappable land spans the area around (0, −2), which is where the bomb can be placed.
        Scenes.Tappable("land", "VirtualLand", new Vector3(0, -2, 0), 4);
        ManagerUI ui = Scenes.Build<ManagerUI>(Scenes.Make("ManagerUI"), m => m.Speed = 2);
        ui.Circle.fillAmount = 0;
        ui.Boom.SetActive(false);
        ui.Virtual.SetActive(false);
        CircleProgressBar bar = Scenes.Build<CircleProgressBar>(Scenes.Make("CircleProgressBar"));
        bar.CircleImage.fillAmount = 0;
        Engine.Run(0.2f);
        // At speed 2, 0.2 s should fill the circle to about 0.4; the separate bar fills far more
        // slowly, about 0.02 in the same time.
        Assert.InRange(ui.Circle.fillAmount, 0.35f, 0.45f);
        Assert.InRange(bar.CircleImage.fillAmount, 0.015f, 0.025f);

        // ActiveEnemy hides the wave controls and empties the circle; the assertions below expect
        // them back after 5 s with a fill of exactly 0.2.
        ui.ActiveEnemy();
        Assert.False(ui.Wave_Direction.activeSelf || ui.BrownSkull.gameObject.activeSelf);
        Assert.Equal(0, ui.Circle.fillAmount);
        Engine.Run(4.9f);
        Assert.False(ui.Wave_Direction.activeSelf);
        Engine.Run(0.1f);
        Assert.True(ui.Wave_Direction.activeSelf && ui.BrownSkull.gameObject.activeSelf);
        Assert.Equal(0.2f, ui.Circle.fillAmount);

        // A tap away from the land leaves the bomb hidden.
        Engine.TapWorld(new Vector3(1, 3, 0));
        Assert.False(ui.Boom.activeSelf);
        Engine.Tap((Vector2)Camera.main.WorldToScreenPoint(new Vector3(1, -2, 0))); // a mouse position has z 0
        Assert.True(ui.Boom.activeSelf && ui.Virtual.activeSelf);
        Assert.Equal(new Vector3(1, -2, 0), ui.Virtual.transform.position);
        // The bomb starts high above the target; after 7.5 s it rests on the first tapped point,
        // and the later tap at (3, 3) does not move it.
        Assert.True(ui.Boom.transform.position.y > 5);
        Engine.Run(0.5f);
        Engine.TapWorld(new Vector3(3, 3, 0));
        Engine.Run(7);
        Assert.Equal(new Vector2(1, -2), (Vector2)ui.Boom.transform.position);
    }
}
