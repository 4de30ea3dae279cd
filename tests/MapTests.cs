/*
 * Tests the world-map scene driven by MapCamera. LoadMap loads the scene built by Scenes.MapScene
 * and steps once so that its Start has run. Tests then press buttons by name, tap stages in world
 * space or drag with the mouse. They check the camera position, the coins and items saved in
 * PlayerPrefs, which panels are shown and the animator flags. Shown reads MapCamera's public
 * fields by reflection, so its name lists follow the order in which GetFields returns them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : EngineTest
{
    /// <summary>Loads the example's map scene and runs its Start.</summary>
    internal static MapCamera LoadMap()
    {
        // Registered again on every call, because tests that reload the map come back through
        // here.
        Engine.RegisterScene("MapScene", () => Scenes.MapScene());
        Engine.LoadScene("MapScene");
        Engine.Step();
        return Camera.main.GetComponent<MapCamera>();
    }

    /// <summary>Clicks a shown button of the scene.</summary>
    static void Press(string name)
    {
        // GameObject.Find only sees active objects, so the button has to be shown at the time it
        // is pressed.
        GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>The names of the shown objects among MapCamera's fields whose names start with the prefix.</summary>
    static string[] Shown(MapCamera m, string prefix)
    {
        // GetFields() with no arguments returns public fields. Every field that matches the prefix
        // must hold a GameObject, or the cast throws.
        GameObject[] all = Array.ConvertAll(Array.FindAll(typeof(MapCamera).GetFields(), f => f.Name.StartsWith(prefix)),
            f => (GameObject)f.GetValue(m));
        return Array.ConvertAll(Array.FindAll(all, g => g.activeSelf), g => g.name);
    }

    /// <summary>A held drag across the top of the screen (above the stages), 60 pixels a frame, then release.</summary>
    static void Drag(float fromX, float toX)
    {
        // The cursor moves in 60-pixel steps for as long as at least 60 remain, then is released
        // at toX. For example, 900 to 540 makes six moves (840, 780, 720, 660, 600, 540); 1240 to
        // 40 makes twenty.
        float step = toX > fromX ? 60 : -60;
        Engine.MouseDown(new Vector3(fromX, 600, 0));
        for (float x = fromX; Math.Abs(toX - x) >= 60; x += step)
        {
            Engine.MouseMove(new Vector3(x + step, 600, 0));
            Engine.Step();
        }
        Engine.MouseUp(new Vector3(toX, 600, 0));
        Engine.Step();
    }

    static Animator Anim(GameObject g) { return g.GetComponent<Animator>(); }

    [Fact]
    public void F2_DragScrollsTheMapSidewaysWithinItsBounds()
    {
        MapCamera map = LoadMap();
        // A 360-pixel drag to the left moves the camera right, to somewhere between 0.5 and 3.6.
        Drag(900, 540);
        float x = map.transform.position.x;
        Assert.True(x > 0.5f && x < 3.6f);

        // A 1200-pixel drag pins the camera at the right bound of 3.6.
        Drag(1240, 40);
        Assert.Equal(new Vector3(3.6f, 0, -10), map.transform.position);

        // Two drags to the right take the camera from the right bound to the left bound of -3.6.
        Drag(40, 1240);
        Drag(40, 1240);
        Assert.Equal(new Vector3(-3.6f, 0, -10), map.transform.position);
    }

    [Fact]
    public void F3_StageTapShowsItsPanelAndThePanelButtonsLoadTheirMaps()
    {
        // Maps 1 to 6 are saved as won, so all seven stages can be tapped.
        for (int n = 1; n < 7; n++) PlayerPrefs.SetInt("map" + n, n);
        MapCamera map = LoadMap();
        // A tap on this enemy-tagged object is what closes an open stage panel in the loop.
        GameObject enemy = Scenes.Tappable("Close", "enemy", new Vector3(0, 3, 0));
        for (int i = 0; i < 7; i++)
        {
            Engine.TapWorld(Scenes.Stages(map)[i].transform.position);
            Assert.True(GameObject.Find("panel") != null);
            Assert.True(Scenes.Panels(map)[i].gameObject.activeSelf);
            Engine.TapWorld(enemy.transform.position);
            Assert.True(GameObject.Find("panel") == null);
            Assert.All(Scenes.Panels(map), p => Assert.False(p.gameObject.activeSelf));
        }
        // Tapping stage 1 again and waiting 0.4 s leaves its level panel on isNormal.
        Engine.TapWorld(map.vtflat1.transform.position);
        Engine.Run(0.4f);
        Assert.True(Anim(map.ImageParentLevel1.gameObject).GetBool("isNormal"));

        string[] scenes = { "Map1V2", "Map2", "Map3", "Map4", "Map5", "Map6", "Map7", "MainScene" };
        for (int i = 0; i < scenes.Length; i++)
        {
            map = LoadMap();
            // Index 7 has no stage; it presses ButtonBack and expects MainScene instead.
            if (i < 7) Engine.TapWorld(Scenes.Stages(map)[i].transform.position);
            Press(i < 7 ? "ButtonMap" + (i + 1) : "ButtonBack");
            Engine.Step();
            Assert.Equal(scenes[i], Engine.LoadedScene);
            Assert.True(map == null);
        }
    }

    [Fact]
    public void F4_SavedProgressUnlocksStagesAddsCoinsAndShowsStars()
    {
        // The rewards 150 + 100 + 50 + 100 on top of the 1000 coins give the 1400 checked below.
        PlayerPrefs.SetInt("coin", 1000);
        PlayerPrefs.SetInt("map1", 1);
        PlayerPrefs.SetInt("coint1", 150);
        PlayerPrefs.SetInt("map2", 2);
        PlayerPrefs.SetInt("coint2", 100);
        PlayerPrefs.SetInt("map3", 3);
        PlayerPrefs.SetInt("coint3", 50);
        PlayerPrefs.SetInt("map7", 7);
        PlayerPrefs.SetInt("coint7", 100);
        MapCamera map = LoadMap();

        Assert.Equal(1400, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1400", map.txt_Coint.text);
        // The expected names pair a reward of 150 with 3, 100 with 2 and 50 with 1, one result
        // object for each won map.
        Assert.Equal(new[] { "flat_3_win", "flat_2_win_map2", "flat_1_win_map3", "flat_2_win_map7" }, Shown(map, "flat_"));
        Assert.Equal(new[] { "PointPath1", "PointPath2", "PointPath3", "PointPath7" }, Shown(map, "PointPath"));
        // Winning maps 1 to 3 opens stages 1 to 4, and the newly opened stage 4 gets the tonho
        // flag while stage 5 does not.
        Assert.Equal(new[] { "vtflat1", "vtflat2", "vtflat3", "vtflat4" }, Shown(map, "vtflat"));
        Assert.False(map.flat1.activeSelf || map.flat2.activeSelf || map.flat3.activeSelf || map.flat7.activeSelf);
        Assert.False(map.TapHereImage.activeSelf);
        Assert.True(Anim(map.flat4).GetBool("tonho"));
        Assert.False(Anim(map.flat4).GetBool("normal"));
        Assert.False(Anim(map.flat5).GetBool("tonho"));
        Animator flag = Anim(GameObject.Find("Flag1"));
        Assert.False(flag.GetBool("isFlag"));
        Assert.True(flag.GetBool("isFlagNormal"));

        map = LoadMap(); // back on the map: the stars stay, the rewards are not added again
        Assert.Equal(1400, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1400", map.txt_Coint.text);
        Assert.Equal(new[] { "flat_3_win", "flat_2_win_map2", "flat_1_win_map3", "flat_2_win_map7" }, Shown(map, "flat_"));
    }

    [Fact]
    public void F5_ShopAndLabOpenAndCloseAndItemsAreBoughtWithCoins()
    {
        MapCamera map = LoadMap();
        // Starting from the first-run 1000 coins, the three purchases leave 300.
        Press("ButtonShop");
        Engine.Run(0.2f);
        Assert.True(GameObject.Find("panel") != null && map.ImageShopParent.gameObject.activeSelf);
        Assert.True(Anim(map.ImageShopParent.gameObject).GetBool("isNormal"));

        Press("ButtonDynamite");
        Press("ButtonIceBoom");
        Press("ButtonLaser");
        Assert.Equal(300, PlayerPrefs.GetInt("coin"));
        Assert.Equal("300", map.txt_Coint.text);
        // Each item count rises from the starting 2 to 3.
        Assert.Equal(new[] { 3, 3, 3 }, new[] { PlayerPrefs.GetInt("dynamite"), PlayerPrefs.GetInt("iceboom"), PlayerPrefs.GetInt("laser") });
        Assert.True(map.Image_Laser_Anim.activeSelf);
        // After 0.8 s all three purchase animations are hidden again.
        Engine.Run(0.8f);
        Assert.False(map.Image_Dynamite_Anim.activeSelf || map.Image_IceBoom_Anim.activeSelf || map.Image_Laser_Anim.activeSelf);

        // Each X button closes its own window and removes the panel.
        Press("ButtonX");
        Assert.True(GameObject.Find("panel") == null);
        Assert.False(map.ImageShopParent.gameObject.activeSelf);
        Press("ButtonLab");
        Assert.True(GameObject.Find("panel") != null && map.UIScrollView.activeSelf);
        Press("ButtonX2");
        Assert.True(GameObject.Find("panel") == null);
        Assert.False(map.UIScrollView.activeSelf);
    }

    [Fact]
    public void F6_QuitButtonAsksTheGameToQuit()
    {
        ManagerButton manager = Scenes.Build<ManagerButton>(Scenes.Make("ManagerButton"));
        Button quit = Scenes.Make("ButtonQuit").AddComponent<Button>();
        quit.onClick.AddListener(manager.QuickApp);
        Engine.Step();
        Assert.False(Engine.QuitRequested);
        quit.onClick.Invoke();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PurchaseIsRefusedWhenCoinsAreShortAndClosingTheShopClearsTheWarning()
    {
        // From 300 coins, IceBoom leaves 100, so it costs 200. Laser is then refused and its count
        // stays at 2.
        PlayerPrefs.SetInt("coin", 300);
        MapCamera map = LoadMap();
        Animator coin = Anim(map.Image_Coin_Parent);
        Press("ButtonShop");
        Press("ButtonIceBoom");
        Press("ButtonLaser");
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.Equal(2, PlayerPrefs.GetInt("laser"));
        // A refused purchase sets hettien on the coin animator and does not play the laser
        // animation.
        Assert.True(coin.GetBool("hettien"));
        Assert.False(map.Image_Laser_Anim.activeSelf);

        // Dynamite costs the last 100 coins; a second press with 0 coins buys nothing.
        Press("ButtonDynamite");
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(3, PlayerPrefs.GetInt("dynamite"));
        Press("ButtonDynamite");
        Assert.Equal(3, PlayerPrefs.GetInt("dynamite"));
        Assert.Equal("0", map.txt_Coint.text);

        // Closing the shop clears hettien and sets normal.
        Press("ButtonX");
        Assert.False(coin.GetBool("hettien"));
        Assert.True(coin.GetBool("normal"));
    }

    [Fact]
    public void FirstRunGivesStartingCoinsAndItemsWithOnlyStageOneOpen()
    {
        // With nothing saved, the first load gives 1000 coins and two of each item.
        MapCamera map = LoadMap();
        Assert.Equal(1000, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1000", map.txt_Coint.text);
        Assert.Equal(new[] { 2, 2, 2 }, new[] { PlayerPrefs.GetInt("dynamite"), PlayerPrefs.GetInt("iceboom"), PlayerPrefs.GetInt("laser") });
        Assert.True(map.TapHereImage.activeSelf && map.flat1.activeSelf);
        Assert.Equal(new[] { "vtflat1" }, Shown(map, "vtflat"));
        Assert.False(Anim(map.flat2).GetBool("tonho"));
        Assert.True(Anim(GameObject.Find("Flag1")).GetBool("isFlag"));
        // The first and third AudioSource on the camera are both playing.
        Assert.True(map.GetComponents<AudioSource>()[0].isPlaying && map.GetComponents<AudioSource>()[2].isPlaying);

        Engine.Run(0.4f);
        Assert.True(Anim(GameObject.Find("Flag1")).GetBool("isFlagNormal"));
        Assert.False(Anim(map.flat2).GetBool("isFlatNormal"));
    }

    [Fact]
    public void ATapDoesNotScrollAndAnOpenStageStopsScrolling()
    {
        MapCamera map = LoadMap();
        // Plain taps at the far edges, with no held drag, leave the camera at x = 0.
        Engine.Tap(new Vector3(1240, 600, 0));
        Engine.Tap(new Vector3(40, 600, 0));
        Assert.Equal(0f, map.transform.position.x);

        // With stage 1's panel open, a full-length drag does not move the camera.
        Engine.TapWorld(map.vtflat1.transform.position);
        Drag(1240, 40);
        Assert.Equal(0f, map.transform.position.x);
    }
}
