/*
 * Drives the main menu through its loading screen. The bar is about half full after one second and
 * full after 2.1. The play button shows only then, and clicking it loads MapScene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void F1_LoadingScreenFillsShowsPlayAndLoadsTheMap()
    {
        Engine.RegisterScene("MainScene", () => Scenes.MainScene());
        Engine.LoadScene("MainScene");
        ManagerUIMain ui = GameObject.Find("ManagerUIMain").GetComponent<ManagerUIMain>();

        Engine.Run(1f);
        Assert.True(ui.ImagePB.fillAmount > 0.45f && ui.ImagePB.fillAmount < 0.55f);
        Assert.False(ui.ButtonPlay.gameObject.activeSelf);
        Assert.True(ui.GetComponent<AudioSource>().isPlaying);
        Animator logo = ui.Logo.GetComponent<Animator>();
        Assert.False(logo.GetBool("isLogo"));
        Assert.True(logo.GetBool("isLogoStatic"));

        Engine.Run(1.1f);
        Assert.Equal(1f, ui.ImagePB.fillAmount);
        Assert.False(ui.ImagePB.gameObject.activeSelf);
        Assert.False(ui.ImageFrame.gameObject.activeSelf);
        Assert.True(ui.ButtonPlay.gameObject.activeSelf);

        ui.ButtonPlay.onClick.Invoke();
        Engine.Step();
        Assert.Equal("MapScene", Engine.LoadedScene);
        // Unity's overloaded == reports a destroyed component as null, so this checks that the
        // menu went away with its scene.
        Assert.True(ui == null);
    }
}
