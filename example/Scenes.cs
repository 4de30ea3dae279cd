using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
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

    /// <summary>A button under a parent whose click calls a script's handler, as a scene wires it.</summary>
    static void Wire(string name, Transform parent, UnityAction handler)
    {
        Make(name, "Untagged", Vector3.zero, parent).AddComponent<Button>().onClick.AddListener(handler);
    }

    static GameObject Field(MonoBehaviour script, string name)
    {
        return (GameObject)script.GetType().GetField(name).GetValue(script);
    }

    /// <summary>The map's seven stages, in order.</summary>
    public static GameObject[] Stages(MapCamera m)
    {
        return new[] { m.vtflat1, m.vtflat2, m.vtflat3, m.vtflat4, m.vtflat5, m.vtflat6, m.vtflat7 };
    }

    /// <summary>The seven stage panels, in order.</summary>
    public static Image[] Panels(MapCamera m)
    {
        return new[] { m.ImageParentLevel1, m.ImageParentLevel2, m.ImageParentLevel3, m.ImageParentLevel4,
            m.ImageParentLevel5, m.ImageParentLevel6, m.ImageParentLevel7 };
    }

    /// <summary>The map as its scene holds it at load: the camera with MapCamera, its four sources, the stages,
    /// their panels, the shop and lab, the flag of stage 1 and the buttons.</summary>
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
        Image[] panels = Panels(map);
        UnityAction[] plays = { map.ClickToBalletMap1, map.ClickToBalletMap2, map.ClickToBalletMap3, map.ClickToBalletMap4,
            map.ClickToBalletMap5, map.ClickToBalletMap6, map.ClickToBalletMap7 };
        // Held off at load: MapCamera.Start switches stars, path points and stages on from saved progress.
        List<GameObject> off = new List<GameObject> { map.ImageShopParent.gameObject, map.UIScrollView,
            map.Image_Dynamite_Anim, map.Image_IceBoom_Anim, map.Image_Laser_Anim };
        for (int n = 1; n <= 7; n++)
        {
            Wire("ButtonMap" + n, panels[n - 1].transform, plays[n - 1]);
            off.Add(panels[n - 1].gameObject);
            off.Add(Field(map, "PointPath" + n));
            if (n > 1) off.Add(Stages(map)[n - 1]);
            for (int stars = 1; stars <= 3; stars++) off.Add(Field(map, "flat_" + stars + "_win" + (n > 1 ? "_map" + n : "")));
        }
        foreach (GameObject g in off) g.SetActive(false);
        Wire("ButtonBack", null, map.ClickButtonBack);
        Wire("ButtonShop", null, map.ClickButtonShop);
        Wire("ButtonX", map.ImageShopParent.transform, map.ClickButtonX);
        Wire("ButtonDynamite", map.ImageShopParent.transform, map.ClickButtonDynamite);
        Wire("ButtonIceBoom", map.ImageShopParent.transform, map.ClickButtonIceBoom);
        Wire("ButtonLaser", map.ImageShopParent.transform, map.ClickButtonLaser);
        Wire("ButtonLab", null, map.ClickButtonLab);
        Wire("ButtonX2", map.UIScrollView.transform, map.ClickButtonX2);
        GameObject flag = Make("Flag1");
        flag.AddComponent<Animator>();
        Build<ControllerFlag>(flag).GetComponent<Animator>().SetBool("isFlag", true);
        return map;
    }
}
