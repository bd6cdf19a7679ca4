/*
 * Runs a sign-up popup with two submit paths. Submit_Btn sends an email-only registration.
 * Save_Btn first checks the email ID and both password entries, then sends a full registration
 * that also carries the nickname, user ID and address. Create looks up the widgets and wires the
 * UI events once, while Show and Hide attach and detach the Client singleton's server callbacks,
 * so server replies reach the popup only while it is shown. Each input blanks its message Text on
 * change and is checked on end of edit, and server error codes write into the same Texts.
 */
using UnityEngine;
using UnityEngine.UI;
using static GlobalVar;
using Protocols;

/// <summary>
/// Relies on UIControllerBase for the Create, Show and Hide lifecycle and for panelInfo, which
/// UIManager.CloseUI uses to close this popup.
/// </summary>
public class RegisterPopup : UIControllerBase
{
    /// <summary>
    /// Cached in Create and used as the root for every Find lookup there.
    /// </summary>
    private Transform mTransform;

    //이메일 회원가입
    private Button mButtonClose;
    /// <summary>
    /// Each InputField in this block is paired with the Text below it. Change handlers blank that
    /// Text, and end-edit checks and server callbacks fill it.
    /// </summary>
    private InputField mInputFieldSignupEmailId;
    private Text mTextSignupEmailIdMessage;
    private InputField mInputFieldSignupEmailPw;
    private Text mTextSignupEmailPwMessage;
    private InputField mInputFieldSignupEmailPwAgain;
    private Text mTextSignupEmailPwAgainMessage;
    private InputField mInputFieldSignupEmailAddress;
    private Text mTextSignupEmailAddressMessage;
    private Button mButtonSubmit;

    //회원가입
    private InputField mInputFieldId;
    private Text mTextIdMessage;
    private InputField mInputFieldNickname;
    private Text mTextNicknameMessage;
    private InputField mInputFieldEmail;
    private Text mTextEmailMessage;
    private Toggle mToggleAgreeCondition;
    private Button mButtonRegister;

    /// <summary>
    /// Set only by GetInfo. SendRegister compares uuidHashedEncrypted with "-1" to choose between a
    /// plain register and an upgrade.
    /// </summary>
    private string mTemporaryAccountName;
    private string uuid;
    private string uuidHashedEncrypted;

