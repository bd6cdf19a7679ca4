/*
 * Holds the current game's type, team type and sub mode, plus two flags, as static state;
 * StrafeMode is derived from subMode.
 */
using Protocols;
using UnityEngine;

public class GameInfo
{
    public static GameType gameType;
    public static TeamType teamType;
    public static GameSubMode subMode;

    /// <summary>
    /// True for the strafing sub mode.
    /// </summary>
    public static bool StrafeMode 
    {
        get 
        {
            return subMode == GameSubMode.StrafeMode;
        } 
    }

    public static bool Recoding;
    public static bool PreviewMode;
}
