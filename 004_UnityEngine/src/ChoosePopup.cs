/*
 * A two-button confirm/cancel popup. Create finds the OK and Cancel buttons, wires them to Confirm
 * and Cancel, and loads two button sprites. GetInfo then sets the message, both callbacks and the
 * sprites before the popup is used. Either click closes the panel, runs its stored callback if it
 * is not null, then plays the click sound.
 */
using DG.Tweening;
using Protocols;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChoosePopup : UIControllerBase
{
    Button btnClose;
    Button btnConfirm;
    Text text;

    Action action;
    Action refuse;

    Image btnColor;
    Image btnConfirmColor;

    /// <summary>
    /// Index 0 holds the cancel sprite and index 1 the confirm sprite in the default pairing;
    /// GetInfo swaps them when asked.
    /// </summary>
    Sprite[] bg = new Sprite[2];
    public override void Create()
    {
        base.Create();

        btnConfirm = transform.Find("BtnOk").GetComponent<Button>();
        btnConfirm.onClick.AddListener(Confirm);

        btnClose = transform.Find("BtnCancel").GetComponent<Button>();

        bg[0] = UnityEngineExt.AtlasManager.LoadSprite("Atlas_UI_Main@m_btn_quxiao");
        bg[1] = UnityEngineExt.AtlasManager.LoadSprite("Atlas_UI_Main@m_btn_queding");

        text = transform.Find("Text").GetComponent<Text>();
        btnClose.onClick.AddListener(Cancel);

        btnColor = btnClose.GetComponent<Image>();
        btnConfirmColor = btnConfirm.GetComponent<Image>();
    }
    public override void Show()
    {
        base.Show();
    }
    public void GetInfo(string str, Action action, Action refuseAction, bool changeBtnColor = false)
    {
        // Sprites go back to the default pairing on every call, so a swap requested by an earlier
        // call does not carry over.
        btnConfirmColor.overrideSprite = bg[1];
        btnColor.overrideSprite = bg[0];
        if (changeBtnColor)
        {
            btnConfirmColor.overrideSprite = bg[0];
            btnColor.overrideSprite = bg[1];
        }
        text.text = str;
        this.action = action;
        this.refuse = refuseAction;
    }
    void OnConfirmClick(Action a)
    {
        UIManager.CloseUI(panelInfo);
        if (a != null)
            a();
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
    void OnConfirmClick1(Action a)
    {
        UIManager.CloseUI(panelInfo);
        if (a != null)
            a();
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    #region UI Function

    void Confirm()
    {
        OnConfirmClick(action);
    }

    void Cancel()
    {
        OnConfirmClick1(refuse);
    }

    #endregion
}
