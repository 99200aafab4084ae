// A plain stand-in for the Unity engine (4.x API), which can't run here: the members the game's
// scripts call, and the scenes, frame loop and saving that a host (example/) drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 down { get { return new Vector3(0, -1, 0); } }
	public static Vector3 back { get { return new Vector3(0, 0, -1); } }
	public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() { return $"({x}, {y}, {width}, {height})"; }
}

public class GUIStyle {
	public string name;
}

public class Object {
	public string name;
	// The object leaves the scene after the frame.
	public static void Destroy(Object obj) { Application.doomed.Add(obj); }
}

public class Texture : Object {}

public class Texture2D : Texture {}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Application.objects.Add(this);
	}

	// Public GUIStyle fields get a style named after the field, as Unity never leaves them null.
	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			field.SetValue(component, new GUIStyle { name = field.Name });
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	// Objects have no children here, so this looks at the object alone.
	public T GetComponentInChildren<T>() { return GetComponent<T>(); }

	public static GameObject[] FindGameObjectsWithTag(string tag) { return Application.objects.Where(o => o.tag == tag).ToArray(); }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
}

public class Transform : Component {
	public Vector3 position;
	public void Translate(Vector3 translation) { position = position + translation; }
}

public class Camera : Component {
	public int pixelWidth { get { return Screen.width; } }
	public int pixelHeight { get { return Screen.height; } }
}

// It plays from the scene's start, as play-on-awake does.
public class AudioSource : Component {
	public bool isPlaying = true;
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

// No physics is simulated: a force only adds to the velocity that the host prints.
public class Rigidbody : Component {
	public Vector3 velocity;
	public void AddForce(Vector3 force) { velocity = velocity + force; }
}

public class MonoBehaviour : Component {
	internal bool started;
	public void Invoke(string methodName, float time) { Application.invokes.Add((this, methodName, Application.now + time)); }
	public void CancelInvoke(string methodName) { Application.invokes.RemoveAll(i => i.behaviour == this && i.name == methodName); }
	internal void Send(string message) { GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null); }
}

public static class Screen {
	public static int width = 1920, height = 1080;
}

public static class Time {
	public static float deltaTime;
}

// Values live in PlayerPrefs.txt in the working directory, read at first use and saved at quit.
public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, string> prefs;
	static Dictionary<string, string> Prefs { get {
		return prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
	} }
	public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
	public static float GetFloat(string key) { return float.TryParse(GetString(key), out float v) ? v : 0; }
	public static string GetString(string key) { return Prefs.GetValueOrDefault(key, ""); }
	public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
	public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(); }
	public static void SetString(string key, string value) { Prefs[key] = value; }
	public static void DeleteAll() { Prefs.Clear(); }
	public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
}

public static class GUI {
	public delegate void WindowFunction(int id);
	// What the last frame drew, in screen points, and this frame's click.
	public static readonly List<(string style, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
	public static Vector2? click;
	static Vector2 origin;

	public static bool Button(Rect position, string text, GUIStyle style) {
		Rect r = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
		drawn.Add((style.name, r, text));
		return click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
	}

	// Controls inside func are placed relative to the window.
	public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
		drawn.Add((style.name, clientRect, text));
		origin = new Vector2(clientRect.x, clientRect.y);
		func(id);
		origin = new Vector2();
		return clientRect;
	}

	public static void DrawTexture(Rect position, Texture image) { drawn.Add((image.name, position, "")); }
}

public static class Application {
	// The host's scenes by build index, and the loaded scene's objects.
	public static Action[] levels;
	public static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Object> doomed = new List<Object>();
	internal static readonly List<(MonoBehaviour behaviour, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
	internal static double now;
	static int next = -1;

	// There is no store app here.
	public static void OpenURL(string url) { Console.WriteLine("open " + url); }

	// The scene is replaced after the frame.
	public static void LoadLevel(int index) { next = index; }

	public static void Load(int index) {
		objects.Clear();
		invokes.Clear();
		next = -1;
		levels[index]();
	}

	// One frame as Unity runs it: Start once, Update, due invokes, then OnGUI with the click.
	public static void Frame(float deltaTime, Vector2? click) {
		Time.deltaTime = deltaTime;
		now += deltaTime;
		List<MonoBehaviour> behaviours = Behaviours().ToList();
		foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) { b.started = true; b.Send("Start"); }
		foreach (MonoBehaviour b in behaviours) b.Send("Update");
		foreach (var i in invokes.Where(i => i.due <= now).ToList()) { invokes.Remove(i); i.behaviour.Send(i.name); }
		GUI.drawn.Clear();
		GUI.click = click;
		foreach (MonoBehaviour b in behaviours) b.Send("OnGUI");
		objects.RemoveAll(doomed.Contains);
		doomed.Clear();
		if (next >= 0) Load(next);
	}

	public static void Quit() {
		foreach (MonoBehaviour b in Behaviours()) b.Send("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	static IEnumerable<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>(); }
}
}
