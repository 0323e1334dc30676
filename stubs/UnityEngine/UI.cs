// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): plain holders of their state; buttons,
// toggles and sliders call their listeners when the host taps, flips or slides them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal List<Delegate> posluchaci = new List<Delegate>();
		// A copy for a cloned object: listeners whose target lies inside the clone point at the clone.
		internal UnityEventBase Klon(Func<Delegate, Delegate> premapuj) {
			var k = (UnityEventBase)MemberwiseClone();
			k.posluchaci = posluchaci.Select(premapuj).ToList();
			return k;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { posluchaci.Add(call); }
		public void Invoke() { foreach (UnityAction a in posluchaci.ToList()) Zavolej(() => a()); }
		internal static void Zavolej(Action a) {
			try { a(); } catch (Exception e) { EngineHost.Chyba(e); }
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { posluchaci.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in posluchaci.ToList()) UnityEvent.Zavolej(() => a(arg0)); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public sealed class Canvas : Behaviour { }

	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class MaskableGraphic : Graphic { }
	public sealed class Text : MaskableGraphic { public string text = ""; }
	public sealed class Image : MaskableGraphic
	{
		[SerializeField] float m_FillAmount = 1f;
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
	}
	public sealed class RawImage : MaskableGraphic { public Texture texture; }

	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
		public float colorMultiplier, fadeDuration;
		/// <summary>
		/// Unity's defaults differ from these: its highlighted, pressed and disabled colours are
		/// light greys, and its disabled colour has half alpha.
		/// </summary>
		public static ColorBlock defaultColorBlock {
			get { return new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.gray, disabledColor = Color.gray, colorMultiplier = 1f, fadeDuration = 0.1f }; }
		}
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public ColorBlock colors = ColorBlock.defaultColorBlock;
	}

	public sealed class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public sealed class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn;
		public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
	}

	public sealed class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f, maxValue = 1f;
		[SerializeField] float m_Value;
		public float value {
			get { return m_Value; }
			// Unlike Unity's Slider, this stub has no whole-numbers option, so the value is only
			// clamped, never rounded.
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
		}
	}
}
