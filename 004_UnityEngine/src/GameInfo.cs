using Protocols;
using UnityEngine;

public class GameInfo
{
    public static GameType gameType;
    public static TeamType teamType;
    public static GameSubMode subMode;

    /// <summary>
    /// True for both strafing sub modes, with or without traits.
    /// </summary>
    public static bool StrafeMode 
    {
        get 
        {
            return subMode == GameSubMode.AssaultMode || subMode == GameSubMode.AssaultMode;
        } 
    }

    public static bool Recoding;
    public static bool PreviewMode;
}
