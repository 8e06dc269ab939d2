// UnityEngine stand-in, the part that Unity itself would be: the scene, the fixed-step frame loop,
// the IMGUI record, and the text player standing in for Unity's screen, mouse and keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances a fixed 1/60 s times timeScale, whatever the real time, unlike
		/// Unity, whose deltaTime follows the real frame time.
		/// </summary>
		const float Step = 1f / 60;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static int loading = -1;
		static Action<int> builder;

		internal static readonly List<string> gui = new List<string>();
		internal static int indent;
		static string clickLabel;
		static int clickNumber, clickSeen;
		static bool clicked;
		internal static float? slide;
		internal static KeyCode? key;
		static Vector3? tap;

		// The start registers the code that builds scene n for Application.LoadLevel.
		public static void Register(Action<int> build) { builder = build; }

		// An object kept out of the scene, for Instantiate to clone.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		// Clears the scene and builds scene n.
		public static void Load(int n)
		{
			foreach (var g in scene) g.destroyed = true;
			scene.Clear();
			loading = -1;
			builder(n);
			Start(Scripts());
		}

		static List<MonoBehaviour> Scripts() { return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		// Start runs once, before a script's first Update.
		static void Start(List<MonoBehaviour> scripts)
		{
			foreach (var script in scripts)
				if (!script.started) { script.started = true; script.Send("Start"); }
		}

		static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			var scripts = Scripts();
			Start(scripts);
			if (tap != null && Camera.main != null)
			{
				Input.mousePosition = tap.Value;
				// OnMouseDown goes to every script on the nearest object whose renderer box the
				// ray crosses; Unity picks the object by its colliders, not its renderers.
				var hit = Hit(Camera.main.ScreenPointToRay(tap.Value), float.MaxValue, out _);
				if (hit != null) foreach (var script in hit.components.OfType<MonoBehaviour>().ToList()) script.Send("OnMouseDown");
			}
			foreach (var script in scripts) script.Send("Update");
			GuiPass();
			if (clickLabel != null && !clicked) Console.WriteLine("no button " + clickLabel + " is drawn");
			clickLabel = null;
			slide = null;
			key = null;
			tap = null;
			foreach (var g in destroying) { g.destroyed = true; scene.Remove(g); }
			destroying.Clear();
			if (loading >= 0) Load(loading);
		}

		static void GuiPass()
		{
			gui.Clear();
			clickSeen = 0;
			clicked = false;
			// OnGUI runs once a frame here, and once more for each show; Unity calls it several
			// times a frame, once for each GUI event.
			foreach (var script in Scripts()) script.Send("OnGUI");
		}

		internal static void Draw(string kind, string text, Rect rect)
		{
			gui.Add(new string(' ', 2 * indent) + kind + " " + text.Replace("\n", " | ") + " [" + Number(rect.x) + " " + Number(rect.y) + " " + Number(rect.width) + " " + Number(rect.height) + "]");
		}

		// True in the pass that consumes the pending click for this (Nth) button.
		internal static bool Button(string label, Rect rect)
		{
			Draw("button", label, rect);
			if (clicked || label != clickLabel || ++clickSeen < clickNumber) return false;
			return clicked = true;
		}

		// The nearest object with a renderer whose box (position ± scale/2) the ray crosses within the distance.
		internal static GameObject Hit(Ray ray, float distance, out RaycastHit hit)
		{
			GameObject nearest = null;
			hit = new RaycastHit();
			foreach (var g in scene.Where(g => g.renderer != null))
			{
				float enter = 0, exit = distance;
				for (int axis = 0; axis < 3 && enter <= exit; axis++)
				{
					float half = Math.Abs(g.transform.localScale[axis]) / 2, low = g.transform.position[axis] - half, high = low + 2 * half;
					float origin = ray.origin[axis], direction = ray.direction[axis];
					if (direction == 0) { if (origin < low || origin > high) enter = float.MaxValue; continue; }
					float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > exit || enter >= distance) continue;
				nearest = g;
				distance = enter;
				hit.point = ray.origin + ray.direction * enter;
			}
			return nearest;
		}

		internal static string Number(float f)
		{
			var text = f.ToString("0.##", CultureInfo.InvariantCulture);
			return text == "-0" ? "0" : text;
		}

		static Vector3 ScreenPoint(GameObject g)
		{
			var v = Camera.main.WorldToViewportPoint(g.transform.position);
			return new Vector3((float)Math.Round(v.x * Screen.width), (float)Math.Round(v.y * Screen.height), 0);
		}

		static void Show()
		{
			GuiPass();
			foreach (var line in gui) Console.WriteLine(line);
			foreach (var g in scene)
			{
				var t = g.transform;
				var texture = g.renderer?.material.mainTexture;
				var point = Camera.main != null ? ScreenPoint(g) : (Vector3?)null;
				Console.WriteLine("object " + g.name + " at " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale
					+ (texture != null ? " texture " + texture.name : "")
					+ (point != null ? " screen " + Number(point.Value.x) + " " + Number(point.Value.y) : ""));
			}
		}

		// The player: one command a line until the input ends.
		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				var words = line.Trim().Split(' ', 2);
				var rest = words.Length > 1 ? words[1].Trim() : "";
				try
				{
					switch (words[0])
					{
						case "": break;
						case "show": Show(); break;
						case "click":
							var hash = rest.LastIndexOf(" #", StringComparison.Ordinal);
							clickNumber = hash < 0 ? 1 : int.Parse(rest.Substring(hash + 2), CultureInfo.InvariantCulture);
							clickLabel = hash < 0 ? rest : rest.Substring(0, hash);
							Frame();
							break;
						case "slide": slide = float.Parse(rest, CultureInfo.InvariantCulture); Frame(); break;
						case "key": key = Enum.Parse<KeyCode>(rest, true); Frame(); break;
						case "tap":
							var xy = rest.Split(' ');
							var target = GameObject.Find(rest);
							if (target != null && Camera.main != null) tap = ScreenPoint(target);
							else if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)) tap = new Vector3(x, float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
							else Console.WriteLine("no object " + rest + " to tap");
							Frame();
							break;
						case "wait":
							var frames = Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / Step);
							for (int i = 0; i < frames; i++) Frame();
							break;
						default: throw new FormatException();
					}
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
				{
					Console.WriteLine("commands: show, click LABEL [#N], slide VALUE, key S|R|M, tap X Y, tap NAME, wait SECONDS");
				}
			}
		}
	}
}
