// A plain stand-in for the Unity engine (not Unity's code): the transform hierarchy.
// Departure from Unity: Find makes the child when there is none, as the scene would have held it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos = Vector3.zero;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScaleValue;
				return parentTransform == null ? s : Vector3.Scale(parentTransform.lossyScale, s);
			}
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * Vector3.Scale(localScaleValue, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Divide(v.x, localScaleValue.x), Divide(v.y, localScaleValue.y), Divide(v.z, localScaleValue.z));
		}

		static float Divide(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.name == part && !c.destroyed)
					{
						next = c;
						break;
					}
				}
				if (next == null)
				{
					GameObject made = new GameObject(part, t.gameObject.asset);
					made.transform.Attach(t);
					next = made.transform;
				}
				t = next;
			}
			return t;
		}

		// Hangs this transform under p (or at the scene's root) without touching its local values.
		internal void Attach(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Engine.roots.Remove(gameObject);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			else if (!gameObject.asset) Engine.roots.Add(gameObject);
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool before = gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			Attach(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScaleValue = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
			}
			Engine.Activation(gameObject, before);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public int GetSiblingIndex()
		{
			return parentTransform == null ? Engine.roots.IndexOf(gameObject) : parentTransform.children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// Root objects keep their place here because the call returns at once, while Unity
			// also reorders root objects within their scene.
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulers)
		{
			localRot = localRot * Quaternion.Euler(eulers);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPos.x, localPos.y); }
			set { localPos = new Vector3(value.x, value.y, localPos.z); }
		}

		public Rect rect
		{
			// The rectangle is always centred and sized by sizeDelta alone, which matches Unity
			// only when the pivot is at the centre and the anchors meet at one point. For example,
			// sizeDelta (100, 40) gives x -50, y -20, width 100, height 40.
			get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
		}
	}
}
