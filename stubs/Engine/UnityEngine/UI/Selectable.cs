// Stand-in for the engine UI package's controls: Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, InputField, Dropdown. They hold their values and raise their events.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		/// <summary>True when a pointer may act on it: active, enabled and interactable.</summary>
		internal bool IsInteractable() { return IsActive() && interactable; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsInteractable()) m_OnClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool m_IsOn;
		ToggleGroup m_Group;

		/// <summary>Setting a new value raises onValueChanged; turning on a toggle of a group turns the others of the group off.</summary>
		public bool isOn { get { return m_IsOn; } set { Set(value); } }

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				m_Group = value;
				if (m_Group != null && IsActive())
				{
					m_Group.Register(this);
					if (m_IsOn) m_Group.TurnOthersOff(this);
				}
			}
		}

		void Set(bool value)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (value && m_Group != null && IsActive()) m_Group.TurnOthersOff(this);
			onValueChanged.Invoke(value);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (m_Group != null) m_Group.Register(this);
		}

		/// <summary>A click flips the toggle, except that the toggle that is on in a group stays on.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsInteractable()) return;
			if (m_IsOn && m_Group != null) return;
			Set(!m_IsOn);
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		// May also hold toggles that left the group, were disabled or destroyed; each use filters them.
		readonly List<Toggle> m_Toggles = new List<Toggle>();

		internal void Register(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }

		internal void TurnOthersOff(Toggle on)
		{
			m_Toggles.RemoveAll(t => t == null || t.group != this);
			foreach (var t in m_Toggles.ToArray())
				if (t != on && t.IsActive() && t.isOn) t.isOn = false;
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		SliderEvent m_OnValueChanged = new SliderEvent();
		float m_Min, m_Max = 1f, m_Value;

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public float minValue { get { return m_Min; } set { m_Min = value; Set(m_Value); } }
		public float maxValue { get { return m_Max; } set { m_Max = value; Set(m_Value); } }
		/// <summary>Clamped to [minValue, maxValue]; a change raises onValueChanged.</summary>
		public float value { get { return m_Value; } set { Set(value); } }

		void Set(float v)
		{
			v = m_Min <= m_Max ? Mathf.Clamp(v, m_Min, m_Max) : Mathf.Clamp(v, m_Max, m_Min);
			if (v == m_Value) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }

		ScrollEvent m_OnValueChanged = new ScrollEvent();
		float m_Value;

		public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		/// <summary>Clamped to [0, 1]; a change raises onValueChanged.</summary>
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (v == m_Value) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }

		OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		SubmitEvent m_OnEndEdit = new SubmitEvent();
		string m_Text = "";

		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		/// <summary>A change raises onValueChanged with the new text.</summary>
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (v == m_Text) return;
				m_Text = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}

	public class Dropdown : Selectable, IPointerClickHandler
	{
		public class DropdownEvent : UnityEvent<int> { }

		public class OptionData
		{
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}

		DropdownEvent m_OnValueChanged = new DropdownEvent();
		List<OptionData> m_Options = new List<OptionData>();
		int m_Value;

		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public List<OptionData> options { get { return m_Options; } }
		/// <summary>Index of the chosen option, clamped to the option list; a change raises onValueChanged.</summary>
		public int value { get { return m_Value; } set { Set(value); } }

		public void AddOptions(List<string> texts) { foreach (var t in texts) m_Options.Add(new OptionData(t)); }
		public void ClearOptions() { m_Options.Clear(); m_Value = 0; }

		/// <summary>A click opens the option list, as the engine does: a "Dropdown List" child with one button per option, "Item i: text", whose click chooses it and closes the list.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsInteractable() || transform.FindPath("Dropdown List", false) != null) return;
			var list = new GameObject("Dropdown List");
			list.transform.SetParent(transform, false);
			for (int i = 0; i < m_Options.Count; i++)
			{
				int index = i;
				var item = new GameObject("Item " + i + ": " + m_Options[i].text);
				item.transform.SetParent(list.transform, false);
				item.AddComponent<Button>().onClick.AddListener(() => { Destroy(list); Set(index); });
			}
		}

		void Set(int v)
		{
			v = Mathf.Clamp(v, 0, Mathf.Max(0, m_Options.Count - 1));
			if (v == m_Value) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}
}
