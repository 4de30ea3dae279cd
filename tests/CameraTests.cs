/*
 * Drives camera behaviours with simulated mouse input and frames. In the first test, three camera
 * scripts scroll vertically under a drag and stop at a lower bound; two of them also move the
 * objects they carry and loop their music. The second test steps shake, billboard, spinner, click
 * logging and the minigun sound together, then checks each one's state. The click check captures
 * console output to find the logged hit.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CameraTests : EngineTest
{
    [Theory]
    [InlineData("TestCamera")]
    [InlineData("MainCameraMap2")]
    [InlineData("CameraManager")]
    public void C1_AVerticalDragScrollsTheCameraWithinItsBounds(string script)
    {
        // The camera starts just above its lower bound, so a short drag reaches that bound.
        Camera cam = Scenes.MakeCamera(new Vector3(0, -4.5f, -10));
        GameObject plane = Scenes.Make("VirtualPlane", "Untagged", new Vector3(0, -4.5f, 0));
        GameObject carried = Scenes.Make("Carried", "Untagged", new Vector3(0, -4.5f, 0));
        if (script == "TestCamera")
            Scenes.Build<TestCamera>(cam.gameObject, t => { t.Speed = 8; t.VirtualPlane = plane; t.ManagerButtonIcon = carried; }, 1);
        else if (script == "MainCameraMap2")
            Scenes.Build<MainCameraMap2>(cam.gameObject, t => { t.Speed = 8; t.VirtualPlane = plane; t.HealthBarDesantHero = carried; }, 1);
        else Scenes.Build<CameraManager>(cam.gameObject);
        Engine.Step();

        // Dragging 36 pixels up for 14 frames moves the mouse from 100 to 604, which pushes the
        // camera down until it stops just below -5.
        Drag(100, 36, 14);
        float bottom = cam.transform.position.y;
        Assert.True(bottom <= -5f && bottom > -5.3f);
        // Dragging down from 600 to 240 lifts the camera again, but it stays below -0.15.
        Drag(600, -36, 10);
        float y = cam.transform.position.y;
        Assert.True(y > bottom + 0.5f && y < -0.15f);
        // This script is given no plane, carried object or music to check.
        if (script == "CameraManager") return;
        Assert.Equal(y, plane.transform.position.y, 4);
        Assert.Equal(y, carried.transform.position.y, 4);
        AudioSource music = cam.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
    }

    [Fact]
    public void C2_ShakeEndsAtRestBillboardFacesTheCameraSpinnerTurnsClickLogsMinigunSounds()
    {
        Camera cam = Scenes.MakeCamera(new Vector3(1, 2, -10));
        cam.transform.rotation = Quaternion.Euler(10, 20, 0);
        Scenes.Build<CameraShake>(cam.gameObject, s => { s.camTransform = cam.transform; s.shake = 0.5f; });
        Transform billboard = Scenes.Build<CameraFacingBillboard>(Scenes.Make("Billboard", "Untagged", new Vector3(3, 0, 0))).transform;
        Transform spinner = Scenes.Build<ExampleScripts>(Scenes.Make("Spinner")).transform;
        Scenes.Build<Click>(Scenes.Make("Click"));
        GameObject minigun = Scenes.Tappable("Minigun", "Untagged", new Vector3(-3, 0, 0));
        minigun.GetComponent<BoxCollider2D>().isTrigger = true;
        AudioSource sound = Scenes.Build<TestAudioSource>(minigun, null, 1).GetComponent<AudioSource>();
        Scenes.Tappable("enemy", "enemy", new Vector3(-3, 0, 0));
        Scenes.Make("Box", "Untagged", new Vector3(1, 2, 0)).AddComponent<BoxCollider>();

        Engine.Step(10);
        Assert.NotEqual(new Vector3(1, 2, -10), cam.transform.position);
        Assert.Equal(cam.transform.rotation, billboard.rotation);
        // After ten frames the spinner has turned 12 degrees about z.
        Assert.Equal(12f, spinner.localEulerAngles.z, 3);
        bool playing = sound.isPlaying;
        Engine.Step();
        // While the enemy stays in the minigun's trigger, the sound switches between playing and
        // stopped on each frame.
        Assert.NotEqual(playing, sound.isPlaying);
        Engine.Step();
        Assert.Equal(playing, sound.isPlaying);

        Engine.Run(0.5f);
        // After half a second the shake is over, and the camera is back at its rest position.
        Assert.Equal(new Vector3(1, 2, -10), cam.transform.position);
        // The rotation is reset so that a ray from the screen point goes straight along z toward
        // the box.
        cam.transform.rotation = Quaternion.identity;
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        // Debug output is switched on only while the console is redirected into the log.
        Debug.enabled = true;
        try
        {
            Engine.MouseDown(new Vector3(640, 360, 0));
            Engine.Step();
            // Moving to the screen corner points the ray at empty space, so no second hit is
            // logged.
            Engine.MouseMove(Vector3.zero);
            Engine.Step();
        }
        finally
        {
            // Console output is restored even if a step throws, so later tests still write to the
            // real console.
            Console.SetOut(console);
            Debug.enabled = false;
        }
        // The box at (1, 2, 0) has unit size, so the ray meets its front face at z = -0.5.
        Assert.Contains("This hit at (1.0, 2.0, -0.5)", log.ToString());
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("This hit")); // nothing is logged over nothing
    }

    /// <summary>Holds the mouse at a screen height and moves it by a step of pixels a frame, then lets go.</summary>
    static void Drag(float fromY, float step, int frames)
    {
        // The horizontal position stays at 640; only the height changes during the drag.
        Vector3 p = new Vector3(640, fromY, 0);
        Engine.MouseDown(p);
        Engine.Step();
        for (int i = 0; i < frames; i++)
        {
            p.y += step;
            Engine.MouseMove(p);
            Engine.Step();
        }
        Engine.MouseUp(p);
        Engine.Step();
    }
}
