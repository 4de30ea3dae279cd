using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part on the Unity stand-in. Builds the loading screen, runs frames
/// until Play shows, presses Play, and runs the map screen a little, printing each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Reset();
        Engine.RegisterScene("MainScene", () => Scenes.MainScene());
        Engine.RegisterScene("MapScene", () => Scenes.MapScene());
        Engine.LoadScene("MainScene");
        Console.WriteLine("Scene: " + Engine.LoadedScene);

        ManagerUIMain ui = GameObject.Find("ManagerUIMain").GetComponent<ManagerUIMain>();
        int frames = 0;
        // The loop gives up after 1000 frames even if the bar never fills. At the default 0.02 s
        // per frame, that is 20 seconds of frame time.
        while (!ui.ButtonPlay.gameObject.activeSelf && frames < 1000)
        {
            Engine.Step();
            frames++;
            if (frames % 25 == 0) Console.WriteLine("frame {0}: bar {1:P0}", frames, ui.ImagePB.fillAmount);
        }
        Console.WriteLine("frame {0}: bar full, Play shown: {1}; music playing: {2}", frames,
            ui.ButtonPlay.gameObject.activeSelf, ui.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.6f);
        Animator logo = ui.Logo.GetComponent<Animator>();
        Console.WriteLine("logo: isLogo={0}, isLogoStatic={1}", logo.GetBool("isLogo"), logo.GetBool("isLogoStatic"));

        Console.WriteLine("Press Play");
        ui.ButtonPlay.onClick.Invoke();
        // A scene load requested during the click only happens at the end of this Step, so
        // LoadedScene is read after it.
        Engine.Step();
        Console.WriteLine("Scene: " + Engine.LoadedScene);

        // The load ran at the end of the previous frame, so the map's scripts get Start on the
        // first of these frames.
        Engine.Step(5);
        MapCamera map = Camera.main.GetComponent<MapCamera>();
        Console.WriteLine("Coins shown: " + map.txt_Coint.text + "; dynamite " + PlayerPrefs.GetInt("dynamite")
            + ", ice bombs " + PlayerPrefs.GetInt("iceboom") + ", lasers " + PlayerPrefs.GetInt("laser"));
        Console.WriteLine("Open stages: " + string.Join(", ", Array.ConvertAll(Array.FindAll(Scenes.Stages(map), s => s.activeSelf), s => s.name)));
        Console.WriteLine("Drag the map to the left");
        Engine.MouseDown(new Vector3(900, 360, 0));
        // This makes twenty moves, x = 900, 870, … 330, each followed by one frame, while the
        // button is held from the press two lines up.
        for (int x = 900; x > 300; x -= 30) { Engine.MouseMove(new Vector3(x, 360, 0)); Engine.Step(); }
        Engine.MouseUp(new Vector3(300, 360, 0));
        Engine.Step();
        Console.WriteLine("Camera x: {0:F2}", Camera.main.transform.position.x);
        Console.WriteLine("Tap stage 1");
        // The stage's position is projected through Camera.main as it stands after the drag, and
        // the tap takes two frames: one pressed, one released.
        Engine.TapWorld(map.vtflat1.transform.position);
        Console.WriteLine("Stage 1 panel shown: " + map.ImageParentLevel1.gameObject.activeSelf);
    }
}
