/*
 * Plays a script of text commands against the game code: Run reads a line, splits it with Words
 * and hands it to Command. Commands reach objects by slash paths from a root (Object) and
 * components by type name (Part, which adds a missing one). Value converts each text argument to
 * the type it is needed as. Time moves only through wait and touch, which call Engine.Frame. A
 * failed command is printed and counted for the exit code, but an exception from game code called
 * by reflection goes to Engine.report instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Does Unity's part for the scripts: the first scene, frames, and the commands that stand for what
// a player (buttons, touches) or the engine (animation events, a clip's end state) does.
public class Runner
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	// The first scene: the Canvas with its managers, and the loading screen.
	public void MakeFirstScene()
	{
		// When GAME_SEED is set, UnityEngine.Random draws from a System.Random seeded with it, so
		// random draws repeat from run to run.
		string seed = Environment.GetEnvironmentVariable("GAME_SEED");
		if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.source = new System.Random(int.Parse(seed));
		GameObject canvas = new GameObject { name = "Canvas" };
		canvas.SetActive(false);
		canvas.transform.position = new Vector3(0, 0, 100);
		canvas.AddComponent<CanvasScaler>();
		canvas.AddComponent<AudioMgr>();
		canvas.AddComponent<PoolMgr>();
		canvas.AddComponent<CanvasMgr>();
		Transform loading = canvas.transform.Find("Loading");
		loading.gameObject.AddComponent<LoadingMgr>();
		loading.Find("ChangeToStart").gameObject.SetActive(false);
		canvas.SetActive(true);
	}

	public int Run(TextReader input)
	{
		int failures = 0;
		string line;
		int number = 0;
		while ((line = input.ReadLine()) != null)
		{
			number++;
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try
			{
				Command(Words(line));
			}
			catch (TargetInvocationException e)
			{
				// A method run by reflection (call, or a property setter in set) wraps its
				// exception; the inner one is reported like game code's own errors and is not
				// counted as a failure.
				Engine.report(e.InnerException);
			}
			catch (Exception e)
			{
				// Anything else, such as a bad number, an unknown path or member, or a missing
				// word, counts as a failure, and later lines still run.
				failures++;
				Console.WriteLine("ERROR line " + number + ": " + e.Message);
			}
		}
		return failures == 0 ? 0 : 1;
	}

	/// <summary>
	/// Splits at whitespace outside double quotes and keeps the quotes in the word, so Value can
	/// tell quoted text from a path: call X Text.Set "a b" 2 gives five words, the fourth being "a
	/// b" with its quotes.
	/// </summary>
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char ch in line)
		{
			if (ch == '"')
			{
				quoted = !quoted;
				word = word ?? new StringBuilder();
				word.Append(ch);
			}
			else if (char.IsWhiteSpace(ch) && !quoted)
			{
				if (word != null) words.Add(word.ToString());
				word = null;
			}
			else
			{
				word = (word ?? new StringBuilder()).Append(ch);
			}
		}
		if (word != null) words.Add(word.ToString());
		return words;
	}

	void Command(List<string> w)
	{
		switch (w[0])
		{
			case "wait":
				// Seconds become frames at 60 a second: wait 0.5 runs 30 frames, and wait 0.005
				// rounds 0.3 to 0 and runs none.
				int frames = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60);
				for (int i = 0; i < frames; i++) Engine.Frame();
				break;
			case "call":
				Call(Object(w[1]), w[2], w.Skip(3).ToList());
				break;
			case "click":
				Object(w[1]).GetComponent<Button>().onClick.Invoke();
				break;
			case "down":
				// Each component with the handler gets an empty PointerEventData; ToList copies
				// the list first, so a handler that adds or removes components doesn't break the
				// loop.
				foreach (IPointerDownHandler h in Object(w[1]).components.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(new PointerEventData());
				break;
			case "up":
				foreach (IPointerUpHandler h in Object(w[1]).components.OfType<IPointerUpHandler>().ToList()) h.OnPointerUp(new PointerEventData());
				break;
			case "touch":
				// Input.touches holds the touch only for the one frame run here, and is then
				// cleared.
				Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Number(w[1]), Number(w[2])) });
				Engine.Frame();
				Input.touches.Clear();
				break;
			case "set":
				Set(Object(w[1]), w[2], w[3]);
				break;
			case "new":
				New(w[1], w.Skip(2));
				break;
			case "show":
				Show(Object(w[1]));
				break;
			default:
				throw new InvalidDataException("unknown command " + w[0]);
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// A path from a root object: Canvas/Start/Menus; a part #N is the child at index N (for rows of one name).
	static GameObject Object(string path)
	{
		string[] parts = path.Split('/');
		GameObject root = Engine.roots.FirstOrDefault(r => r.name == parts[0]);
		if (root == null) throw new InvalidDataException("no root object " + parts[0]);
		Transform t = root.transform;
		// Indexes count from 0: Canvas/List/#2 is List's third child.
		foreach (string part in parts.Skip(1)) t = part.StartsWith("#") ? t.GetChild(int.Parse(part.Substring(1))) : t.Find(part);
		return t.gameObject;
	}

	static Component Part(GameObject go, string typeName)
	{
		if (typeName == "Transform" || typeName == "RectTransform") return go.transform;
		Type type = Resources.ComponentType(typeName);
		if (type == null) throw new InvalidDataException("no component type " + typeName);
		// A missing component is added, so call or set on one the object lacks creates it first;
		// new adds its types this way.
		return go.Find(type) ?? go.AddComponent(type);
	}

	static void Call(GameObject go, string target, List<string> args)
	{
		string[] cm = target.Split('.');
		Component c = Part(go, cm[0]);
		// Picks the first method with that name and argument count; with overloads of equal count,
		// GetMethods' order decides, and that order is not defined.
		MethodInfo m = c.GetType().GetMethods(All).FirstOrDefault(x => x.Name == cm[1] && x.GetParameters().Length == args.Count);
		if (m == null) throw new InvalidDataException("no method " + target + " with " + args.Count + " arguments");
		ParameterInfo[] ps = m.GetParameters();
		object[] values = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++) values[i] = Value(ps[i].ParameterType, args[i]);
		m.Invoke(c, values);
	}

	/// <summary>
	/// Order matters: an AudioClip parameter loads the named clip, quotes removed, before quoted
	/// text is taken as a string; quoted text for any other type stays a string, and the invoke
	/// then throws an ArgumentException, which counts as a failure.
	/// </summary>
	static object Value(Type type, string text)
	{
		if (type == typeof(AudioClip)) return Resources.Load(text.Trim('"'), type);
		if (text.StartsWith("\"")) return text.Trim('"');
		if (type == typeof(GameObject)) return Object(text);
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Object(text);
			return type == typeof(Transform) ? go.transform : go.Find(type);
		}
		if (type == typeof(bool)) return bool.Parse(text);
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
		{
			// Comma-separated, invariant culture: 1,2 gives Vector3 (1,2,0), a Color of 1,0,0 gets
			// alpha 1, and a Vector2 given one number throws.
			float[] v = text.Split(',').Select(Number).ToArray();
			if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
			if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1);
			return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
		}
		if (type == typeof(string)) return text;
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Set(GameObject go, string target, string text)
	{
		string[] cm = target.Split('.');
		if (cm[0] == "GameObject" && cm[1] == "active")
		{
			go.SetActive(bool.Parse(text));
			return;
		}
		Component c = Part(go, cm[0]);
		// A property is tried before a field of that name; a property without a setter makes
		// SetValue throw, which counts as a failure.
		PropertyInfo p = c.GetType().GetProperty(cm[1], All);
		if (p != null)
		{
			p.SetValue(c, Value(p.PropertyType, text));
			return;
		}
		FieldInfo f = c.GetType().GetField(cm[1], All);
		if (f == null) throw new InvalidDataException("no member " + target);
		f.SetValue(c, Value(f.FieldType, text));
	}

	static void New(string path, IEnumerable<string> typeNames)
	{
		// Canvas/Start/Box makes Box under Canvas/Start; with no slash, cut is -1 and the object
		// gets no parent.
		int cut = path.LastIndexOf('/');
		GameObject go = new GameObject { name = path.Substring(cut + 1) };
		if (cut > 0) go.transform.SetParent(Object(path.Substring(0, cut)).transform, false);
		foreach (string typeName in typeNames) Part(go, typeName);
	}

	static string V(Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
	}

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine("[show] " + go.name + ": active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy
			+ " pos=" + V(t.localPosition) + " world=" + V(t.position) + " rot=" + V(t.eulerAngles) + " scale=" + V(t.localScale)
			+ " size=" + V(new Vector3(((RectTransform)t).sizeDelta.x, ((RectTransform)t).sizeDelta.y, 0)) + " tag=" + go.tag + " layer=" + go.layer);
		Console.WriteLine("[show]   children: " + string.Join(", ", t.children.Select(c => c.name + (c.gameObject.activeSelf ? "" : "(off)"))));
		foreach (Component c in go.components)
		{
			if (c is Transform) continue;
			Console.WriteLine("[show]   " + c.GetType().Name + ": " + Describe(c));
		}
	}

	static string Describe(Component c)
	{
		string s = c is Behaviour b ? "enabled=" + b.enabled : "";
		switch (c)
		{
			case Image i: return s + " sprite=" + (i.sprite == null ? "none" : i.sprite.name) + " color=" + i.color;
			case Text x: return s + " text=\"" + x.text + "\" color=" + x.color;
			case Slider sl: return s + " value=" + sl.value.ToString(CultureInfo.InvariantCulture);
			case Scrollbar sb: return s + " value=" + sb.value.ToString(CultureInfo.InvariantCulture);
			case InputField f: return s + " text=\"" + f.text + "\"";
			case Animator a: return s + " trigger=" + a.lastTrigger + " state=" + a.state + " bools=" + string.Join(",", a.bools.Select(p => p.Key + ":" + p.Value));
			case AudioSource au: return s + " clip=" + (au.clip == null ? "none" : au.clip.name) + " isPlaying=" + au.isPlaying + " loop=" + au.loop
				+ " pitch=" + au.pitch.ToString("0.###", CultureInfo.InvariantCulture);
			case ParticleSystem ps: return "alive=" + ps.IsAlive();
			case BoxCollider bc: return "size=" + V(bc.size);
		}
		return s;
	}
}
