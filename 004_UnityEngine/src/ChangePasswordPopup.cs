/*
 * A Unity popup for changing an account password. Create finds the input fields, warning texts and
 * buttons under fixed child paths and wires their events. Typing in a field clears its warning,
 * and finishing an edit checks the password rule or whether the repeat matches the new password.
 * The captcha button and the confirm button each send a request through the Client singleton with
 * the stored ip, and server replies reach the popup through Client events that are subscribed in
 * Show and removed in Hide.
 */
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class ChangePasswordPopup : UIControllerBase
{   
    private Transform mPanel;
    private InputField mOldPassInput;
    private Text mOldPassWarning;
    private InputField mNewPassInput;
    private Text mNewPassWarning;    
    private Button mConfirmBtn;

    private InputField mRenewPassInput;
    private Text mRenewPassWarning;  

    private InputField mCaptchaInput;
    private Button mRandomCaptchaBtn;
    private Text mCaptchaWarning;

    private Button mBackBtn;

    /// <summary>
    /// Address handed to every request sent from this popup; it stays null until GetInfo is called.
    /// </summary>
    private string ip;
    public override void Create()
    {
        base.Create();

        mPanel = transform;

        // Every Find path must match the prefab hierarchy; if a child is missing, Find returns
        // null and the chained GetComponent call throws.
        mBackBtn = mPanel.Find("UI_TopPart/Button_Back").GetComponent<Button>();

        mOldPassInput = mPanel.Find("UI_MiddlePart/InputField_OldPass").GetComponent<InputField>();
        mOldPassWarning = mPanel.Find("UI_MiddlePart/Text_OldPassWarning").GetComponent<Text>();
        mNewPassInput = mPanel.Find("UI_MiddlePart/InputField_NewPass").GetComponent<InputField>();
        mNewPassWarning = mPanel.Find("UI_MiddlePart/Text_NewPassWarning").GetComponent<Text>();

        mRenewPassInput = mPanel.Find("UI_MiddlePart/GameObject_CenterPart/InputField_Renewpass").GetComponent<InputField>();
        mRenewPassWarning = mPanel.Find("UI_MiddlePart/GameObject_CenterPart/Text_RenewPassWarning").GetComponent<Text>();

        mCaptchaInput = mPanel.Find("UI_MiddlePart/GameObject_CenterPart/InputField_Captcha").GetComponent<InputField>();
        mRandomCaptchaBtn = mPanel.Find("UI_MiddlePart/GameObject_CenterPart/Button_RandomCaptcha").GetComponent<Button>();
        mCaptchaWarning = mPanel.Find("UI_MiddlePart/GameObject_CenterPart/Text_CaptchaWarning").GetComponent<Text>();

        mConfirmBtn = mPanel.Find("UI_BottomPart/Button_Confirm").GetComponent<Button>();

        // Runs after all lookups because the listeners are attached to the fields assigned above.
        RegisterListeners();
    }

    /// <summary>
    /// These UI listeners are added once, in Create, unlike the Client listeners that Show and Hide
    /// add and remove.
    /// </summary>
    private void RegisterListeners()
    {
        mOldPassInput.onEndEdit.AddListener(OnOldPassCheck);
        mOldPassInput.onValueChanged.AddListener(OnOldPassInput);

        mCaptchaInput.onValueChanged.AddListener(OnCaptchaInput);

        mNewPassInput.onEndEdit.AddListener(OnNewPassCheck);
        mNewPassInput.onValueChanged.AddListener(OnNewPassInput);

        mRenewPassInput.onValueChanged.AddListener(OnRenewPassInput);
        mRenewPassInput.onEndEdit.AddListener(OnRenewPassCheck);       
        
        mRandomCaptchaBtn.onClick.AddListener(OnRandomNumberClicked);       

        mConfirmBtn.onClick.AddListener(OnConfirmClicked);

        mBackBtn.onClick.AddListener(OnBackClicked);
    }

    /// <summary>
    /// Only WrongOldPassword produces a message, and it appears under the captcha field rather than
    /// the old-password field; any other code leaves the UI unchanged.
    /// </summary>
    private void ProcessError(ChangePasswordError error)
    {
        if(error == ChangePasswordError.WrongOldPassword)
            mCaptchaWarning.text = "原密碼錯誤";
    }

    private void ProcessSuccess(ChangePasswordError noerror)
    {
        // Despite the parameter name, the server's reply code decides the outcome here: Success_ChangePwd
        // closes the popup, WrongOldPassword shows its message under the captcha field.
        switch (noerror)
        {
            case ChangePasswordError.WrongOldPassword:
                mCaptchaWarning.text = "原密碼錯誤";
                break;
            case ChangePasswordError.Success_ChangePwd:
                UIManager.CloseUI(panelInfo);
                break;
        }
    }

    /// <summary>
    /// Fault writes under the captcha field and ErrorTooMuch writes under the old-password field;
    /// Success_VerifyCode and Used change nothing.
    /// </summary>
    private void ProcessErrorCaptcha(VerifyCodeError error)
    {
        switch(error)
        {
            case VerifyCodeError.Success_VerifyCode: break;
            case VerifyCodeError.Fault:
                mCaptchaWarning.text = "密碼錯誤";
                break;
            case VerifyCodeError.Used:
                break;
            case VerifyCodeError.ErrorTooMuch:
                mOldPassWarning.text = "密碼輸入過多次";
                break;
        }
    }

    private void ClearAllWarning() 
    {
        // The chained assignment gives all eight Text properties string.Empty, so both the
        // warnings and the typed passwords and captcha are wiped and the next Show starts from an
        // empty form.
        mNewPassInput.text =
            mOldPassWarning.text =
            mOldPassInput.text =
                mNewPassWarning.text =
            mRenewPassWarning.text =
            mRenewPassInput.text =
            mCaptchaInput.text =
            mCaptchaWarning.text = string.Empty;
    }

    public override void Show()
    {
        base.Show();

        // Server listeners are attached only while the popup is shown and detached in Hide, so the
        // account client's callbacks never reach a hidden popup and a repeated Show/Hide cycle
        // leaves one listener per event.
        SingletonTemplate<Client>.Instance.onPreChangePasswordError.AddListener(ProcessError);
        SingletonTemplate<Client>.Instance.onChangePasswordError.AddListener(ProcessSuccess);
        SingletonTemplate<Client>.Instance.onGetVerifyCodeError.AddListener(ProcessErrorCaptcha);
    }

    public override void Hide()
    {
        base.Hide();

        SingletonTemplate<Client>.Instance.onPreChangePasswordError.RemoveListener(ProcessError);
        SingletonTemplate<Client>.Instance.onChangePasswordError.RemoveListener(ProcessSuccess);
        SingletonTemplate<Client>.Instance.onGetVerifyCodeError.RemoveListener(ProcessErrorCaptcha);
        // Clearing happens after the Client listeners are removed, so a late server reply cannot
        // write a warning into the emptied form.
        ClearAllWarning();
    }

    #region GET_VALUES

    /// <summary>
    /// Must run before either button is pressed, or the requests carry a null ip.
    /// </summary>
    public void GetInfo(string ip)
    {
        this.ip = ip;
    }

    #endregion

    #region BUTTON_EVENT
    private void OnBackClicked() 
    {
        UIManager.CloseUI(panelInfo);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Any edit hides the old-password warning; it appears again only on end-edit or on a button
    /// press.
    /// </summary>
    private void OnOldPassInput(string value)
    {
        mOldPassWarning.text = "";
    }

    /// <summary>
    /// Fires when editing ends; the warning stays until the user types in this field again.
    /// </summary>
    private void OnOldPassCheck(string value)
    { 
        //check 是否符合密碼規則
        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(value))
        {
            mOldPassWarning.text = "密碼不符合要求！";
        }
    }

    private void OnCaptchaInput(string value)
    {
        mCaptchaWarning.text = "";
    }

    private void OnNewPassInput(string value)
    {
        mNewPassWarning.text = "";
    }

    private void OnNewPassCheck(string value)
    {
        //check 是否符合密碼規則
        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(value))
        {
            mNewPassWarning.text = "密碼不符合要求！";
        }
    }

    private void OnRenewPassInput(string value)
    {
        mRenewPassWarning.text = "";
    }

    /// <summary>
    /// Compares against the new password as it is at this moment, so changing the new password
    /// afterwards does not re-check the repeat field.
    /// </summary>
    private void OnRenewPassCheck(string value)
    {
        if (mNewPassInput.text != value)
        {
            mRenewPassWarning.text = "與新密碼不一致";
        }
    }

    /// <summary>
    /// Requests a verify code only when all three checks pass, sending the saved account and the
    /// new password with OperationType.VerifyCode. Otherwise every failing check sets its own
    /// warning. For example, a valid old password with a mismatched repeat sets only the repeat
    /// warning.
    /// </summary>
    private void OnRandomNumberClicked()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);

        bool oldPassValid = SingletonTemplate<Client>.Instance.IsPasswordValid(mOldPassInput.text);
        bool newPassValid = SingletonTemplate<Client>.Instance.IsPasswordValid(mNewPassInput.text);
        // An empty new password and an empty repeat count as a match here; rejecting empty input
        // is left to IsPasswordValid.
        bool renewPassMatch = mNewPassInput.text == mRenewPassInput.text;

        if (oldPassValid && newPassValid && renewPassMatch)
        {
            // The return skips the warning block below, because all three checks passed.
            SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(ip, PlayerPrefData.SelreZoAccount, mNewPassInput.text, AccountType.SelreZo, OperationType.VerifyCode, TemplateEnum.ChangePassword_Template);
            return;
        }

        if (!oldPassValid)
            mOldPassWarning.text = "密碼不符合要求！";

        if (!newPassValid)
            mNewPassWarning.text = "密碼不符合要求！";

        if (!renewPassMatch)
            mRenewPassWarning.text = "與新密碼不一致";
    }

    /// <summary>
    /// Checks only the new password and its repeat. Both warnings are set before the single early
    /// return, so the user sees every problem at once.
    /// </summary>
    private void OnConfirmClicked()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);

        bool newPassValid = SingletonTemplate<Client>.Instance.IsPasswordValid(mNewPassInput.text);
        bool renewPassMatch = mNewPassInput.text == mRenewPassInput.text;
        if (!newPassValid)
            mNewPassWarning.text = "密碼不符合要求！";
        if (!renewPassMatch)
            mRenewPassWarning.text = "與新密碼不一致";
        // After this return, the request uses OperationType.ChangePassword and passes the captcha
        // text as the last argument, with two empty strings filling the positions between. The
        // reply comes back through onChangePasswordError to ProcessSuccess.
        if (!newPassValid || !renewPassMatch)
            return;

        //大廳密碼變更必要輸入
        SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(ip, PlayerPrefData.SelreZoAccount, mNewPassInput.text, AccountType.SelreZo, OperationType.ChangePassword, TemplateEnum.ChangePassword_Template, string.Empty, string.Empty, mCaptchaInput.text);
    }
    #endregion
}
