/*
 * A one-button message popup: GetInfo stores the text and an action, and clicking OK runs that
 * stored action and then plays the click sound.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ErrorPopup : UIControllerBase
{
    Button btn;
    Text text;

    Action action;

    public override void Create()
    {
        base.Create();

        btn = transform.Find("BtnOk").GetComponent<Button>();
        text = transform.Find("Text").GetComponent<Text>();
        btn.onClick.AddListener(OnConfirmClick);
    }

    /// <summary>
    /// Call this before the button is clicked, since the click handler runs whatever action was
    /// stored last.
    /// </summary>
    public void GetInfo(string str, Action action)
    {
        text.text = str;
        this.action = action;
    }

    void OnConfirmClick(Action a)
    {
        a();
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    #region UI Function

    void OnConfirmClick()
    {
        OnConfirmClick(action);
    }
    #endregion

}
