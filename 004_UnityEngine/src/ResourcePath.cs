/*
 * Holds resource path strings for battle and interface assets, and builds paths by prefixing a
 * folder to an icon name. Most are fixed fields; CommonIco maps an icon id to a file name under
 * one shared folder, while BattleIco and BattleCommon join a caller-given name to their battle
 * folders.
 */
using UnityEngine;

public class ResourcePath : MonoBehaviour
{
    #region 路径

    public static readonly string BattleOverPath = "Battle/BattleOver/BattleOver";

    #region UI

    public static readonly string UIItemPath = "UI/ApplicationItem";

    /// <summary>Id of the gun skill, fired while its button is held.</summary>
    public static readonly string StrafePath = GlobalVar.SkillBaseAttack;
    
    #endregion UI

    #region 头像路径

    public static string DefaultAvatar = "_HzUI/AvatarAsset/Game_head_icon_11";
    #endregion

    public static string CommonIco(CommonIcoID commonIcoID)
    {
        string itemIconPath = string.Empty;
        // Only Diamond, Gold and NoSignal have names; None or any other value leaves the name
        // empty, so only the folder prefix comes back. Gold, for example, gives
        // "HzUI/CommonIco/UI_goldborder".
        switch (commonIcoID)
        {
            case CommonIcoID.NoSignal: itemIconPath = "HZ_icon_wifi"; break;
            case CommonIcoID.Diamond: itemIconPath = "shiyonghuan"; break;
            case CommonIcoID.Gold: itemIconPath = "UI_goldborder"; break;
        }
        return "HzUI/CommonIco/" + itemIconPath;
    }

    #region Battle

    public static string BattleIco(string ico)
    {
        // Plain concatenation, so BattleIco("bomb") yields "Battle/BattleAsset/bomb".
        string icoPath =  "Battle/BattleAsset/" + ico;
        return icoPath;
    }

    public static string BattleCommon(string ico)
    {
        string icoPath = "Battle/BattleCommon/" + ico;
        return icoPath;
    }

    /// <summary>
    /// Fonts of the battle broadcast banner: the title line and the player names.
    /// </summary>
    public static readonly string BattleInfoTitle = "Font/DBCYuT W7";

    public static readonly string BattleInfoName = "Font/Heiti SC|STHeiti Medium";

    #region 总目录

    public static string randomSkillIcoID = "HomePage/RandomSkillAsset/skill_ico_pset";

    public static readonly string impactUIMini = "Battle/ImpactUIMini";

	public static readonly string suicide = "Battle/Suicide/suicide";

    public static readonly string mobileIco = "Battle/BattleAsset/HZ_icon_4G";

    public static readonly string wifiIco = "Battle/BattleAsset/HZ_icon_wifi";

    public static readonly string playerStateIco = "Battle/BattleAsset/HZ_icon_playerstate";

	public static string screenEffect = "Battle/ScreenEffectAsset/ScreenEffect";

    #endregion
    #endregion
    #endregion
}

/// <summary>
/// Values are set explicitly, so the numbers stay fixed if members are reordered.
/// </summary>
public enum CommonIcoID
{
	None = 0,

	Diamond = 1,

	Gold = 2,
	
	NoSignal = 15
		
}
