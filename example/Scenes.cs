using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: builds the objects a scene's scripts read (engine scenes are not
/// written), with the names, tags, children and public fields they use, and wires button handlers.
/// </summary>
public static class Scenes
{
    /// <summary>A plain object at a world point, under a parent if one is given.</summary>
    public static GameObject Make(string name, string tag = "Untagged", Vector3 position = default(Vector3), Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.position = position;
        return g;
    }

    /// <summary>An object with a box collider (a tap target or a trigger) of the given size.</summary>
    public static GameObject Tappable(string name, string tag, Vector3 position, float size = 1, Transform parent = null)
    {
        GameObject g = Make(name, tag, position, parent);
        g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return g;
    }

    /// <summary>The orthographic main camera, looking at the map from z = -10.</summary>
    public static Camera MakeCamera(Vector3 position)
    {
        Camera c = Make("Main Camera", "MainCamera", position).AddComponent<Camera>();
        return c;
    }

    /// <summary>
    /// Adds a script as a scene does: its object is inactive while its references are set, so
    /// Awake and OnEnable see them. Every reference left empty gets a plain object named after
    /// the field (a child at the script's position, with an Animator), and the setup fills in the rest.
    /// </summary>
    public static T Build<T>(GameObject g, Action<T> setup = null, int audioSources = 0) where T : MonoBehaviour
    {
        bool active = g.activeSelf;
        g.SetActive(false);
        for (int i = 0; i < audioSources; i++) g.AddComponent<AudioSource>();
        T script = g.AddComponent<T>();
        if (setup != null) setup(script);
        Fill(script);
        g.SetActive(active);
        return script;
    }

    /// <summary>Gives each empty public GameObject or component field of a script a plain object.</summary>
    public static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            if (!(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || t.IsAbstract) continue;
            if ((UnityEngine.Object)f.GetValue(script) != null) continue;
            GameObject g = Make(f.Name, "Untagged", script.transform.position, script.transform);
            g.AddComponent<Animator>();
            if (t == typeof(GameObject)) f.SetValue(script, g);
            else if (t == typeof(Transform)) f.SetValue(script, g.transform);
            else f.SetValue(script, g.GetComponent(t) ?? g.AddComponent(t));
        }
    }

    /// <summary>The loading screen: progress bar, frame, Play button and the animated logo.</summary>
    public static ManagerUIMain MainScene()
    {
        GameObject canvas = Make("Canvas");
        Image bar = Make("ImagePB", "Untagged", Vector3.zero, canvas.transform).AddComponent<Image>();
        bar.fillAmount = 0;
        Image frame = Make("ImageFrame", "Untagged", Vector3.zero, canvas.transform).AddComponent<Image>();
        Button play = Make("ButtonPlay", "Untagged", Vector3.zero, canvas.transform).AddComponent<Button>();
        play.gameObject.SetActive(false);
        GameObject logo = Make("Logo", "Untagged", Vector3.zero, canvas.transform);
        logo.AddComponent<Animator>().SetBool("isLogo", true);
        ManagerUIMain ui = Build<ManagerUIMain>(Make("ManagerUIMain"), m =>
        {
            m.ImagePB = bar;
            m.ImageFrame = frame;
            m.ButtonPlay = play;
            m.Logo = logo;
            m.Speed = 0.5f;
        }, 1);
        ui.GetComponent<AudioSource>().loop = true;
        play.onClick.AddListener(ui.ClickButtonPlay);
        return ui;
    }

    /// <summary>The map: the camera with MapCamera, its four sources, the stage flats and panels.</summary>
    public static MapCamera MapScene()
    {
        MakeCamera(new Vector3(0, 0, -10));
        Make("panel");
        MapCamera map = Build<MapCamera>(Camera.main.gameObject, m =>
        {
            string[] stages = { "vtflat1", "vtflat2", "vtflat3", "vtflat4", "virtual5", "virtual6", "virtual7" };
            GameObject[] flats = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                flats[i] = Tappable(stages[i], stages[i], new Vector3(-3 + i, 0, 0), 0.8f);
                flats[i].AddComponent<Animator>();
            }
            m.vtflat1 = flats[0]; m.vtflat2 = flats[1]; m.vtflat3 = flats[2]; m.vtflat4 = flats[3];
            m.vtflat5 = flats[4]; m.vtflat6 = flats[5]; m.vtflat7 = flats[6];
            m.txt_Coint = Make("txt_Coint").AddComponent<Text>();
        }, 4);
        foreach (Image panel in new[] { map.ImageParentLevel1, map.ImageParentLevel2, map.ImageParentLevel3, map.ImageParentLevel4,
            map.ImageParentLevel5, map.ImageParentLevel6, map.ImageParentLevel7 })
            panel.gameObject.SetActive(false);
        return map;
    }
}
