// A plain stand-in for the Unity engine (not Unity's code): the player loop that the host drives.
// Frames of 1/60 s; Awake, OnEnable/OnDisable, Start, FixedUpdate, Update, OnDestroy by reflection;
// coroutines and Invoke on scaled time; Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			internal string method;
			internal float at;
			internal float repeat;
		}

		internal const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static Action<Exception> report = e => Console.WriteLine("EXCEPTION " + e);
		internal static float unscaledTime;
		static float fixedDue;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static object Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				report(e.InnerException);
			}
			return null;
		}

		internal static void Call(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			object result = Call(c, m, null);
			if (result is IEnumerator routine && c is MonoBehaviour mb) Start(mb, routine, null);
		}

		// Awake (once) and OnEnable for a component whose object is active in the hierarchy; a
		// ParticleSystem plays, as with Unity's default playOnAwake.
		internal static void Wake(Component c)
		{
			if (c is ParticleSystem ps) ps.Play();
			if (!(c is Behaviour b)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void Walk(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.transform.children.ToArray()) Walk(t.gameObject, into);
		}

		// Sends Awake/OnEnable or OnDisable to the objects under go whose activeInHierarchy changed.
		internal static void Activation(GameObject go, bool before)
		{
			if (go.activeInHierarchy == before) return;
			List<GameObject> all = new List<GameObject>();
			Walk(go, all);
			foreach (GameObject o in all)
			{
				if (!o.activeSelf && o != go) continue;
				foreach (Component c in o.components.ToArray())
				{
					if (before)
					{
						if (c is Behaviour b && b.enabled && b.awoken) Call(b, "OnDisable");
						if (c is MonoBehaviour mb)
						{
							mb.routines.Clear();
							mb.invocations.Clear();
						}
					}
					else if (o.activeInHierarchy)
					{
						Wake(c);
					}
				}
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(owner, routine, methodName);
			// A coroutine on an inactive object is handed back without ever running; Unity instead
			// refuses to start it and logs an error.
			if (!owner.gameObject.activeInHierarchy) return co;
			owner.routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.done && co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					report(e);
					co.done = true;
					return;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator inner)
				{
					co.stack.Push(inner);
					continue;
				}
				co.waiting = y;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waiting is WaitForSeconds) return Time.time >= co.resumeAt;
			if (co.waiting is Coroutine other) return other.done;
			// Any other yielded value resumes on the next frame's coroutine pass after Update;
			// Unity resumes WaitForEndOfFrame and WaitForFixedUpdate at other points of the frame.
			return true;
		}

		static List<MonoBehaviour> Live()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray())
			{
				if (r.activeInHierarchy) Walk(r, all);
			}
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in all)
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components)
				{
					if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) live.Add(mb);
				}
			}
			return live;
		}

		static bool Running(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// One frame of the player loop.
		internal static void Frame()
		{
			Time.fixedStep = false;
			Time.deltaTimeValue = FrameTime * Time.timeScale;
			Time.timeValue += Time.deltaTimeValue;
			unscaledTime += FrameTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && Running(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			fixedDue += Time.deltaTimeValue;
			Time.fixedStep = true;
			while (fixedDue >= 0.02f)
			{
				fixedDue -= 0.02f;
				foreach (MonoBehaviour mb in live)
				{
					if (Running(mb)) Call(mb, "FixedUpdate");
				}
			}
			Time.fixedStep = false;
			foreach (MonoBehaviour mb in live)
			{
				if (Running(mb) && mb.started) Call(mb, "Update");
			}
			foreach (MonoBehaviour mb in live)
			{
				foreach (Invocation i in mb.invocations.ToArray())
				{
					if (!Running(mb) || !mb.invocations.Contains(i) || Time.time < i.at) continue;
					if (i.repeat < 0) mb.invocations.Remove(i);
					else i.at += i.repeat;
					Call(mb, i.method);
				}
				foreach (Coroutine co in mb.routines.ToArray())
				{
					if (!co.done && Running(mb) && Ready(co)) Step(co);
				}
				mb.routines.RemoveAll(co => co.done);
			}
			EndOfFrame();
		}

		internal static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o.destroyed) continue;
				if (o is Component c)
				{
					// Destroying a Transform is skipped silently here; Unity refuses it with an
					// error.
					if (c is Transform) continue;
					Finish(c);
					c.gameObject.components.Remove(c);
				}
				else if (o is GameObject go)
				{
					bool before = go.activeInHierarchy;
					go.self = false;
					Activation(go, before);
					List<GameObject> all = new List<GameObject>();
					Walk(go, all);
					foreach (GameObject each in all)
					{
						foreach (Component comp in each.components.ToArray()) Finish(comp);
						each.destroyed = true;
					}
					go.transform.Attach(null);
					roots.Remove(go);
				}
				else
				{
					o.destroyed = true;
				}
			}
		}

		static void Finish(Component c)
		{
			if (c is Behaviour b && b.awoken)
			{
				if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			if (c is MonoBehaviour mb)
			{
				mb.routines.Clear();
				mb.invocations.Clear();
			}
			c.destroyed = true;
		}
	}
}
