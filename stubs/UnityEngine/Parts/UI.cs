// Stand-in for UnityEngine.UI (Unity engine): uGUI components that hold their values and draw nothing.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		// 親の CanvasGroup が止めていれば押せない (Unity と同じ)
		public bool IsInteractable()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				// Unity stops this climb at a group with ignoreParentGroups set; this stub has no
				// such flag.
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && !g.interactable) return false;
			}
			return interactable;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		// クリック: 表示されていて押せる時だけ onClick を呼ぶ
		public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && IsInteractable()) onClick.Invoke(); }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public float minValue = 0f, maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		[SerializeField] float m_Value;
		// 値を変えると onValueChanged を呼ぶ
		public float value
		{
			get { return m_Value; }
			set
			{
				// Unlike Unity, there is no wholeNumbers flag, so the value is never rounded.
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	// シーンに置いた入力欄: 入力が終わると onEndEdit を呼ぶ (LobbyTestGame.DebugCardInput)
	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }
		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();
	}

	public class Dropdown : Selectable
	{
		public class DropdownEvent : UnityEvent<int> { }
		public DropdownEvent onValueChanged = new DropdownEvent();
		[SerializeField] int m_Value;
		// 値を変えると onValueChanged を呼ぶ
		public int value { get { return m_Value; } set { if (value == m_Value) return; m_Value = value; onValueChanged.Invoke(value); } }
	}
}
