// A plain stand-in for the Unity engine (not Unity's code): assets read from the files under the
// program's Resources folder (.txt, .png, .wav and plain .prefab descriptions), sound, a plain
// Animator that only keeps what it was told, and particle systems that are alive for a while.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		internal Vector2 size;

		public Sprite() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		internal float length;

		public bool UnloadAudioData()
		{
			// Always true and frees nothing in this stub; Unity's UnloadAudioData actually unloads
			// the clip's sample data.
			return true;
		}
	}

	public class RuntimeAnimatorController : Object { }

	public class AsyncOperation { }

	public class AudioSource : Behaviour
	{
		float startedAt = -1;

		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;

		public bool isPlaying
		{
			get { return clip != null && startedAt >= 0 && (loop || Engine.unscaledTime - startedAt < clip.length / Math.Abs(pitch)); }
		}

		public void Play()
		{
			startedAt = clip == null ? -1 : Engine.unscaledTime;
		}

		public void Stop()
		{
			startedAt = -1;
		}

		// As in Unity: a source with playOnAwake plays its clip when enabled, and stops when disabled.
		void OnEnable()
		{
			if (playOnAwake) Play();
		}

		void OnDisable()
		{
			Stop();
		}
	}

	public class Animator : Behaviour
	{
		internal string lastTrigger;
		internal string state;
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetTrigger(string name)
		{
			// Only records the name: no state machine runs here, so no transition, animation event
			// or state change follows, unlike Unity's Animator.
			lastTrigger = name;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class ParticleSystem : Component
	{
		float aliveUntil = -1;

		public void Play()
		{
			aliveUntil = Time.time + 5;
		}

		public void Stop()
		{
			aliveUntil = -1;
		}

		public bool IsAlive()
		{
			// Alive for five seconds of scaled time after Play, whatever the particles do; Unity's
			// IsAlive depends on particles still living or being emitted.
			return Time.time < aliveUntil;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				asset = Read(path);
				loaded[path] = asset;
			}
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct().OrderBy(n => n, StringComparer.Ordinal)
				.Select(n => Load(path + "/" + n) as T).Where(a => a != null).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Frees nothing here and returns a bare AsyncOperation; Unity unloads unused assets in
			// the background.
			return new AsyncOperation();
		}

		static Object Read(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
			{
				switch (Path.GetExtension(file))
				{
					case ".txt":
						return new TextAsset { name = name, text = File.ReadAllText(file) };
					case ".png":
						byte[] png = File.ReadAllBytes(file);
						return new Sprite { name = name, size = new Vector2(BigEndian(png, 16), BigEndian(png, 20)) };
					case ".wav":
						byte[] wav = File.ReadAllBytes(file);
						int rate = BitConverter.ToInt32(wav, 28);
						return new AudioClip { name = name, length = rate > 0 ? (wav.Length - 44) / (float)rate : 0 };
					case ".prefab":
						return Prefab(name, File.ReadAllLines(file));
				}
			}
			return null;
		}

		static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}

		static Vector3 Numbers(string text)
		{
			float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
		}

		// One object a line: PATH [inactive] [tag=T] [layer=L] [pos=x,y,z] [rot=x,y,z] [scale=x,y,z] [size=w,h] [Component …]
		static GameObject Prefab(string name, string[] lines)
		{
			GameObject root = null;
			foreach (string raw in lines)
			{
				string line = raw.Split('#')[0].Trim();
				if (line.Length == 0) continue;
				string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				string[] path = words[0].Split(new[] { '/' }, 2);
				if (root == null) root = new GameObject(path[0], true);
				GameObject go = path.Length > 1 ? root.transform.Find(path[1]).gameObject : root;
				foreach (string word in words.Skip(1))
				{
					string[] kv = word.Split(new[] { '=' }, 2);
					switch (kv[0])
					{
						case "inactive": go.self = false; break;
						case "tag": go.tag = kv[1]; break;
						case "layer": go.layer = LayerMask.NameToLayer(kv[1]); break;
						case "pos": go.transform.localPos = Numbers(kv[1]); break;
						case "rot": go.transform.localRot = Quaternion.Euler(Numbers(kv[1])); break;
						case "scale": go.transform.localScaleValue = Numbers(kv[1]); break;
						case "size":
							Vector3 size = Numbers(kv[1]);
							((RectTransform)go.transform).sizeDelta = new Vector2(size.x, size.y);
							if (go.Find(typeof(BoxCollider)) is BoxCollider box) box.size = size;
							break;
						default:
							Type type = ComponentType(kv[0]);
							if (type == null) throw new InvalidDataException("Prefeb " + name + ": no component " + kv[0]);
							Component c = go.Find(type) ?? go.AddComponent(type);
							Vector2 given = ((RectTransform)go.transform).sizeDelta;
							if (c is BoxCollider b && given.x != 0) b.size = new Vector3(given.x, given.y, 0);
							break;
					}
				}
			}
			return root;
		}

		internal static Type ComponentType(string name)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type t in a.GetTypes())
				{
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
				}
			}
			return null;
		}
	}
}
