// Stand-in for the Unity engine (not Unity itself): the animator's parameter store, audio
// playback state, the orthographic camera and the renderers, which keep their settings and
// draw nothing. Art (clips, sprites, textures, materials) is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A store of named parameters; any name is accepted. Reset when the object is deactivated.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        internal override void OnDeactivated() { parameters.Clear(); }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip() { name = "clip"; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays nothing: keeps whether it is playing, from a play call until Stop or the clip's end.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] bool playing;
        [NonSerialized] double startedAt;
        [NonSerialized] AudioClip playingClip;

        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                if (loop || playingClip == null || playingClip.length <= 0) return true;
                return Engine.unscaledNow - startedAt < playingClip.length;
            }
        }
        void Start(AudioClip c, double delay)
        {
            playing = true;
            playingClip = c;
            startedAt = Engine.unscaledNow + Math.Max(0, delay);
        }
        public void Play() { Start(clip, 0); }
        public void PlayDelayed(float delay) { Start(clip, delay); }
        /// <summary>time is on the audio clock (seconds since the start); a time already past plays at once.</summary>
        public void PlayScheduled(double time) { Start(clip, time - Engine.unscaledNow); }
        public void PlayOneShot(AudioClip c) { Start(c, 0); }
        public void Stop() { playing = false; }
        internal override void OnDeactivated() { playing = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Objects())
                    if (g.activeInHierarchy && g.tag == "MainCamera")
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

        /// <summary>Screen pixels (from the bottom-left) to the world; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float u = UnitsPerPixel;
            return t.position + t.right * ((position.x - Screen.width / 2f) * u)
                + t.up * ((position.y - Screen.height / 2f) * u) + t.forward * position.z;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            float u = UnitsPerPixel;
            return new Vector3(Vector3.Dot(d, t.right) / u + Screen.width / 2f,
                Vector3.Dot(d, t.up) / u + Screen.height / 2f, Vector3.Dot(d, t.forward));
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Renderer : Component
    {
        [NonSerialized] bool enabledFlag = true;
        public Material material = new Material();
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    /// <summary>Keeps the points of the line; draws nothing.</summary>
    public class LineRenderer : Renderer
    {
        [NonSerialized] public Vector3[] positions = new Vector3[2];
        [NonSerialized] public float startWidth, endWidth;
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= positions.Length) Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }
        public Vector3 GetPosition(int index) { return positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }
}
