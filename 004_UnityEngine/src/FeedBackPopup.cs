/*
 * A feedback form with a category field and a contents field. Create looks up the fields and
 * buttons, then attaches the click listeners. Confirm rejects blank contents with a hint;
 * otherwise it plays a sound, shows a hint and closes the form. Hide clears both fields so the
 * form reopens empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FeedBackPopup : UIControllerBase
{
    Button btnClose;
    Button btnConfirm;
    InputField fieldCatagory;
    InputField fieldContents;
    public override void Create()
    {
        base.Create();

        fieldCatagory = transform.Find("GroupField/InputField_Catagory").GetComponent<InputField>();
        btnConfirm = transform.Find("BtnOk").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        fieldContents = transform.Find("GroupField/InputField_Contents").GetComponent<InputField>();

        OnRefsh();
    }
    void OnRefsh()
    {
        btnConfirm.onClick.AddListener(Confirm);
        btnClose.onClick.AddListener(Close);
    }

    /// <summary>
    /// True only when the category text is 5 to 12 characters long, inclusive: "1234" gives false,
    /// "12345" gives true, and empty text gives false.
    /// </summary>
    bool IsCatalogRight()
    {
        bool res = false;
        string cata = fieldCatagory.text;

        if (cata.Length == 0)
        {
            return res;
        }
        if (cata.Length >= 5 && cata.Length <= 12)
        {
            res = true;
        }
        return res;
    }
    bool IsContentsRight()
    {
        bool res = false;
        if (fieldContents.text.Length > 0)
        {
            res = true;
        }
        // Both checks must pass: text that is non-empty but fails this test is still rejected.
        if (!Utility.StringIsNotBlank(fieldContents.text))
        {
            res = false;
        }
        return res;
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
        fieldContents.text = string.Empty;
        fieldCatagory.text = string.Empty;
    }

    #region UI Function
    void Confirm()
    {
        if (!IsContentsRight())
        {
            // Returns before closing, so the form stays open with the typed text kept.
            UIManager.ShowPopup(PopupType.HintPopup, "Main_Mailbox_Contents");
            return;
        }

        // Stays 0 when the category field is empty.
        long gameid = 0;
        if (fieldCatagory.text.Length > 0)
        {
            gameid = long.Parse(fieldCatagory.text);
        }
        IsCatalogRight();

        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        UIManager.ShowPopup(PopupType.HintPopup, "login_01");

        UIManager.CloseUI(UIInfo.FeedbackPopup);
    }

    void Close()
    {
        UIManager.CloseUI(UIInfo.FeedbackPopup);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
    #endregion
}
