/*
 * Static table of every panel description the UI uses, each built once with its resource path,
 * type, record flag and cache flag. The static constructor sets every field before any member is
 * first read. Every entry here is cached, so HideProc in UIControllerBase deactivates these panels
 * rather than destroying them.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIInfo
{
    /// <summary>
    /// Created empty by the static constructor and filled nowhere in this class.
    /// </summary>
    public static Dictionary<string, UIPanelData> DicUIName;

    /// <summary>
    /// Field names do not always match the panel name, which UIPanelData takes from the text after
    /// the last slash of the path.
    /// </summary>
    public static UIPanelData LoginPanel;
        
    public static UIPanelData CreatRolePanel;

    public static UIPanelData UserInfoPanel;
        
    public static UIPanelData SkillPanel;
        
    public static UIPanelData MedalPanel;
        
    public static UIPanelData CoinPanel;
    
    /// <summary>
    /// Of the two setting panels, the inside one is a Pop entry and the external one is a Base
    /// entry with recording on.
    /// </summary>
    public static UIPanelData InsideSettingPanel;
    public static UIPanelData ExternalSettingPanel;
    public static UIPanelData SetControlBtnPanel;
        
    /// <summary>
    /// MainPanel uses the same Base, record and cache settings as the login and role panels.
    /// </summary>
    public static UIPanelData MainPanel;
        
    public static UIPanelData TitlePanel;
        
    public static UIPanelData Broadcast;
        
    public static UIPanelData HangarPanel;
        
    public static UIPanelData PlanePaintPanel;
        
    public static UIPanelData RankListPanel;
        
    public static UIPanelData SocialPanel;
        
    public static UIPanelData SocialChatPanel;
        
    public static UIPanelData UserEventPopup;
        
    public static UIPanelData ShopPanel;
        
    public static UIPanelData PlaneDetailPanel;
        
    public static UIPanelData PersonalGamePanel;
        
    public static UIPanelData PersonalReadyPanel;
    
    public static UIPanelData MultiplayerPanel;
        
    public static UIPanelData MultiplayerReadyPanel;
        
    public static UIPanelData InvitePanel;
        
    /// <summary>
    /// BattlePanel is the only Base entry created with its record flag off.
    /// </summary>
    public static UIPanelData BattlePanel;
        
    public static UIPanelData GamePause;
        
    public static UIPanelData BattleOverPanel;
    public static UIPanelData GuidanceOverPanel;
        
    public static UIPanelData ServicePanel;
        
    /// <summary>
    /// Every popup from here to the end of the list uses Pop with recording off.
    /// </summary>
    public static UIPanelData HintPopup;
        
    public static UIPanelData ChoosePopup;
        
    public static UIPanelData ErrorPopup;
        
    public static UIPanelData FeedbackPopup;
        
    public static UIPanelData RegisterPopup;
        
    public static UIPanelData ChangePasswordPopup;
        
    public static UIPanelData BrokenLinePopup;
        
    public static UIPanelData RankAwardPopup;

    public static UIPanelData UILockPanel;

    public static UIPanelData  MedalTipPopup;

    public static UIPanelData UILockPanelManual;

    /// <summary>
    /// The three loading entries use paths whose last segments, and so their names, differ from the
    /// field names, for example LoadingPanelForPve.
    /// </summary>
    public static UIPanelData Loading;

    public static UIPanelData LoadingPve;

    public static UIPanelData LoadingPvp;
    /// <summary>
    /// Holds no instance state; every member is static.
    /// </summary>
    public UIInfo()
    {
    }

    /// <summary>
    /// Runs once, before the first access to any static member, so every field below is set by
    /// then.
    /// </summary>
    static UIInfo()
    {
        // Arguments are path, UIType, record flag and cache flag; Base entries here pass record
        // true and Pop entries pass false, with BattlePanel the one exception.
        LoginPanel = new UIPanelData("Panles/LoginPanel", UIType.Base, true, true);
        CreatRolePanel = new UIPanelData("Panles/CreatRolePanel", UIType.Base, true, true);
        UserInfoPanel = new UIPanelData("Panles/UserInfoPanel", UIType.Base, true, true);
        SkillPanel = new UIPanelData("Panles/SkillPanel", UIType.Base, true, true);
        MedalPanel = new UIPanelData("Panles/MedalPanel", UIType.Base, true, true);
        // First Pop entry; like every other entry it keeps the cache flag true.
        CoinPanel = new UIPanelData("Panles/CoinPanel", UIType.Pop, false, true);
        InsideSettingPanel = new UIPanelData("Panles/InsideSettingPanel", UIType.Pop, false, true);
        ExternalSettingPanel = new UIPanelData("Panles/ExternalSettingPanel", UIType.Base, true, true);
        SetControlBtnPanel = new UIPanelData("Panles/SetControlBtnPanel", UIType.Pop, false, true);
        MainPanel = new UIPanelData("Panles/MainPanel", UIType.Base, true, true);
        TitlePanel = new UIPanelData("Panles/TitlePanel", UIType.Pop, false, true);
        Broadcast = new UIPanelData("Panles/Broadcast", UIType.Pop, false, true);
        HangarPanel = new UIPanelData("Panles/HangarPanel", UIType.Base, true, true);
        // Its name becomes PlanePaint, not PlanePaintPanel, since the name comes from the path.
        PlanePaintPanel = new UIPanelData("Panles/PlanePaint", UIType.Base, true, true);
        RankListPanel = new UIPanelData("Panles/RankListPanel", UIType.Base, true, true);
        SocialPanel = new UIPanelData("Panles/SocialPanel", UIType.Base, true, true);
        SocialChatPanel = new UIPanelData("Panles/SocialChatPanel", UIType.Pop, false, true);
        UserEventPopup = new UIPanelData("Panles/UserEventPopup", UIType.Pop, false, true);
        ShopPanel = new UIPanelData("Panles/ShopPanel", UIType.Base, true, true);
        PlaneDetailPanel = new UIPanelData("Panles/PlaneDetailPanel", UIType.Base, true, true);
        // These paths put Game first, so the names are GamePersonalPanel and GameMultiplayerPanel.
        PersonalGamePanel = new UIPanelData("Panles/GamePersonalPanel", UIType.Base, true, true);
        PersonalReadyPanel = new UIPanelData("Panles/PersonalReadyPanel", UIType.Base, true, true);
        MultiplayerPanel = new UIPanelData("Panles/GameMultiplayerPanel", UIType.Base, true, true);
        MultiplayerReadyPanel = new UIPanelData("Panles/MultiplayerReadyPanel", UIType.Base, true, true);
        InvitePanel = new UIPanelData("Panles/InvitePanel", UIType.Pop, false, true);
        BattlePanel = new UIPanelData("Panles/BattlePanel", UIType.Base, false, true);
        GamePause = new UIPanelData("Panles/GamePause", UIType.Pop, false, true);
        BattleOverPanel = new UIPanelData("Panles/BattleOverPanel", UIType.Base, true, true);
        GuidanceOverPanel = new UIPanelData("Panles/GuidanceOverPanel", UIType.Base, true, true);
        ServicePanel = new UIPanelData("Panles/ServicePanel", UIType.Base, true, true);
        HintPopup = new UIPanelData("Panles/HintPopup", UIType.Pop, false, true);
        ChoosePopup = new UIPanelData("Panles/ChoosePopup", UIType.Pop, false, true);
        ErrorPopup = new UIPanelData("Panles/ErrorPopup", UIType.Pop, false, true);
        FeedbackPopup = new UIPanelData("Panles/FeedbackPopup", UIType.Pop, false, true);
        RegisterPopup = new UIPanelData("Panles/RegisterPopup", UIType.Pop, false, true);
        ChangePasswordPopup = new UIPanelData("Panles/ChangePasswordPopup", UIType.Pop, false, true);
        BrokenLinePopup = new UIPanelData("Panles/BrokenLinePopup", UIType.Pop, false, true);
        RankAwardPopup = new UIPanelData("Panles/RankAwardPopup", UIType.Pop, false, true);
        UILockPanel = new UIPanelData("Panles/UILockPanel", UIType.Pop, false, true);
        MedalTipPopup = new UIPanelData("Panles/MedalTipPopup", UIType.Pop, false, true);
        UILockPanelManual = new UIPanelData("Panles/UILockPanelManual", UIType.Pop, false, true);
        Loading = new UIPanelData("Panles/LoadingPanel", UIType.Pop, false, true);
        LoadingPve = new UIPanelData("Panles/LoadingPanelForPve", UIType.Pop, false, true);
        LoadingPvp = new UIPanelData("Panles/LoadingPanelForPvp", UIType.Pop, false, true);

        // Assigned last, after every panel field; no entries are added to it.
        DicUIName = new Dictionary<string, UIPanelData>();
    }
}