    //입력 확인 메시지
    private const string EMAIL_ID_USED = "This email ID is already in use.";
    /// <summary>
    /// These texts are written into the message Texts. ID_BLANK_PW_BLANK_INVALIDATION is the one
    /// shown for the password field.
    /// </summary>
    private const string EMAIL_USED = "This email address is already in use.";
    private const string EMAIL_INVALIDATION = "Please enter a valid email address.";
    private const string ID_INVALIDATION = "The user ID may only contain English letters and digits.";
    private const string ID_BLANK_PW_BLANK_INVALIDATION = "The password may not be blank or contain spaces.";
    private const string SAME_WRONG = "The passwords do not match.";
    private const string NICKNAME_ACCOUNT_USED = "This nickname is already in use.";
    private const string NICKNAME_FORBIDDEN = "This nickname contains forbidden words.";
    private const string NICKNAME_INVALIDATION = "The nickname may only contain English letters and digits.";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Create()
    {
        base.Create();

        // Create must run before Show, Hide or any handler, because every widget field is assigned
        // only here.
        mTransform = transform;

        //이메일 회원가입
        mButtonClose = mTransform.Find("HeaderBg_Img/Close_Btn").GetComponent<Button>();
        // Paths are relative to this popup. If a child is renamed or moved, Find returns null and
        // the GetComponent call throws NullReferenceException.
        mInputFieldSignupEmailId = mTransform.Find("Middle_Img/ID_Input").GetComponent<InputField>();
        mTextSignupEmailIdMessage = mTransform.Find("Middle_Img/ID_Text").GetComponent<Text>();
        mInputFieldSignupEmailPw = mTransform.Find("Middle_Img/PW_Input").GetComponent<InputField>();
        mTextSignupEmailPwMessage = mTransform.Find("Middle_Img/PW_Text").GetComponent<Text>();
        mInputFieldSignupEmailPwAgain = mTransform.Find("Middle_Img/RePW_Input").GetComponent<InputField>();
        mTextSignupEmailPwAgainMessage = mTransform.Find("Middle_Img/RePW_Text").GetComponent<Text>();
        mInputFieldSignupEmailAddress = mTransform.Find("Middle_Img/Email_Input").GetComponent<InputField>();
        mTextSignupEmailAddressMessage = mTransform.Find("Middle_Img/Email_Text").GetComponent<Text>();

        //회원가입
        mInputFieldId = mTransform.Find("Middle_Img/UserID_Input").GetComponent<InputField>();
        mTextIdMessage = mTransform.Find("Middle_Img/UserID_Text").GetComponent<Text>();
        mInputFieldNickname = mTransform.Find("Middle_Img/NickName_Input").GetComponent<InputField>();
        mTextNicknameMessage = mTransform.Find("Middle_Img/NickName_Text").GetComponent<Text>();
        mInputFieldEmail = mTransform.Find("Middle_Img/UserEmail_Input").GetComponent<InputField>();
        mTextEmailMessage = mTransform.Find("Middle_Img/UserEmail_Text").GetComponent<Text>();
        mToggleAgreeCondition = mTransform.Find("Middle_Img/Condition_Tog").GetComponent<Toggle>();
        mButtonRegister = mTransform.Find("Middle_Img/Save_Btn").GetComponent<Button>();
        // Submit_Btn drives the email-only path even though it sits under Middle_Img with the
        // full-registration widgets.
        mButtonSubmit = mTransform.Find("Middle_Img/Submit_Btn").GetComponent<Button>();

        // Called once from Create, so UI listeners are added a single time for the popup's life.
        // The Client callbacks, by contrast, are added on every Show.
        AddControllEvent();
    } //function Create()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Show()
    {
        base.Show();
        // Each Show must be matched by a Hide, since UnityEvent.AddListener does not reject a
        // second copy of the same handler.
        SingletonTemplate<Client>.Instance.onPreRegisterSuccess.AddListener(CallbackPreRegister);
        SingletonTemplate<Client>.Instance.onPreRegisteredFaield.AddListener(GetRegisterErrorCode);
        SingletonTemplate<Client>.Instance.onGetVerifyCodeError.AddListener(CallbackResendVerifyCode);
        SingletonTemplate<Client>.Instance.onAccountUpgradeSuccess.AddListener(CallbackAccountUpgrade);
        SingletonTemplate<Client>.Instance.onPreAccountUpgradeSuccess.AddListener(CallbackAccountUpgradePreCheck);
    } //function Show()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Hide()
    {
        base.Hide();
        // Method-group delegates to the same instance method compare equal, so RemoveListener
        // finds the exact handlers Show added.
        SingletonTemplate<Client>.Instance.onPreRegisterSuccess.RemoveListener(CallbackPreRegister);
        SingletonTemplate<Client>.Instance.onPreRegisteredFaield.RemoveListener(GetRegisterErrorCode);
        SingletonTemplate<Client>.Instance.onGetVerifyCodeError.RemoveListener(CallbackResendVerifyCode);
        SingletonTemplate<Client>.Instance.onAccountUpgradeSuccess.RemoveListener(CallbackAccountUpgrade);
        SingletonTemplate<Client>.Instance.onPreAccountUpgradeSuccess.RemoveListener(CallbackAccountUpgradePreCheck);
        // Runs after unsubscribing, so the next Show starts with blank inputs, blank messages and
        // the agreement toggle off.
        InitInputData();
    } //function Hide()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitInputData()
    {
        // Assigning InputField.text raises onValueChanged when the value changes, so these lines
        // also run the change handlers. The messages are still blanked directly in case a field
        // was already empty.
        mInputFieldSignupEmailId.text = string.Empty;
        mTextSignupEmailIdMessage.text = string.Empty;
        mInputFieldSignupEmailPw.text = string.Empty;
        mTextSignupEmailPwMessage.text = string.Empty;
        mInputFieldSignupEmailPwAgain.text = string.Empty;
        mTextSignupEmailPwAgainMessage.text = string.Empty;
        mInputFieldSignupEmailAddress.text = string.Empty;
        mTextSignupEmailAddressMessage.text = string.Empty;

        mInputFieldId.text = string.Empty;
        mTextIdMessage.text = string.Empty;
        mInputFieldNickname.text = "";
        mTextNicknameMessage.text = string.Empty;
        // When the toggle was on, setting isOn to false raises its onValueChanged.
        // InputToggleAgreeCondition then makes the Register button non-interactable.
        mToggleAgreeCondition.isOn = false;
    } //function InitInputData()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddControllEvent()
    {
        mButtonClose.onClick.AddListener(ButtonEventCancle);
        mButtonSubmit.onClick.AddListener(ButtonEventStart);
        
        // A change only blanks the matching message. The format checks wait for onEndEdit, so
        // typing removes an old warning without showing a new one mid-entry.
        mInputFieldSignupEmailId.onValueChanged.AddListener(delegate {InputEventEmailChanged(mInputFieldSignupEmailId.text);});
        mInputFieldSignupEmailPw.onValueChanged.AddListener(delegate {InputEventPwChanged(mInputFieldSignupEmailPw.text);});
        mInputFieldSignupEmailPwAgain.onValueChanged.AddListener(delegate {InputEventPwAgainChanged(mInputFieldSignupEmailPwAgain.text);});
        // The address field routes to InputEventNameChanged, which blanks the address message.
        mInputFieldSignupEmailAddress.onValueChanged.AddListener(delegate { InputEventNameChanged(mInputFieldSignupEmailAddress.text); });

        // Only the email ID and the two password fields get end-edit checks in this block. The
        // address field has none.
        mInputFieldSignupEmailId.onEndEdit.AddListener(delegate {InputEventEmailEndEdit(mInputFieldSignupEmailId.text);});
        mInputFieldSignupEmailPw.onEndEdit.AddListener(delegate {InputEventPwEndEdit(mInputFieldSignupEmailPw.text);});
        mInputFieldSignupEmailPwAgain.onEndEdit.AddListener(delegate {InputEventPwAgainEndEdit(mInputFieldSignupEmailPwAgain.text);});


        mInputFieldId.onValueChanged.AddListener(delegate { InputEventIdChanged(mInputFieldId.text); });

        mInputFieldNickname.onValueChanged.AddListener(delegate { InputEventNicknameChanged(mInputFieldNickname.text); });

        // Reads isOn from the toggle itself rather than from the event argument. Both hold the
        // same value when the event fires.
        mToggleAgreeCondition.onValueChanged.AddListener(delegate { InputToggleAgreeCondition(mToggleAgreeCondition.isOn); });
        mButtonRegister.onClick.AddListener(ButtonEventRegister);


        // The user ID and nickname fields get their end-edit format checks here.
        mInputFieldId.onEndEdit.AddListener(delegate { InputEventIdEndEdit(mInputFieldId.text); });

        mInputFieldNickname.onEndEdit.AddListener(delegate { InputEventNicknameEndEdit(mInputFieldNickname.text); });
    } //function AddControllEvent()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SendRegister()
    {
        // Fields are read at send time. The caller has checked the email ID and passwords, but
        // nickname, user ID and address go out as typed.
        string id = mInputFieldSignupEmailId.text;
        string pw = mInputFieldSignupEmailPw.text;
        AccountType kind = AccountType.SelreZo;
        string nickname = mInputFieldNickname.text;
        string userId = mInputFieldId.text;
        string email = mInputFieldSignupEmailAddress.text;

        // Example: after GetInfo("a|b|-1") this is true and the operation is Register. Any other
        // third part gives RegisterUpgrade, and so does no GetInfo call at all, since null is not
        // equal to "-1".
        switch (uuidHashedEncrypted == "-1")
        {
            case true:
                SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(PlayerPrefData.Ip, id, pw, kind, OperationType.Register, TemplateEnum.Regist_Template, nickname, userId, email);
                break;
            case false:
                SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(PlayerPrefData.Ip, id, pw, kind, OperationType.RegisterUpgrade, TemplateEnum.Regist_Template, nickname, userId, email);
                break;
        }  //switch (uuidHashedEncrypted == "-1")
    } //function SendRegister()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CallbackPreRegister(AckPreRegister ack)
    {
        // Only AccountExist_Account is shown. Other pre-register results change nothing here.
        if (ack.error_code == AccountError.AccountExist_Account)
            mTextSignupEmailIdMessage.text = EMAIL_ID_USED;
    } //function CallbackPreRegister()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GetRegisterErrorCode(AccountError accountError)
    {
        // Errors raised through onPreRegisteredFaield land here. Codes not listed fall through,
        // which leaves any earlier message in place.
        switch (accountError)
        {
            case AccountError.DuplicateNickname:
                mTextNicknameMessage.text = NICKNAME_ACCOUNT_USED;
                break;

            case AccountError.AccountExist_Account:
                mTextSignupEmailIdMessage.text = EMAIL_ID_USED;
                break;

            case AccountError.EmailOverlap:
                mTextSignupEmailAddressMessage.text = EMAIL_USED;
                break;

            case AccountError.AccountIllegal_Account:
                mTextSignupEmailIdMessage.text = EMAIL_INVALIDATION;
                break;

            case AccountError.NicknameForbidden:
                mTextNicknameMessage.text = NICKNAME_FORBIDDEN;
                break;
        } //switch (accountError)
    } //function GetRegisterErrorCode()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CallbackResendVerifyCode(VerifyCodeError Error)
    {
        // Only AccountExist_VerifyCode is shown. Other resend results change nothing here.
        if (Error == VerifyCodeError.AccountExist_VerifyCode)
            mTextSignupEmailIdMessage.text = EMAIL_ID_USED;
    } //function CallbackResendVerifyCode()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CallbackAccountUpgrade(AckAccountUpgrade ack)
    {
        // Only a successful upgrade closes the popup. GameExist_upgrade marks the email ID field, and
        // other codes leave the popup open with no message.
        switch (ack.error_code)
        {
            // Closing through UIManager with panelInfo is the only way this popup leaves on a
            // server reply.
            case AccountUpgradeError.Success_upgrade:
                UIManager.CloseUI(panelInfo);
                break;

            case AccountUpgradeError.GameExist_upgrade:
                mTextSignupEmailIdMessage.text = EMAIL_ID_USED;
                break;

            default:
                break;
        } //switch (ack.error_code)
    } //function CallbackAccountUpgrade()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CallbackAccountUpgradePreCheck(AckPreAccountUpgrade ack)
    {
        // The pre-check shares the "email ID used" message with the other callbacks.
        if (ack.error_code == AccountUpgradeError.GameExist_upgrade)
            mTextSignupEmailIdMessage.text = EMAIL_ID_USED;
    } //function CallbackAccountUpgradePreCheck()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GetInfo(string text)
    {
        // Expects at least three '|'-separated parts. For example, "u|n" throws
        // IndexOutOfRangeException at temp[2], parts after the third are ignored, and a null text
        // throws NullReferenceException.
        string[] temp = text.Split('|');
        uuid = temp[0];
        mTemporaryAccountName = temp[1];
        uuidHashedEncrypted = temp[2];
        Debug.Log("닉네임으로 온거 " + temp[1]);
    } //function GetInfo()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputToggleAgreeCondition(bool isOn)
    {
        // The Register button's interactable state changes only when the toggle changes. Before
        // the first toggle event it keeps whatever state the prefab gives it.
        switch (isOn == true)
        {
            case true: mButtonRegister.interactable = true; break;
            case false: mButtonRegister.interactable = false; break;
        }  //switch (isOn == true)
    } //function InputToggleAgreeCondition()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventEmailEndEdit(string text)
    {
        // Writes only on failure. A valid entry leaves the message as it is, which the change
        // handler has already blanked after any edit.
        if (false == SingletonTemplate<Client>.Instance.IsAccountValid(text))
            mTextSignupEmailIdMessage.text = EMAIL_INVALIDATION;
    } //function InputEventEmailEndEdit()


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventPwEndEdit(string text)
    {
        if (false == SingletonTemplate<Client>.Instance.IsPasswordValid(text))
            mTextSignupEmailPwMessage.text = ID_BLANK_PW_BLANK_INVALIDATION;
    } //function InputEventPwEndEdit()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventPwAgainEndEdit(string text)
    {
        // Uses ordinal string equality, so "abc" against "abc " counts as a mismatch. Editing the
        // first password afterwards does not run this check again.
        if (text != mInputFieldSignupEmailPw.text)
            mTextSignupEmailPwAgainMessage.text = SAME_WRONG;
    } //function InputEventPwAgainEndEdit()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventIdEndEdit(string text)
    {
        // The ID field is checked with IsOnlyEnglish.
        if (false == SingletonTemplate<Client>.Instance.IsOnlyEnglish(text))
            mTextIdMessage.text = ID_INVALIDATION;
    } //function InputEventIdEndEdit()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventIdChanged(string text)
    {
        // Blanks any earlier ID_INVALIDATION as soon as the user ID changes.
        mTextIdMessage.text = string.Empty;
    } //function InputEventIdChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventNicknameEndEdit(string text)
    {
        // The nickname is checked with IsOnlyEnglish.
        if (false == SingletonTemplate<Client>.Instance.IsOnlyEnglish(text))
        {
            // Shares its Text with the server's duplicate and forbidden-nickname messages, so
            // whichever is written last is shown.
            mTextNicknameMessage.text = NICKNAME_INVALIDATION;
        }
    } //function InputEventNicknameEndEdit()


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventEmailChanged(string text)
    {
        // Also blanks the server-set EMAIL_ID_USED, so that warning goes away on the first edit
        // after it appears.
        mTextSignupEmailIdMessage.text = string.Empty;
    } //function InputEventEmailChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventPwChanged(string text)
    {
        // Blanks the password message whenever the first password changes. The repeated-entry
        // message is left alone.
        mTextSignupEmailPwMessage.text = string.Empty;
    } //function InputEventPwChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventPwAgainChanged(string text)
    {
        // Blanks the mismatch message when the repeated password changes.
        mTextSignupEmailPwAgainMessage.text = string.Empty;
    } //function InputEventPwAgainChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventNicknameChanged(string text)
    {
        // Blanks format and server messages alike for the nickname.
        mTextNicknameMessage.text = string.Empty;
    } //function InputEventNicknameChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InputEventNameChanged(string text)
    {
        // Blanks the EMAIL_USED message from the server when the address changes.
        mTextSignupEmailAddressMessage.text = string.Empty;
    } //function InputEventNameChanged()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ButtonEventStart()
    {
        // The email-only signup sends the email ID and the password with empty nickname, user ID
        // and address. The password here is not checked against IsPasswordValid or the
        // repeated entry.
        switch (SingletonTemplate<Client>.Instance.IsAccountValid(mInputFieldSignupEmailId.text))
        {
            case false:
                mTextSignupEmailIdMessage.text = EMAIL_INVALIDATION;
                break;
            case true:
                // Always uses OperationType.Register, whatever GetInfo stored, and sends empty
                // strings for nickname, user ID and address.
                SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(PlayerPrefData.Ip, mInputFieldSignupEmailId.text, mInputFieldSignupEmailPw.text, AccountType.SelreZo, OperationType.Register, TemplateEnum.Regist_Template, string.Empty, string.Empty, string.Empty);
                break;
        } //switch (SingletonTemplate<Client>.Instance.IsAccountValid(mInputFieldSignupEmailId.text))

        // The click sound plays whether or not the request was sent.
        GameMain.PlaySound(AudioId.Inside);
    } //function ButtonEventStart()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ButtonEventRegister()
    {
        // All three results are computed before branching, so every failing field gets its message
        // at once. For example, a bad email ID with passwords "abc" and "abd" shows both
        // EMAIL_INVALIDATION and SAME_WRONG.
        bool isEmail = SingletonTemplate<Client>.Instance.IsAccountValid(mInputFieldSignupEmailId.text);
        bool isPassword = SingletonTemplate<Client>.Instance.IsPasswordValid(mInputFieldSignupEmailPw.text);
        bool isSamePassword = mInputFieldSignupEmailPw.text == mInputFieldSignupEmailPwAgain.text;

        switch (isEmail && isPassword && isSamePassword)
        {
            case true:
                // The agreement toggle gates this path only through the Register button's
                // interactable state, not by a check here.
                SendRegister();
                break;
            case false:
                if (false == isEmail)
                    mTextSignupEmailIdMessage.text = EMAIL_INVALIDATION;
                if (false == isPassword)
                    mTextSignupEmailPwMessage.text = ID_BLANK_PW_BLANK_INVALIDATION;
                if (false == isSamePassword)
                    mTextSignupEmailPwAgainMessage.text = SAME_WRONG;
                break;
        } //switch (isEmail && isPassword && isSamePassword)

        // As in ButtonEventStart, the sound plays on both success and failure.
        GameMain.PlaySound(AudioId.Inside);
    } //function ButtonEventRegister()



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ButtonEventCancle()
    {
        // Closes through the same UIManager call as a successful account upgrade.
        UIManager.CloseUI(panelInfo);
        GameMain.PlaySound(AudioId.Inside);
    } //function ButtonEventCancle()
} //class RegisterPopup
