// A stand-in for the Unity engine: input, saved settings, scene loading, the camera, sound, particles
// and the UI widgets. It plays and draws nothing; it keeps the state a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Touch> touches = new List<Touch>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        // Fed by the host: an axis value, a finger going down at screen x, and every finger lifting.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(float x) => touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, 0) });

        public static void Release()
        {
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { phase = TouchPhase.Ended, position = touches[i].position };
        }

        // A touch is Began in its first frame, Stationary while held, and gone after its Ended frame.
        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { phase = TouchPhase.Stationary, position = touches[i].position };
        }
    }

    // Kept in a plain text file, one "int|float<TAB>key<TAB>value" a line, so values last between runs.
    public static class PlayerPrefs
    {
        static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "endless-runner", "PlayerPrefs.txt");
        static Dictionary<string, (string type, string value)> saved;

        public static string path
        {
            get => file;
            set { file = value; saved = null; }
        }

        static Dictionary<string, (string type, string value)> Saved => saved ??= !File.Exists(file)
            ? new Dictionary<string, (string, string)>()
            : File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[1], p => (p[0], p[2]));

        static string Get(string key, string type) => Saved.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        static void Set(string key, string type, string value)
        {
            Saved[key] = (type, value);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            File.WriteAllLines(file, Saved.Select(p => p.Value.type + "\t" + p.Key + "\t" + p.Value.value));
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "int") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        public static float GetFloat(string key) => Get(key, "float") is string s ? float.Parse(s, CultureInfo.InvariantCulture) : 0;
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString(CultureInfo.InvariantCulture));
    }

    public static class Application
    {
        // Set by Quit; the host ends then.
        public static bool hasQuit;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void Quit() => hasQuit = true;
    }

    public class Camera : Behaviour
    {
        // The screen is 1080 by 1920 pixels; the camera's position is at its centre and one world
        // unit across the camera's view is 100 pixels, x growing to the camera's right.
        public const float width = 1080, height = 1920, pixelsPerUnit = 100;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(width / 2 + d.x * pixelsPerUnit, height / 2 + d.y * pixelsPerUnit, d.z);
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        [NonSerialized] Material own;
        public Material material => own ??= new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builds = new Dictionary<int, Action>();
        public static int loadedIndex { get; private set; }

        // The host registers the code that builds each scene of the build list.
        public static void AddScene(int index, Action build) => builds[index] = build;

        public static void LoadScene(int index)
        {
            Engine.Clear();
            loadedIndex = index;
            builds[index]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Slider : Behaviour { public float value; }
    public class Toggle : Behaviour { public bool isOn; }
    public class Image : Behaviour { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
