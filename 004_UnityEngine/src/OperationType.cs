/// <summary>
/// What the account client sends once its connection is up (Client.SendOperationMessage).
/// </summary>
public enum OperationType
{
    Login,
    Register,
    RegisterUpgrade,
    Upgrade,
    ChangePassword,
    VerifyCode,
}
