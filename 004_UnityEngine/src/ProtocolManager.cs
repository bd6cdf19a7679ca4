using SharpServer;

public class ProtocolManager
{
    public static readonly ProtocolManager Instance = new ProtocolManager();

    /// <summary>
    /// Registers the message table, unless GameMain.Awake already has, and returns the name the
    /// account client goes by.
    /// </summary>
    public string Register_Packet()
    {
        if (SharpServerConfig.MessageTable.Count == 0) SharpServerConfig.MessageTable = Protocols.MessageTable.Get();
        return "Account";
    }
}
