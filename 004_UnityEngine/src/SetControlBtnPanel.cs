using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The control-button layout screen (UIInfo.SetControlBtnPanel, opened from the settings). It shows
/// the battle control layout that PlayerPrefData.ControlMode picks, under the same container and
/// button names as BattleUIBtn, and each movable button follows the pointer through
/// DragControlBtnPos. Save writes the positions BattleUIBtn places the buttons at in the next
/// battle; Reset moves them back to the standard positions BattleUIBtn recorded in the first one.
/// </summary>
public class SetControlBtnPanel : UIControllerBase
{
    // Indexed by ControlMode, as in BattleUIBtn.SetByPlayerPref.
    private static readonly string[] Containers = { "SpeedUp1Container", "SpeedUp2Container", "LeftContainer", "RightContainer" };

    // Per layout: movable button and the PlayerPrefData property holding its position. The
    // standard position is the property of the same name prefixed with "Standard".
    private static readonly string[][] Buttons =
    {
        new[] { "btn_LeftOp", nameof(PlayerPrefData.SpeedUp1_ControlLeftPos), "btn_Right", nameof(PlayerPrefData.SpeedUp1_ControlRightPos),
                "btn_SpeedUpL", nameof(PlayerPrefData.SpeedUp1_ControlSpeedUpLeftPos), "btn_SpeedUpR", nameof(PlayerPrefData.SpeedUp1_ControlSpeedUpRightPos) },
        new[] { "L_btn_Fire1", nameof(PlayerPrefData.SpeedUp2_ControlLeftPos0), "btn_Fire1", nameof(PlayerPrefData.SpeedUp2_ControlRightPos0),
                "L_btn_Fire2", nameof(PlayerPrefData.SpeedUp2_ControlLeftPos1), "btn_Fire2", nameof(PlayerPrefData.SpeedUp2_ControlRightPos1),
                "btn_SpeedUpL", nameof(PlayerPrefData.SpeedUp2_ControlSpeedUpLeftPos), "btn_SpeedUpR", nameof(PlayerPrefData.SpeedUp2_ControlSpeedUpRightPos) },
        new[] { "btn_LeftOp", nameof(PlayerPrefData.LeftControlLeftPos), "btn_Right", nameof(PlayerPrefData.LeftControlRightPos),
                "Rocker", nameof(PlayerPrefData.LeftControlRockerPos), "btn_SpeedUp", nameof(PlayerPrefData.LeftControlSpeedUpPos) },
        new[] { "btn_LeftOp", nameof(PlayerPrefData.RightControlLeftPos), "btn_Right", nameof(PlayerPrefData.RightControlRightPos),
                "Rocker", nameof(PlayerPrefData.RightControlRockerPos), "btn_SpeedUp", nameof(PlayerPrefData.RightControlSpeedUpPos) },
    };

    private int m_mode = -1;

    public override void Create()
    {
        base.Create();
        transform.Find("SaveBtn").GetComponent<Button>().onClick.AddListener(OnSaveClicked);
        transform.Find("ResetBtn").GetComponent<Button>().onClick.AddListener(OnResetClicked);
        transform.Find("CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseClicked);
    }

    public override void Show()
    {
        base.Show();
        // Only the chosen layout is shown; a ControlMode outside 0-3 shows none.
        m_mode = PlayerPrefData.ControlMode;
        for (int i = 0; i < Containers.Length; i++)
        {
            transform.Find(Containers[i]).gameObject.SetActive(i == m_mode);
        }
        if (m_mode < 0 || m_mode >= Containers.Length)
        {
            return;
        }

        string[] buttons = Buttons[m_mode];
        bool allSaved = true;
        for (int i = 0; i < buttons.Length; i += 2)
        {
            Transform button = GetButton(buttons[i]);
            if (button.GetComponent<DragControlBtnPos>() == null)
            {
                button.gameObject.AddComponent<DragControlBtnPos>();
            }
            allSaved &= !string.IsNullOrEmpty(GetPos(buttons[i + 1]));
        }
        // As in BattleUIBtn, saved positions are used only when every one of the layout is set.
        for (int i = 0; allSaved && i < buttons.Length; i += 2)
        {
            GetButton(buttons[i]).position = Utility.StringToVector3(GetPos(buttons[i + 1]));
        }
    }

    /// <summary>
    /// BattleUIBtn moves the rocker's parent, so the rocker is dragged and stored the same way.
    /// </summary>
    private Transform GetButton(string name)
    {
        Transform button = transform.Find(Containers[m_mode]).Find(name);
        return name == "Rocker" ? button.parent : button;
    }

    private static string GetPos(string key)
    {
        return (string)typeof(PlayerPrefData).GetProperty(key).GetValue(null);
    }

    private void OnSaveClicked()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (m_mode >= 0 && m_mode < Containers.Length)
        {
            string[] buttons = Buttons[m_mode];
            for (int i = 0; i < buttons.Length; i += 2)
            {
                typeof(PlayerPrefData).GetProperty(buttons[i + 1]).SetValue(null, Utility.Vector3ToString(GetButton(buttons[i]).position));
            }
        }
        UIManager.CloseUI(panelInfo);
    }

    private void OnResetClicked()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (m_mode < 0 || m_mode >= Containers.Length)
        {
            return;
        }
        // A button whose standard position was never recorded stays where it is.
        string[] buttons = Buttons[m_mode];
        for (int i = 0; i < buttons.Length; i += 2)
        {
            string standard = GetPos("Standard" + buttons[i + 1]);
            if (!string.IsNullOrEmpty(standard))
            {
                GetButton(buttons[i]).position = Utility.StringToVector3(standard);
            }
        }
    }

    private void OnCloseClicked()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        UIManager.CloseUI(panelInfo);
    }
}
