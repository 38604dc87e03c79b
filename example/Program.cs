// The start: does the host's part. Loads scene 0 (or the index given), then plays it by the
// commands on standard input, one a line, until input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scenes.Register();
SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (!Run(w)) Console.WriteLine("can't read: " + line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
    {
        Console.WriteLine("can't read: " + line);
    }
}

static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

static bool Run(string[] w)
{
    switch (w.FirstOrDefault())
    {
        case "frames":
            for (int i = int.Parse(w[1]); i > 0 && !Application.hasQuit; i--) Engine.Frame();
            return true;
        case "touch":
            Input.Press(Number(w[1]));
            return true;
        case "release":
            Input.Release();
            return true;
        case "keys":
            Input.SetAxis("Horizontal", Number(w[1]));
            Input.SetAxis("Vertical", Number(w[2]));
            return true;
        case "click":
        case "set":
            var go = GameObject.Find(w[1]);
            if (go == null)
            {
                Console.WriteLine("no active object " + w[1]);
                return true;
            }
            return w[0] == "click" ? Click(go, w[2], w.Length > 3 ? w[3] : null) : Set(go, w[2]);
        case "show":
            Show();
            return true;
    }
    return false;
}

// What a button, slider or toggle wired in the editor does: calls a public method of a component.
static bool Click(GameObject go, string method, string value)
{
    foreach (var script in go.GetComponents<MonoBehaviour>())
    {
        var m = script.GetType().GetMethod(method);
        if (m == null || m.GetParameters().Length != (value == null ? 0 : 1)) continue;
        object[] arguments = value == null ? null : new object[] { value == "true" || value == "false" ? bool.Parse(value) : Number(value) };
        try
        {
            m.Invoke(script, arguments);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            Console.WriteLine($"{script.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
        }
        return true;
    }
    return false;
}

static bool Set(GameObject go, string value)
{
    if (go.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
    else if (go.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
    else return false;
    return true;
}

static void Show()
{
    Console.WriteLine("scene " + SceneManager.loadedIndex);
    foreach (var t in Object.FindObjectsOfType<Transform>()) Console.WriteLine($"{t.name} {t.position}");
    foreach (var t in Object.FindObjectsOfType<Text>()) Console.WriteLine($"text {t.name}: {t.text}");
    foreach (var s in Object.FindObjectsOfType<Slider>()) Console.WriteLine($"slider {s.name}: {s.value.ToString(CultureInfo.InvariantCulture)}");
    foreach (var t in Object.FindObjectsOfType<Toggle>()) Console.WriteLine($"toggle {t.name}: {(t.isOn ? "ticked" : "unticked")}");
    var playing = Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.name)
        .Concat(Object.FindObjectsOfType<ParticleSystem>().Where(p => p.isPlaying).Select(p => p.name));
    Console.WriteLine("playing: " + string.Join(", ", playing));
    foreach (var name in new[] { "BackMusicVol", "SFXVol" })
        if (Scenes.Mixer.GetFloat(name, out float v)) Console.WriteLine($"mixer {name}: {v.ToString(CultureInfo.InvariantCulture)}");
    if (File.Exists(PlayerPrefs.path))
        foreach (var saved in File.ReadAllLines(PlayerPrefs.path)) Console.WriteLine("saved " + saved.Replace('\t', ' '));
}
