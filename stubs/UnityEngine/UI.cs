// Stand-in for Unity's uGUI (UnityEngine.UI: Graphic, Image, Text, Button, Slider) and UnityEngine.Events (UnityEvent, UnityAction).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public CanvasRenderer canvasRenderer
		{
			get { var r = GetComponent<CanvasRenderer>(); return r is null ? gameObject.AddComponent<CanvasRenderer>() : r; }
		}
		// Moves the alpha linearly from its current value to alpha over duration (at once when duration <= 0).
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.Fade(alpha, duration);
	}

	public class Image : Graphic { public Sprite sprite; }
	public class Text : Graphic { public string text; }

	public class Selectable : MonoBehaviour { public bool interactable = true; }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float _value;
		public float value
		{
			get => _value;
			set
			{
				float v = Mathf.Clamp01(value);
				if (v == _value) return;
				_value = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// Listeners run in the order added, over a copy (a listener may remove itself).
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}
