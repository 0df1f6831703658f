// A plain stand-in for the Unity engine (not Unity's code): objects, components and their
// lifecycle, kept as plain as the scripts allow. Departures from Unity: Transform.Find makes a
// child that is missing, and GetComponent<T>() adds a component that is missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent);
		}

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.destroyQueue.Add(obj);
		}
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal bool asset;
		int objectLayer;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		internal GameObject(string name, bool asAsset = false)
		{
			this.name = name;
			asset = asAsset;
			// Every object gets a RectTransform here, so casting any transform to RectTransform
			// succeeds. In Unity a plain object has a Transform, and only UI objects have a
			// RectTransform.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public int layer
		{
			get { return objectLayer; }
			set { objectLayer = value; }
		}

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get
			{
				if (asset || destroyed || !self) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool before = activeInHierarchy;
			self = value;
			Engine.Activation(this, before);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			Cloner.FillLists(c);
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			Component c = Find(typeof(T));
			if (c == null && !typeof(T).IsAbstract) c = AddComponent(typeof(T));
			return (T)c;
		}

		// Calls a method of this name on every component, as Unity's messages do.
		internal void Send(string methodName, object arg)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				Engine.Call(c, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return owner.tag == tag;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (owner.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool awoken;
		internal bool started;
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal object waiting;
		internal float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invocations = new List<Engine.Invocation>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// When no method has this name, m is null and the Invoke call throws a
			// NullReferenceException. Unity logs that the coroutine could not be started and
			// carries on.
			return Engine.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines)
			{
				if (c.methodName == methodName) c.done = true;
			}
		}

		public void Invoke(string methodName, float time)
		{
			invocations.Add(new Engine.Invocation { method = methodName, at = Time.time + time, repeat = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Engine.Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			invocations.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invocations.RemoveAll(i => i.method == methodName);
		}
	}
}
