using UnityEngine;

/// <summary>
/// Start-up hand-off, called once from GameMain.Start after the asset manager, the player settings and
/// the scene manager are ready: it starts the version check, whose answer starts the asset update.
/// </summary>
public class CSharpCommandRegister : SingletonTemplate<CSharpCommandRegister>
{
    bool m_registered;

    /// <summary>Runs once; later calls do nothing. autorun is the start without the start screen's popups.</summary>
    public void Register(bool autorun)
    {
        if (m_registered)
            return;
        m_registered = true;
        Debug.Log("CSharpCommandRegister.Register autorun:" + autorun);
        SingletonTemplate<Modules.Network.VersionCheckClient>.Instance.StartConnect(autorun);
    }
}
