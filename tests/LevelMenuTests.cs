/*
 * Drives the level's pause menu, ManagerUI3. Level builds a camera carrying map 1's or map 2's
 * camera component, an optional GameOverPanel, and the menu with its pause image and both X
 * buttons hidden. It then takes one step so that every component has started. Tests call the
 * menu's handlers directly or through wired button clicks. They then check Time.timeScale,
 * AudioListener.volume, the level music, the mute key in PlayerPrefs and the scene the engine
 * records as loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelMenuTests : EngineTest
{
    /// <summary>
    /// A level's menu: the level camera (map 1's TestCamera or map 2's MainCameraMap2) with its
    /// music, the "GameOverPanel" and ManagerUI3 with its click sound; hidden parts start hidden.
    /// </summary>
    static ManagerUI3 Level(bool map2Camera = false, bool gameOverPanel = true)
    {
        Camera camera = Scenes.MakeCamera(new Vector3(0, -1, -10));
        if (map2Camera) Scenes.Build<MainCameraMap2>(camera.gameObject, null, 1);
        else Scenes.Build<TestCamera>(camera.gameObject, null, 1);
        if (gameOverPanel) Scenes.Make("GameOverPanel");
        ManagerUI3 ui = Scenes.Build<ManagerUI3>(Scenes.Make("ManagerUI3"), null, 1);
        // These three start hidden because the tests check that pausing or a click is what shows
        // them.
        foreach (Component hidden in new Component[] { ui.Image_Pause, ui.ButtonMusicX, ui.ButtonSoundX })
            hidden.gameObject.SetActive(false);
        Engine.Step();
        return ui;
    }

    /// <summary>Wires the sound and music buttons to their handlers, for map 1's camera or map 2's.</summary>
    static void WireSoundButtons(ManagerUI3 ui, bool map2Camera)
    {
        ui.ButtonSound.onClick.AddListener(ui.ClickButtonSound);
        ui.ButtonSoundX.onClick.AddListener(ui.ClickButtonSoundX);
        // The cast gives both branches the UnityAction type that AddListener takes.
        ui.ButtonMusic.onClick.AddListener(map2Camera ? (UnityEngine.Events.UnityAction)ui.ClickButtonMucsicMap2 : ui.ClickButtonMusic);
        ui.ButtonMusicX.onClick.AddListener(map2Camera ? (UnityEngine.Events.UnityAction)ui.ClickButtonMusicXMap2 : ui.ClickButtonMusicX);
    }

    [Fact]
    public void F7_PauseFreezesTimeAndSoundAndResumeUndoesIt()
    {
        ManagerUI3 ui = Level();
        // GameObject.Find only returns active objects, so the panel Level made has been hidden by
        // this point.
        Assert.True(GameObject.Find("GameOverPanel") == null);

        ui.PauseGame();
        // After one step of pause, deltaTime is 0 as well as timeScale.
        Engine.Step();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Time.deltaTime);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(ui.Image_Pause.gameObject.activeSelf);
        Assert.True(GameObject.Find("GameOverPanel") != null);

        ui.ExitPB();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(ui.Image_Pause.gameObject.activeSelf);
        Assert.True(GameObject.Find("GameOverPanel") == null);

        // A mute set with the sound button survives a pause and resume: ExitPB puts timeScale back
        // to 1 but leaves volume at 0.
        ui.ClickButtonSound();
        ui.PauseGame();
        ui.ExitPB();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void F8_SoundButtonsSaveMuteAndMusicButtonsStopAndPlayTheLevelMusic()
    {
        ManagerUI3 ui = Level();
        WireSoundButtons(ui, false);
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);

        ui.ButtonSound.onClick.Invoke();
        // The saved mute key marks sound as off; the X button deletes the key again.
        Assert.True(PlayerPrefs.HasKey("mute"));
        Assert.True(ui.ButtonSoundX.gameObject.activeSelf);
        ui.ButtonSoundX.onClick.Invoke();
        Assert.False(PlayerPrefs.HasKey("mute"));
        Assert.False(ui.ButtonSoundX.gameObject.activeSelf);
        Assert.True(ui.ButtonSound.gameObject.activeSelf);

        ui.ButtonMusic.onClick.Invoke();
        Assert.False(music.isPlaying);
        Assert.True(ui.ButtonMusicX.gameObject.activeSelf);
        ui.ButtonMusicX.onClick.Invoke();
        Assert.True(music.isPlaying);
        Assert.False(ui.ButtonMusicX.gameObject.activeSelf);
    }

    [Fact]
    public void MusicButtonsOfMapsTwoAndThreeStopAndPlayMainCameraMap2Music()
    {
        ManagerUI3 ui = Level(true);
        WireSoundButtons(ui, true);
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        ui.ButtonMusic.onClick.Invoke();
        Assert.False(music.isPlaying);
        Assert.True(ui.ButtonMusicX.gameObject.activeSelf);
        ui.ButtonMusicX.onClick.Invoke();
        Assert.True(music.isPlaying);
        // Map 3's handler stops the same MainCameraMap2 music.
        ui.ClickButtonMusicMap3();
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void F9_LeaveRestartAndContinueButtonsLoadTheirScenes()
    {
        // With ten barrels saved the loop ends with none, whereas the next test shows nine are
        // kept.
        PlayerPrefs.SetInt("barrels", 10);
        Action<ManagerUI3>[] buttons = { u => u.Quit(), u => u.Quit2(), u => u.Restart(),
            u => u.RestartMap2(), u => u.RestartMap3(), u => u.RestartMap4(), u => u.RestartMap5(), u => u.RestartMap6(), u => u.RestartMap7(),
            u => u.ButtonContinueMap1(), u => u.ButtonContinuteMap2(), u => u.ButtonContinuteMap3(), u => u.ButtonContinuteMap4(),
            u => u.ButtonContinuteMap5(), u => u.ButtonContinuteMap6(), u => u.ButtonContinuteMap7() };
        // scenes[i] is the scene expected from buttons[i]: both quits and every continue lead to
        // MapScene, and each restart leads to its own map.
        string[] scenes = { "MapScene", "MapScene", "Map1V2", "Map2", "Map3", "Map4", "Map5", "Map6", "Map7",
            "MapScene", "MapScene", "MapScene", "MapScene", "MapScene", "MapScene", "MapScene" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // A new level is built for each button and paused first, so the checks show that the
            // button itself resumes time.
            ManagerUI3 ui = Level();
            ui.PauseGame();
            buttons[i](ui);
            Engine.Step();
            Assert.Equal(scenes[i], Engine.LoadedScene);
            // The menu is destroyed along with the scene it belonged to.
            Assert.True(ui == null);
            // The first nine buttons (two quits and seven restarts) reset timeScale to 1; only the
            // restarts, i = 2 to 8, are also checked for restored volume.
            if (i < 9) Assert.Equal(1f, Time.timeScale);
            if (i >= 2 && i < 9) Assert.Equal(1f, AudioListener.volume);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("barrels"));
        // Afterwards each key map1 to map7 holds its own number.
        for (int n = 1; n <= 7; n++) Assert.Equal(n, PlayerPrefs.GetInt("map" + n));
    }

    [Fact]
    public void RestartWithFewerThanTenBarrelsKeepsThemAndStillReloads()
    {
        PlayerPrefs.SetInt("barrels", 9);
        Level().Restart();
        Engine.Step();
        Assert.Equal("Map1V2", Engine.LoadedScene);
        Assert.Equal(9, PlayerPrefs.GetInt("barrels"));
    }

    [Fact]
    public void PauseAndResumeWorkWithoutAGameOverPanel()
    {
        // Neither the map 2 camera nor a GameOverPanel is made here.
        ManagerUI3 ui = Level(false, false);
        ui.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ui.Image_Pause.gameObject.activeSelf);
        ui.ExitPB();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(ui.Image_Pause.gameObject.activeSelf);
    }
}
