/*
 * Toggles a debug panel after four button presses inside a two-second window. The click handler
 * only raises a flag, which Update consumes once per frame; the fourth counted press flips the
 * panel, forces it opaque and stores the debug setting. GetData must supply the panel before then.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSwitch : MonoBehaviour
{
	private float s_t = 2;
	private int s_count;
	private Transform s_DebugPanel;
	private Button s_Btn;
	private bool s_Click;

	void Awake()
	{
		s_Btn = transform.GetComponent<Button>();
		InitListener();
	}

	private void InitListener()
	{
		s_Btn.onClick.RemoveAllListeners();
		s_Btn.onClick.AddListener(OnBtnClick);
	}

	public void GetData(Transform debug)
	{
		s_DebugPanel = debug;
	}

	void Update()
	{
		// The window only runs once a press has been counted, and when it expires the count drops
		// back to zero.
		if(s_count > 0)
		{
			if(s_t > 0)
				s_t -= Time.smoothDeltaTime;
			else
				ResetCount();
		}
		if(!s_Click)
		{
			return;
		}
		s_Click = false;
		s_count++;
		if(s_count != 4)
		{
			return;
		}
		ResetCount();
		s_DebugPanel.gameObject.SetActive(!s_DebugPanel.gameObject.activeSelf);
		s_DebugPanel.GetComponent<CanvasGroup>().alpha = 1;
		// The flag is set from the panel state after the toggle, so DebugMgr becomes "Off" while
		// the panel is shown.
		if(s_DebugPanel.gameObject.activeSelf)
		{
			PlayerPrefData.DebugMgr = "Off";
		}
		else
		{
			PlayerPrefData.DebugMgr = "On";
		}
	}

	private void ResetCount()
	{
		s_t = 2;
		s_count = 0;
	}

	private void OnBtnClick()
	{
		s_Click = true;
	}
}
