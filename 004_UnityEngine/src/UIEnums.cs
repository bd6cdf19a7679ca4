/// <summary>Layer a screen opens on (UIManager parents it to the matching panel root).</summary>
public enum UIType
{
    Base,
    Pop,
    Top,
}

/// <summary>Kind of popup passed to UIManager.ShowPopup.</summary>
public enum PopupType
{
    HintPopup,
    ChoosePopup,
    ErrorPopup,
    InformPopup,
    SingleConfirmPopup,
    DialogPanel,
    LearnSkillPopup,
    Info,
    Choose,
    Mid,
}

/// <summary>Loading cover shown by UIManager.ShowLoading.</summary>
public enum LoadingType
{
    Loading,
    LoadingForPve,
    LoadingForPvp,
}

public enum SceneType
{
    Login,
    Main,
    Battle,
}

/// <summary>Screen that the main scene reopens on entry (GlobalData.windowType).</summary>
public enum WindowType
{
    MainPanel,
    HangarPanel,
    PersonalGamePanel,
    MultiplayerReadyPanel,
    MatchPanel,
}

/// <summary>Shop tab; the default (Aircraft) is the tab with the item rows.</summary>
public enum PanelIndex
{
    Aircraft,
    DIY,
    Wingman,
}

public enum PlanePanelIndex
{
    Hangar,
}

/// <summary>Buttons of the main screen's bottom bar.</summary>
public enum BottomBtnType
{
    Hangar,
    Skill,
    Shop,
    Friend,
    RankList,
    Achievement,
}

public enum MoneyType
{
    Gold,
    Diamond,
}

/// <summary>Buttons of the player popup, in the order of its children Btn0..Btn3.</summary>
public enum UserEventPopupType
{
    Chat,
    AddFriend,
    DeleteFriend,
    ShowPlayerInfo,
}

/// <summary>Battle events that show an emoji, in the order of the slots of PlayerManager.EmojiUsing.</summary>
public enum EmojiType
{
    Win,
    FirstBlood,
    QuadraKill,
    Revenge,
    Kill,
    Killed,
}

/// <summary>Named UI colours (Utility.UIColor gives the colour of each).</summary>
public enum Palette
{
    White,
    Offwhite_Common,
    Lime_Common,
    Green_Common,
    Yellow_Common,
    Yellow_Progress,
    Yellow_Battle,
    Lightblue_Common,
    Lightblue_Battle,
    Blue_Battle,
    Blue_Rank,
    Red_Rank,
    DarkRad_Battle,
    lightRad_Battle,
    White_Outline_Battle,
    Lightblue_Outline_Battle,
    lightRad_Outline_Battle,
    Purple,
    Level_Blue,
    Level_Red,
    Cyan_AircraftSpecial,
}

/// <summary>Colour channel edited by a paint slider.</summary>
public enum ColorType
{
    R,
    G,
    B,
}
