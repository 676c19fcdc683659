// Stand-in for the Unity engine: the members the scripts call, and what a host needs to drive them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Only a null reference gives false here, while Unity's conversion also gives false for a
/// destroyed object.
/// </summary>
public class Object { public static implicit operator bool(Object o) => o is not null; }
public class Texture2D { }
public class AudioClip { }
public class GUIText { public string text; }
public record WaitForSeconds(float seconds);
public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

public class AudioSource
{
    public int plays;
    public void PlayOneShot(AudioClip clip) { plays++; Debug.Log("audio: click"); }
}

public record struct Vector2(float x, float y);
public record struct Rect(float x, float y, float width, float height);

public class GUITexture
{
    public Texture2D texture;
    public Rect pixelInset;
    public bool HitTest(Vector2 p) => pixelInset is var r && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
}

public class GameObject
{
    public static List<GameObject> all = new();
    public string name;
    public bool active = true;
    public GUITexture guiTexture;
    public AudioSource audio;
    public MonoBehaviour script;

    public GameObject(string name) { this.name = name; all.Add(this); }
    /// <summary>
    /// Each call overwrites the one script slot, while Unity keeps every added component.
    /// </summary>
    public T AddComponent<T>() where T : MonoBehaviour, new() => (T)(script = new T { gameObject = this });
    public static GameObject Find(string name) => all.Find(o => o.active && o.name == name);
    public void SendMessage(string method) => script.GetType().GetMethod(method).Invoke(script, null);
}

public class MonoBehaviour : Object
{
    public GameObject gameObject;
    public GUITexture guiTexture => gameObject.guiTexture;
    public AudioSource audio => gameObject.audio;
}

public enum TouchPhase { Began, Ended }
public enum KeyCode { Escape }
public enum RuntimePlatform { LinuxPlayer, Android }
public record struct Touch(TouchPhase phase, Vector2 position);

public static class Input
{
    public static List<Touch> touches = new();
    public static List<KeyCode> keys = new();
    public static int touchCount => touches.Count;
    public static Touch GetTouch(int i) => touches[i];
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

public static class PlayerPrefs
{
    public static string file = "playerprefs.txt";
    static Dictionary<string, int> load() => !File.Exists(file) ? new()
        : File.ReadLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]));
    public static bool HasKey(string key) => load().ContainsKey(key);
    public static int GetInt(string key) => load().GetValueOrDefault(key);

    public static void SetInt(string key, int value)
    {
        var prefs = load();
        prefs[key] = value;
        // Each SetInt writes the file at once, while Unity holds changes until Save or quit.
        File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    public static RuntimePlatform platform;
    public static string loadedLevel, openedURL;
    public static bool quit;
    public static void Quit() { quit = true; Debug.Log("Application: quit"); }
    public static void OpenURL(string url) { openedURL = url; Debug.Log("Application: open " + url); }
    public static void LoadLevel(string name) { loadedLevel = name; Debug.Log("Application: load " + name); }
}
