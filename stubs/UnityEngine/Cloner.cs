// A plain stand-in for the Unity engine (not Unity's code): Instantiate's deep copy, and the
// serializer's empty lists for list fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly) yield return f;
				}
			}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		// Unity's serializer gives each list field an empty list.
		internal static void FillLists(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in Serialized(c.GetType()))
			{
				if (IsList(f.FieldType) && f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.self = false;
			copy.transform.Attach(parent);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			copy.self = source.self;
			Engine.Activation(copy, false);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			go.self = source.self;
			Transform from = source.transform, to = go.transform;
			map[from] = to;
			to.localPos = from.localPos;
			to.localRot = from.localRot;
			to.localScaleValue = from.localScaleValue;
			((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
			if (parent != null) to.Attach(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = go;
				go.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in from.children) CopyTree(child.gameObject, to, map);
			return go;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			return value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (to is Behaviour b) b.enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool ours = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					if (!ours && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object value = f.GetValue(from);
					Type ft = f.FieldType;
					// Copies only lists, arrays, value types, strings and Object references; a
					// field of another reference type, such as a [Serializable] class, keeps the
					// clone's constructor value, while Unity's Instantiate copies it.
					if (value is IList list && (IsList(ft) || ft.IsArray))
					{
						IList made = ft.IsArray ? Array.CreateInstance(ft.GetElementType(), list.Count) : (IList)Activator.CreateInstance(ft);
						for (int i = 0; i < list.Count; i++)
						{
							if (ft.IsArray) made[i] = Map(list[i], map);
							else made.Add(Map(list[i], map));
						}
						f.SetValue(to, made);
					}
					else if (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft))
					{
						f.SetValue(to, Map(value, map));
					}
				}
			}
		}
	}
}
