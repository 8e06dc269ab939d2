// UnityEngine stand-in: Unity itself is not rebuilt. These are the types and members that the game's
// scripts, the LeanTween replacement, the player and the start call, with the behaviour the game rests
// on. The frame loop and the text player that stand in for Unity's screen, mouse and keyboard are in
// Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Any axis other than 0 or 1 reads z, where Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return "(" + Engine.Number(x) + ", " + Engine.Number(y) + ", " + Engine.Number(z) + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit { public Vector3 point; }

	public struct Bounds { public Vector3 size; }

	public enum KeyCode { S, R, M }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { Engine.destroying.Add((GameObject)obj); }

		/// <summary>
		/// Only a GameObject can be cloned here, and any other Object throws InvalidCastException,
		/// where Unity also instantiates components and assets.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(); }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class AudioClip : Object { }

	public class Material
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Transform
	{
		/// <summary>
		/// eulerAngles keeps whatever is set, with no wrapping into 0 to 360 as Unity does, so a
		/// full turn reads 360.
		/// </summary>
		public Vector3 position, eulerAngles, localScale = Vector3.one;
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		readonly bool inScene;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene) Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (inScene && component is MonoBehaviour script) script.Send("Awake");
			return component;
		}

		internal GameObject Clone()
		{
			var clone = new GameObject(name + "(Clone)");
			clone.transform = new Transform { position = transform.position, eulerAngles = transform.eulerAngles, localScale = transform.localScale };
			foreach (var component in components) clone.Add(component.Copy());
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }

		// Calls a message such as Start or Update, which scripts write as private methods.
		internal void Send(string message)
		{
			var key = (GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		/// <summary>
		/// Size comes from localScale alone, where Unity's bounds follow the mesh and the world
		/// transform.
		/// </summary>
		public Bounds bounds { get { var s = transform.localScale; return new Bounds { size = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) }; } }
		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = new Material { mainTexture = material.mainTexture, color = material.color };
			return copy;
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Writes the clip's name instead of playing any sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	// An orthographic camera looking straight down (-y); screen right is +x and screen up is +z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first scene object with any Camera counts as main, where Unity takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		// Viewport z is the distance below the camera.
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.z - c.z) / (2 * orthographicSize) + 0.5f, c.y - p.y);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			var c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * halfWidth, c.y - v.z, c.z + (v.y - 0.5f) * 2 * orthographicSize);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, 0)), new Vector3(0, -1, 0));
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Engine.Hit(ray, distance, out hit) != null; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		public static Rect Window(int id, Rect rect, WindowFunction func, string title)
		{
			Engine.Draw("window", title, rect);
			Engine.indent++;
			func(id);
			Engine.indent--;
			return rect;
		}

		public static bool Button(Rect rect, string text) { return Engine.Button(text, rect); }
		public static bool Button(Rect rect, Texture image) { return Engine.Button(image.name, rect); }
		public static void Box(Rect rect, string text) { Engine.Draw("box", text, rect); }
		public static void Label(Rect rect, string text) { Engine.Draw("label", text, rect); }
		public static void Label(Rect rect, Texture image) { Engine.Draw("label", image.name, rect); }

		public static float HorizontalSlider(Rect rect, float value, float leftValue, float rightValue)
		{
			if (Engine.slide != null) value = Math.Clamp(Engine.slide.Value, leftValue, rightValue);
			Engine.slide = null;
			Engine.Draw("slider", Engine.Number(value), rect);
			return value;
		}

		public static string TextField(Rect rect, string text)
		{
			Engine.Draw("field", text, rect);
			// Returns the text unchanged, so no typing ever reaches a field, unlike Unity, which
			// returns the edited text.
			return text;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen, where Unity reports the real window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Engine.loading = index; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	// Saved to a plain text file in the working folder, a line per key: kind, key and value.
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> ints;
		static Dictionary<string, float> floats;

		static void Load()
		{
			if (ints != null) return;
			ints = new Dictionary<string, int>();
			floats = new Dictionary<string, float>();
			if (!File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file))
			{
				var parts = line.Split('\t');
				if (parts[0] == "int") ints[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else floats[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		static void Save()
		{
			File.WriteAllLines(file, ints.Select(p => "int\t" + p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture))
				.Concat(floats.Select(p => "float\t" + p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture))));
		}

		public static int GetInt(string key, int defaultValue = 0) { Load(); return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { Load(); return floats.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Load(); ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Load(); floats[key] = value; Save(); }
		public static void DeleteAll() { Load(); ints.Clear(); floats.Clear(); Save(); }
	}
}
