// A plain stand-in for the Unity engine (not Unity's code): time, touches, logging, the
// application's folders, the screen, PlayerPrefs kept in a file, layers and the ray test.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float timeValue;
		internal static float deltaTimeValue;
		internal static bool fixedStep;

		public static float deltaTime { get { return fixedStep ? 0.02f : deltaTimeValue; } }
		public static float time { get { return timeValue; } }
		public static float timeScale { get; set; } = 1;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Does nothing here; Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		ChineseTraditional,
		English
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				// Here the folder comes from GAME_DATA_DIR, or else a PersistentData folder under
				// the working directory. Unity gives a fixed path chosen for each platform.
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				// Only two results are possible here: a LANG value starting with zh gives
				// ChineseSimplified, and anything else gives English. Unity reports the system's
				// own language.
				return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 750 by 1334 here, unlike Unity, which reports the actual
		/// screen or window size.
		/// </summary>
		public static int width { get { return 750; } }
		public static int height { get { return 1334; } }
	}

	// Kept as key, tab, value lines in a file in persistentDataPath, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values()
		{
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (values == null || path != file)
			{
				file = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key)
		{
			return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		}

		public static string GetString(string key)
		{
			return Values().TryGetValue(key, out string v) ? v : "";
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			Save();
		}

		public static void DeleteKey(string key)
		{
			if (Values().Remove(key)) Save();
		}
	}

	public struct LayerMask
	{
		int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

		// The project's layer list: "8 Food" lines in Layers.txt beside the program.
		public static int NameToLayer(string layerName)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Layers.txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Trim().Split(' ');
					if (parts.Length == 2 && parts[1] == layerName) return int.Parse(parts[0]);
				}
			}
			return -1;
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public static class Physics
	{
		// The nearest BoxCollider, active in the hierarchy, that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject root in Engine.roots.ToArray()) Test(root.transform, ray, ref hitInfo);
			return hitInfo.hit != null;
		}

		static void Test(Transform t, Ray ray, ref RaycastHit best)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.components)
			{
				if (!(c is BoxCollider box) || box.destroyed) continue;
				Quaternion inverse = Quaternion.Inverse(t.rotation);
				Vector3 scale = Vector3.Scale(t.lossyScale, box.size) / 2;
				Vector3 o = inverse * (ray.origin - t.position), d = inverse * ray.direction;
				float near = 0, far = float.MaxValue;
				if (Slab(o.x, d.x, scale.x, ref near, ref far) && Slab(o.y, d.y, scale.y, ref near, ref far)
					&& Slab(o.z, d.z, scale.z, ref near, ref far) && near < best.distance)
				{
					best.hit = box;
					best.distance = near;
				}
			}
			foreach (Transform child in t.children) Test(child, ray, ref best);
		}

		static bool Slab(float origin, float dir, float half, ref float near, ref float far)
		{
			half = Math.Max(Math.Abs(half), 0.01f);
			if (Math.Abs(dir) < 1e-8f) return Math.Abs(origin) <= half;
			float a = (-half - origin) / dir, b = (half - origin) / dir;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}
}
