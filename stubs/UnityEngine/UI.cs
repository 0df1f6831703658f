// A plain stand-in for Unity's UI library, events and pointer events (not Unity's code): each
// component keeps what a player would see; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		internal void Invoke()
		{
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public bool preserveAspect { get; set; }

		public void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = sprite.size;
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		readonly ButtonClickedEvent clicked = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return clicked; } }
	}

	public class Slider : Behaviour
	{
		float current;

		public float value
		{
			get { return current; }
			// The range is fixed at 0 to 1, whereas Unity's Slider clamps to its minValue and
			// maxValue, which default to 0 and 1.
			set { current = Mathf.Clamp(value, 0, 1); }
		}
	}

	public class Scrollbar : Behaviour
	{
		float current;

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, 0, 1); }
		}
	}

	public class InputField : Behaviour
	{
		string m_Text = "";

		// As in Unity, null is kept as an empty string.
		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }

		public Graphic placeholder
		{
			get { return transform.Find("Placeholder").GetComponent<Text>(); }
		}
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content
		{
			get { return (RectTransform)transform.Find("Viewport/Content"); }
		}

		public float verticalNormalizedPosition { get; set; }
	}

	public class CanvasScaler : Behaviour
	{
		public enum ScaleMode
		{
			ConstantPixelSize,
			ScaleWithScreenSize,
			ConstantPhysicalSize
		}

		public float matchWidthOrHeight { get; set; }
		public ScaleMode uiScaleMode { get; set; }
	}
}
