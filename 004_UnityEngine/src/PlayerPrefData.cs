/*
 * Holds the game's locally saved settings and flags as static fields, each behind a static
 * property and a PlayerPrefs key. Init must run first. It loads every field from PlayerPrefs and
 * fills gaps with defaults from channel config, hardware, screen size and system language, without
 * raising events or saving. After that, each setter stores its field and calls Changed. Changed
 * tells onChanged listeners which PlayerPrefKey changed, then rewrites every key through Save and
 * writes PlayerPrefs to disk. Init and Save must use identical string keys for a value to survive
 * a restart.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// All state is static, so this is one process-wide settings store; an instance of the class
/// carries nothing.
/// </summary>
public class PlayerPrefData
{
    /// <summary>
    /// A concrete, non-generic subclass of UnityEvent&lt;PlayerPrefKey&gt;, the form Unity's
    /// serializer accepts for generic events. The argument says which setting changed, not its new
    /// value, so a listener reads the property back to get it.
    /// </summary>
    public class ChangedEvent : UnityEvent<PlayerPrefKey> { };
    /// <summary>
    /// Raised synchronously from inside every setter, before Save runs. A listener that sets
    /// another property re-enters Changed, which raises a nested event and runs a full Save before
    /// the outer Save runs.
    /// </summary>
    public static ChangedEvent onChanged = new ChangedEvent();

    //////////////////////////////////////////////////////////////////////////
    //BEG 最先读取的数据，配置文件
    static string ip;
    /// <summary>
    /// Server address. After Init, a missing key and a stored empty string both fall back to the
    /// channel config's Domain.
    /// </summary>
    public static string Ip
    {
        get
        {
            return ip;
        }

        // Setting the same value again still raises onChanged and saves, because no setter here
        // compares against the old value.
        set
        {
            // The field is assigned before Changed, so a listener reading Ip inside onChanged
            // already sees the new value; every setter in this class keeps that order.
            ip = value;
            Changed(PlayerPrefKey.Ip);
        }
    }

    static string guestAccount;
    public static string GuestAccount
    {
        get
        {
            return guestAccount;
        }

        set
        {
            guestAccount = value;
            Changed(PlayerPrefKey.GuestAccount);
        }
    }
    static string guestPlayerID;
    public static string GuestPlayerID
    {
        get
        {
            return guestPlayerID;
        }

        set
        {
            guestPlayerID = value;
            Changed(PlayerPrefKey.GuestPlayerID);
        }
    }
    static string selreZoAccount;
    public static string SelreZoAccount
    {
        get
        {
            return selreZoAccount;
        }

        set
        {
            selreZoAccount = value;
            Changed(PlayerPrefKey.SelreZoAccount);
        }
    }

    static string selreZoPassword;
    public static string SelreZoPassword
    {
        get
        {
            return selreZoPassword;
        }

        set
        {
            selreZoPassword = value;
            Changed(PlayerPrefKey.SelreZoPassword);
        }
    }
    //END 最先读取的数据，配置文件


    #region BaseInfo

    static int accountType;
    /// <summary>
    /// 登录账号类型游客账户或者普通账户
    /// </summary>
    public static int AccountType
    {
        // Init reads -1 when the key is absent, so a type that was never stored can be told apart
        // from a stored 0.
        get
        {
            return accountType;
        }

        set
        {
            accountType = value;
            Changed(PlayerPrefKey.AccountType);
        }
    }

    static string accountUserName;
    /// <summary>
    /// 普通账户例如：手机号
    /// </summary>
    public static string AccountUserName
    {
        get
        {
            return accountUserName;
        }

        set
        {
            accountUserName = value;
            Changed(PlayerPrefKey.AccountUserName);
        }
    }

    #endregion

    #region SystemSetting
    static int serverIndex;
    public static int ServerIndex
    {
        get
        {
            return serverIndex;
        }

        set
        {
            serverIndex = value;
            Changed(PlayerPrefKey.ServerIndex);
        }
    }

    /// <summary>
    /// Stored in PlayerPrefs as an int and cast back to ResolutionLevel in Init; the default is 1,
    /// and the cast does not check that a stored number is a defined member.
    /// </summary>
    static ResolutionLevel resolution;
    /// <summary>
    /// 0低分，1中分，2高分
    /// </summary>
    public static ResolutionLevel Resolution
    {
        get
        {
            return resolution;
        }

        set
        {
            resolution = value;
            Changed(PlayerPrefKey.Resolution);
        }
    }

    /// <summary>
    /// Same int round trip as resolution. When nothing is stored, Init uses GetDefaultQuality,
    /// which yields only 0, 1 or 2, so a default never lands on the two highest levels listed
    /// above.
    /// </summary>
    static QualityLevel quality;
    /// <summary>
    /// 0最低，1低，2中，3高，4极高
    /// </summary>
    public static QualityLevel Quality
    {
        get
        {
            return quality;
        }

        set
        {
            quality = value;
            Changed(PlayerPrefKey.Quality);
        }
    }

    static int invertPitch;
    /// <summary>
    /// 垂直倒置
    /// </summary>
    public static int InvertPitch
    {
        get
        {
            return invertPitch;
        }

        set
        {
            invertPitch = value;
            Changed(PlayerPrefKey.InvertPitch);
        }
    }

    static int touchSensitive;
    /// <summary>
    /// 触摸灵敏度
    /// </summary>
    public static int TouchSensitive
    {
        get
        {
            return touchSensitive;
        }

        set
        {
            touchSensitive = value;
            Changed(PlayerPrefKey.TouchSensitive);
        }
    }

    static int dynamicLens;
    /// <summary>
    /// 动态镜头
    /// </summary>
    public static int DynamicLens
    {
        get
        {
            return dynamicLens;
        }

        set
        {
            dynamicLens = value;
            Changed(PlayerPrefKey.DynamicLens);
        }
    }

    static int backgroundMusicVolume;
    /// <summary>
    /// 背景音乐值
    /// </summary>
    public static int BackgroundMusicVolume
    {
        get
        {
            return backgroundMusicVolume;
        }

        set
        {
            backgroundMusicVolume = value;
            Changed(PlayerPrefKey.BackgroundMusicVolume);
        }
    }

    /// <summary>
    /// The property is spelled SoundEffetVolume, but the event key and the PlayerPrefs key are both
    /// SoundEffectVolume, and that is the name listeners and stored data see.
    /// </summary>
    static int soundEffectVolume;
    /// <summary>
    /// 音效值
    /// </summary>
    public static int SoundEffetVolume
    {
        get
        {
            return soundEffectVolume;
        }

        set
        {
            soundEffectVolume = value;
            Changed(PlayerPrefKey.SoundEffectVolume);
        }
    }

    /// <summary>
    /// When unset, Init derives this from screen size through GetDefaultFOV, giving a whole number
    /// from 50 to 90.
    /// </summary>
    static int fov;
    /// <summary>
    /// 视野范围(FOV)
    /// </summary>
    public static int FOV
    {
        get
        {
            return fov;
        }

        set
        {
            fov = value;
            Changed(PlayerPrefKey.FOV);
        }
    }

    #endregion

    #region GameSetting
    static int controlMode;
    /// <summary>
    /// 操作模式
    /// </summary>
    public static int ControlMode
    {
        get
        {
            return controlMode;
        }

        set
        {
            controlMode = value;
            Changed(PlayerPrefKey.ControlMode);
        }
    }

    static int gravity;
    /// <summary>
    /// 使用重力
    /// </summary>
    public static int Gravity
    {
        get
        {
            return gravity;
        }

        set
        {
            gravity = value;
            Changed(PlayerPrefKey.Gravity);
        }
    }

    static int showGuidance;
    /// <summary>
    /// 游戏提示
    /// </summary>
    public static int ShowGuidance
    {
        get
        {
            return showGuidance;
        }

        set
        {
            showGuidance = value;
            Changed(PlayerPrefKey.ShowGuidance);
        }
    }

    static int speedUpMode;
    /// <summary>
    /// 加速模式
    /// </summary>
    public static int SpeedUpMode
    {
        get
        {
            return speedUpMode;
        }

        set
        {
            speedUpMode = value;
            Changed(PlayerPrefKey.SpeedUpMode);
        }
    }

    static int avoidMode;
    /// <summary>
    /// 避让模式
    /// </summary>
    public static int AvoidMode
    {
        get
        {
            return avoidMode;
        }

        set
        {
            avoidMode = value;
            Changed(PlayerPrefKey.AvoidMode);
        }
    }

    static int autoDrive;
    /// <summary>
    /// 自动驾驶功能
    /// </summary>
    public static int AutoDrive
    {
        get
        {
            return autoDrive;
        }

        set
        {
            autoDrive = value;
            Changed(PlayerPrefKey.AutoDrive);
        }
    }

    /// <summary>
    /// Each button position in this region is held as a string. This class neither parses nor
    /// validates the text, and a never-stored entry stays an empty string.
    /// </summary>
    static string leftControlLeftPos;
    /// <summary>
    /// 自定义左侧左边按钮位置信息
    /// </summary>
    public static string LeftControlLeftPos
    {
        get
        {
            return leftControlLeftPos;
        }

        set
        {
            leftControlLeftPos = value;
            Changed(PlayerPrefKey.LeftControlLeftPos);
        }
    }

    static string leftControlRightPos;
    /// <summary>
    /// 自定义左侧右边按钮位置信息
    /// </summary>
    public static string LeftControlRightPos
    {
        get
        {
            return leftControlRightPos;
        }

        set
        {
            leftControlRightPos = value;
            Changed(PlayerPrefKey.LeftControlRightPos);
        }
    }

    static string leftControlRockerPos;
    /// <summary>
    /// 自定义左侧摇杆按钮位置信息
    /// </summary>
    public static string LeftControlRockerPos
    {
        get
        {
            return leftControlRockerPos;
        }

        set
        {
            leftControlRockerPos = value;
            Changed(PlayerPrefKey.LeftControlRockerPos);
        }
    }

    static string leftControlSpeedUpPos;
    /// <summary>
    /// 自定义左侧加速按钮位置信息
    /// </summary>
    public static string LeftControlSpeedUpPos
    {
        get
        {
            return leftControlSpeedUpPos;
        }

        set
        {
            leftControlSpeedUpPos = value;
            Changed(PlayerPrefKey.LeftControlSpeedUpPos);
        }
    }

    static string rightControlLeftPos;
    /// <summary>
    /// 自定义右侧左边按钮位置信息
    /// </summary>
    public static string RightControlLeftPos
    {
        get
        {
            return rightControlLeftPos;
        }

        set
        {
            rightControlLeftPos = value;
            Changed(PlayerPrefKey.RightControlLeftPos);
        }
    }

    static string rightControlRightPos;
    /// <summary>
    /// 自定义右侧右边按钮位置信息
    /// </summary>
    public static string RightControlRightPos
    {
        get
        {
            return rightControlRightPos;
        }

        set
        {
            rightControlRightPos = value;
            Changed(PlayerPrefKey.RightControlRightPos);
        }
    }

    static string rightControlRockerPos;
    /// <summary>
    /// 自定义右侧摇杆按钮位置信息
    /// </summary>
    public static string RightControlRockerPos
    {
        get
        {
            return rightControlRockerPos;
        }

        set
        {
            rightControlRockerPos = value;
            Changed(PlayerPrefKey.RightControlRockerPos);
        }
    }

    static string rightControlSpeedUpPos;
    /// <summary>
    /// 自定义右侧加速按钮位置信息
    /// </summary>
    public static string RightControlSpeedUpPos
    {
        get
        {
            return rightControlSpeedUpPos;
        }

        set
        {
            rightControlSpeedUpPos = value;
            Changed(PlayerPrefKey.RightControlSpeedUpPos);
        }
    }

    static string speedUp2_ControlLeftPos0;
    /// <summary>
    /// 自定义加速2移动左边方向按钮左边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlLeftPos0
    {
        get
        {
            return speedUp2_ControlLeftPos0;
        }

        set
        {
            speedUp2_ControlLeftPos0 = value;
            Changed(PlayerPrefKey.SpeedUp2_ControlLeftPos0);
        }
    }



    static string speedUp2_ControlLeftPos1;
    /// <summary>
    /// 自定义加速2移动右边方向按钮左边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlLeftPos1
    {
        get
        {
            return speedUp2_ControlLeftPos1;
        }

        set
        {
            speedUp2_ControlLeftPos1 = value;
            Changed(PlayerPrefKey.SpeedUp2_ControlLeftPos1);
        }
    }

    static string speedUp2_ControlRightPos0;
    /// <summary>
    /// 自定义加速2移动左边方向按钮右边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlRightPos0
    {
        get
        {
            return speedUp2_ControlRightPos0;
        }

        set
        {
            speedUp2_ControlRightPos0 = value;
            Changed(PlayerPrefKey.SpeedUp2_ControlRightPos0);
        }
    }

    static string speedUp2_ControlRightPos1;
    /// <summary>
    /// 自定义加速2移动右边方向按钮右边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlRightPos1
    {
        get
        {
            return speedUp2_ControlRightPos1;
        }

        set
        {
            speedUp2_ControlRightPos1 = value;
            Changed(PlayerPrefKey.SpeedUp2_ControlRightPos1);
        }
    }

    static string speedUp2_ControlSpeedUpLeftPos;
    /// <summary>
    /// 自定义加速2加速左边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlSpeedUpLeftPos
    {
        get
        {
            return speedUp2_ControlSpeedUpLeftPos;
        }

        set
        {
            speedUp2_ControlSpeedUpLeftPos = value;
            Changed(PlayerPrefKey.SpeedUp2_ControlSpeedUpLeftPos);
        }
    }

    /// <summary>
    /// The key for this field is spelled SPeedUp2_ControlSpeedUpRightPos in Init, in Save and in
    /// the PlayerPrefKey passed below. The spellings must stay matched, because changing one alone
    /// would stop the stored value from loading.
    /// </summary>
    static string speedUp2_ControlSpeedUpRightPos;
    /// <summary>
    /// 自定义加速2加速右边按钮位置信息
    /// </summary>
    public static string SpeedUp2_ControlSpeedUpRightPos
    {
        get
        {
            return speedUp2_ControlSpeedUpRightPos;
        }

        set
        {
            speedUp2_ControlSpeedUpRightPos = value;
            Changed(PlayerPrefKey.SPeedUp2_ControlSpeedUpRightPos);
        }
    }

    static string speedUp1_ControlLeftPos;
    /// <summary>
    /// 自定义加速1移动左边按钮位置信息
    /// </summary>
    public static string SpeedUp1_ControlLeftPos
    {
        get
        {
            return speedUp1_ControlLeftPos;
        }

        set
        {
            speedUp1_ControlLeftPos = value;
            Changed(PlayerPrefKey.SpeedUp1_ControlLeftPos);
        }
    }

    static string speedUp1_ControlRightPos;
    /// <summary>
    /// 自定义加速1移动右边按钮位置信息
    /// </summary>
    public static string SpeedUp1_ControlRightPos
    {
        get
        {
            return speedUp1_ControlRightPos;
        }

        set
        {
            speedUp1_ControlRightPos = value;
            Changed(PlayerPrefKey.SpeedUp1_ControlRightPos);
        }
    }

    static string speedUp1_ControlSpeedUpLeftPos;
    /// <summary>
    /// 自定义左侧加速按钮位置信息
    /// </summary>
    public static string SpeedUp1_ControlSpeedUpLeftPos
    {
        get
        {
            return speedUp1_ControlSpeedUpLeftPos;
        }

        set
        {
            speedUp1_ControlSpeedUpLeftPos = value;
            Changed(PlayerPrefKey.SpeedUp1_ControlSpeedUpLeftPos);
        }
    }

    /// <summary>
    /// Same matched-spelling rule as the SpeedUp2 entry: Init, Save and the event key all use
    /// SPeedUp1_ControlSpeedUpRightPos.
    /// </summary>
    static string speedUp1_ControlSpeedUpRightPos;
    /// <summary>
    /// 自定义右侧加速按钮位置信息
    /// </summary>
    public static string SpeedUp1_ControlSpeedUpRightPos
    {
        get
        {
            return speedUp1_ControlSpeedUpRightPos;
        }

        set
        {
            speedUp1_ControlSpeedUpRightPos = value;
            Changed(PlayerPrefKey.SPeedUp1_ControlSpeedUpRightPos);
        }
    }

    static string standardSpeedUp1_ControlLeftPos;
    /// <summary>
    /// 标准左侧摇杆按钮位置信息_Speedup1Mode
    /// </summary>
    public static string StandardSpeedUp1_ControlLeftPos
    {
        get
        {
            return standardSpeedUp1_ControlLeftPos;
        }

        set
        {
            standardSpeedUp1_ControlLeftPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp1_ControlLeftPos);
        }
    }

    static string standardSpeedUp1_ControlRightPos;
    /// <summary>
    /// 标准右侧摇杆按钮位置信息_Speedup1Mode
    /// </summary>
    public static string StandardSpeedUp1_ControlRightPos
    {
        get
        {
            return standardSpeedUp1_ControlRightPos;
        }

        set
        {
            standardSpeedUp1_ControlRightPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp1_ControlRightPos);
        }
    }

    static string standardSpeedUp1_ControlSpeedUpLeftPos;
    /// <summary>
    /// 标准左侧加速按钮位置信息_Speedup1Mode
    /// </summary>
    public static string StandardSpeedUp1_ControlSpeedUpLeftPos
    {
        get
        {
            return standardSpeedUp1_ControlSpeedUpLeftPos;
        }

        set
        {
            standardSpeedUp1_ControlSpeedUpLeftPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp1_ControlSpeedUpLeftPos);
        }
    }

    static string standardSpeedUp1_ControlSpeedUpRightPos;
    /// <summary>
    /// 标准右侧加速按钮位置信息_Speedup1Mode
    /// </summary>
    public static string StandardSpeedUp1_ControlSpeedUpRightPos
    {
        get
        {
            return standardSpeedUp1_ControlSpeedUpRightPos;
        }

        set
        {
            standardSpeedUp1_ControlSpeedUpRightPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp1_ControlSpeedUpRightPos);
        }
    }

    /// <summary>
    /// The StandardSpeedUp2 entries follow the same string pattern as the other layout positions:
    /// read without a default in Init and written back by Save.
    /// </summary>
    static string standardSpeedUp2_ControlLeftPos0;
    public static string StandardSpeedUp2_ControlLeftPos0
    {
        get
        {
            return standardSpeedUp2_ControlLeftPos0;
        }

        set
        {
            standardSpeedUp2_ControlLeftPos0 = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlLeftPos0);
        }
    }

    static string standardSpeedUp2_ControlRightPos0;
    public static string StandardSpeedUp2_ControlRightPos0
    {
        get
        {
            return standardSpeedUp2_ControlRightPos0;
        }

        set
        {
            standardSpeedUp2_ControlRightPos0 = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlRightPos0);
        }
    }


    static string standardSpeedUp2_ControlLeftPos1;
    public static string StandardSpeedUp2_ControlLeftPos1
    {
        get
        {
            return standardSpeedUp2_ControlLeftPos1;
        }

        set
        {
            standardSpeedUp2_ControlLeftPos1 = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlLeftPos1);
        }
    }

    static string standardSpeedUp2_ControlRightPos1;
    public static string StandardSpeedUp2_ControlRightPos1
    {
        get
        {
            return standardSpeedUp2_ControlRightPos1;
        }

        set
        {
            standardSpeedUp2_ControlRightPos1 = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlRightPos1);
        }
    }

    static string standardSpeedUp2_ControlSpeedUpLeftPos;
    public static string StandardSpeedUp2_ControlSpeedUpLeftPos
    {
        get
        {
            return standardSpeedUp2_ControlSpeedUpLeftPos;
        }

        set
        {
            standardSpeedUp2_ControlSpeedUpLeftPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlSpeedUpLeftPos);
        }
    }

    static string standardSpeedUp2_ControlSpeedUpRightPos;
    public static string StandardSpeedUp2_ControlSpeedUpRightPos
    {
        get
        {
            return standardSpeedUp2_ControlSpeedUpRightPos;
        }

        set
        {
            standardSpeedUp2_ControlSpeedUpRightPos = value;
            Changed(PlayerPrefKey.StandardSpeedUp2_ControlSpeedUpRightPos);
        }
    }

    /// <summary>
    /// Standard entries use their own keys, separate from the unprefixed layout entries above, so
    /// setting one never changes its counterpart.
    /// </summary>
    static string standardLeftControlLeftPos;
    /// <summary>
    /// 标准左侧左边按钮位置信息
    /// </summary>
    public static string StandardLeftControlLeftPos
    {
        get
        {
            return standardLeftControlLeftPos;
        }

        set
        {
            standardLeftControlLeftPos = value;
            Changed(PlayerPrefKey.StandardLeftControlLeftPos);
        }
    }

    static string standardLeftControlRightPos;
    /// <summary>
    /// 标准左侧右边按钮位置信息
    /// </summary>
    public static string StandardLeftControlRightPos
    {
        get
        {
            return standardLeftControlRightPos;
        }

        set
        {
            standardLeftControlRightPos = value;
            Changed(PlayerPrefKey.StandardLeftControlRightPos);
        }
    }

    static string standardLeftControlRockerPos;
    /// <summary>
    /// 标准左侧摇杆按钮位置信息
    /// </summary>
    public static string StandardLeftControlRockerPos
    {
        get
        {
            return standardLeftControlRockerPos;
        }

        set
        {
            standardLeftControlRockerPos = value;
            Changed(PlayerPrefKey.StandardLeftControlRockerPos);
        }
    }

    static string standardLeftControlSpeedUpPos;
    /// <summary>
    /// 标准左侧加速按钮位置信息
    /// </summary>
    public static string StandardLeftControlSpeedUpPos
    {
        get
        {
            return standardLeftControlSpeedUpPos;
        }

        set
        {
            standardLeftControlSpeedUpPos = value;
            Changed(PlayerPrefKey.StandardLeftControlSpeedUpPos);
        }
    }

    static string standardRightControlLeftPos;
    /// <summary>
    /// 标准右侧左边按钮位置信息
    /// </summary>
    public static string StandardRightControlLeftPos
    {
        get
        {
            return standardRightControlLeftPos;
        }

        set
        {
            standardRightControlLeftPos = value;
            Changed(PlayerPrefKey.StandardRightControlLeftPos);
        }
    }

    static string standardRightControlRightPos;
    /// <summary>
    /// 标准右侧右边按钮位置信息
    /// </summary>
    public static string StandardRightControlRightPos
    {
        get
        {
            return standardRightControlRightPos;
        }

        set
        {
            standardRightControlRightPos = value;
            Changed(PlayerPrefKey.StandardRightControlRightPos);
        }
    }

    static string standardRightControlRockerPos;
    /// <summary>
    /// 标准右侧摇杆按钮位置信息
    /// </summary>
    public static string StandardRightControlRockerPos
    {
        get
        {
            return standardRightControlRockerPos;
        }

        set
        {
            standardRightControlRockerPos = value;
            Changed(PlayerPrefKey.StandardRightControlRockerPos);
        }
    }

    static string standardRightControlSpeedUpPos;
    /// <summary>
    /// 标准右侧加速按钮位置信息
    /// </summary>
    public static string StandardRightControlSpeedUpPos
    {
        get
        {
            return standardRightControlSpeedUpPos;
        }

        set
        {
            standardRightControlSpeedUpPos = value;
            Changed(PlayerPrefKey.StandardRightControlSpeedUpPos);
        }
    }
    #endregion

    /// <summary>
    /// Flag strings like this one are read with an empty default, and the class gives no meaning to
    /// their contents.
    /// </summary>
    static string newPaintOrAircraft1;
    /// <summary>
    /// 新内饰或者飞机面板点击开关
    /// </summary>
    public static string NewPaintOrAircraft1
    {
        get
        {
            return newPaintOrAircraft1;
        }

        set
        {
            newPaintOrAircraft1 = value;
            Changed(PlayerPrefKey.NewPaintOrAircraft1);
        }
    }
    static string newPaintOrAircraft2;
    /// <summary>
    /// 新内饰或者飞机具体的ID开关
    /// </summary>
    public static string NewPaintOrAircraft2
    {
        get
        {
            return newPaintOrAircraft2;
        }

        set
        {
            newPaintOrAircraft2 = value;
            Changed(PlayerPrefKey.NewPaintOrAircraft2);
        }
    }
    static string newBox;
    /// <summary>
    /// 有新盒子点击开关
    /// </summary>
    public static string NewBox
    {
        get
        {
            return newBox;
        }

        set
        {
            newBox = value;
            Changed(PlayerPrefKey.NewBox);
        }
    }

    static string friendChatSign;
    /// <summary>
    /// 有新的聊天点击开关
    /// </summary>
    public static string FriendChatSign
    {
        get
        {
            return friendChatSign;
        }

        set
        {
            friendChatSign = value;
            Changed(PlayerPrefKey.FriendChatSign);
        }
    }
    static string friendSign;
    /// <summary>
    /// 有新的邮件
    /// </summary>
    public static string FriendSign
    {
        get
        {
            return friendSign;
        }

        set
        {
            friendSign = value;
            Changed(PlayerPrefKey.FriendSign);
        }
    }
    static string friendApplySign;
    /// <summary>
    /// 有新的邮件申请通知
    /// </summary>
    public static string FriendApplySign
    {
        get
        {
            return friendApplySign;
        }

        set
        {
            friendApplySign = value;
            Changed(PlayerPrefKey.FriendApplySign);
        }
    }
    /// <summary>
    /// The only int among these notification entries; it defaults to 0 and is stored as given, with
    /// no lower or upper bound.
    /// </summary>
    static int friendApplyCount;
    public static int FriendApplyCount
    {
        get
        {
            return friendApplyCount;
        }

        set
        {
            friendApplyCount = value;
            Changed(PlayerPrefKey.FriendApplyCount);
        }
    }
    static string newMedal;
    /// <summary>
    /// 有新的勋章
    /// </summary>
    public static string NewMedal
    {
        get
        {
            return newMedal;
        }

        set
        {
            newMedal = value;
            Changed(PlayerPrefKey.NewMedal);
        }
    }

    static string serviceHint;
    /// <summary>
    /// 账户服务器维护提示信息
    /// </summary>
    public static string ServiceHint
    {
        get
        {
            return serviceHint;
        }

        set
        {
            serviceHint = value;
            Changed(PlayerPrefKey.ServiceHint);
        }
    }

    static string newPost;
    public static string NewPost
    {
        get
        {
            return newPost;
        }

        set
        {
            newPost = value;
            Changed(PlayerPrefKey.NewPost);
        }
    }

    /// <summary>
    /// The count and its date (PVPCountDay) are stored as two separate keys, and this class never
    /// compares them.
    /// </summary>
    static int pvpCountToday;
    /// <summary>
    /// pvp次数
    /// </summary>
    public static int PVPCountToday
    {
        get
        {
            return pvpCountToday;
        }

        set
        {
            pvpCountToday = value;
            Changed(PlayerPrefKey.PVPCountToday);
        }
    }

    /// <summary>
    /// When unset, Init uses DateTime.Today.ToString(), whose text follows the device's current
    /// culture, so the stored format can differ from one device to another.
    /// </summary>
    static string pvpCountDay;
    /// <summary>
    /// pvp次数的日期
    /// </summary>
    public static string PVPCountDay
    {
        get
        {
            return pvpCountDay;
        }

        set
        {
            pvpCountDay = value;
            Changed(PlayerPrefKey.PVPCountDay);
        }
    }
    static string lastReceipt;
    /// <summary>
    /// 获取亚马逊上次收据字符
    /// </summary>
    public static string LastReceipt
    {
        get
        {
            return lastReceipt;
        }

        set
        {
            lastReceipt = value;
            Changed(PlayerPrefKey.LastReceipt);
        }
    }

    static string receiptOrderId;
    /// <summary>
    /// 获取亚马逊上次订单号
    /// </summary>
    public static string ReceiptOrderId
    {
        get
        {
            return receiptOrderId;
        }

        set
        {
            receiptOrderId = value;
            Changed(PlayerPrefKey.ReceiptOrderId);
        }
    }
    /// <summary>
    /// Language id. When unset, Init calls GetTheAvailableLanguageIds, so a first launch takes the
    /// channel default, then a match for the device language, then "en-US".
    /// </summary>
    static string language;
    /// <summary>
    /// 游戏语言
    /// </summary>
    public static string Language
    {
        get
        {
            return language;
        }

        set
        {
            language = value;
            Changed(PlayerPrefKey.Language);
        }
    }

    /// <summary>
    /// Defaults to string.Empty when the key has never been stored.
    /// </summary>
    static string serviceVersion;
    public static string ServiceVersion
    {
        get
        {
            return serviceVersion;
        }

        set
        {
            serviceVersion = value;
            Changed(PlayerPrefKey.ServiceVersion);
        }
    }

    /// <summary>
    /// The field and property are named debugMgr and DebugMgr, but both the event key and the
    /// PlayerPrefs key are Debug.
    /// </summary>
    static string debugMgr;
    public static string DebugMgr
    {
        get
        {
            return debugMgr;
        }

        set
        {
            debugMgr = value;
            Changed(PlayerPrefKey.Debug);
        }
    }
    /// <summary>
    /// Read in Init with no default, so it is 0 when absent. Init also uses it to index
    /// ConfigManager.GetMapIds() for the MapID default, so it must be a valid index into that
    /// array.
    /// </summary>
    static int mapIndex;
    /// <summary>
    /// 上次加载的下标
    /// </summary>
    public static int MapIndex
    {
        get
        {
            return mapIndex;
        }

        set
        {
            mapIndex = value;
            Changed(PlayerPrefKey.MapIndex);
        }
    }


    /// <summary>
    /// Stored under its own key; setting MapID does not update MapIndex, nor the other way round.
    /// </summary>
    static string mapID;
    public static string MapID
    {
        get
        {
            return mapID;
        }

        set
        {
            mapID = value;
            Changed(PlayerPrefKey.MapID);
        }
    }

    /// <summary>
    /// Held as a string that is empty until set; this class does not interpret its contents.
    /// </summary>
    static string consentAgreement;
    /// <summary>
    /// 1.是否同意隐私条款
    /// </summary>
    public static string ConsentAgreement
    {
        get
        {
            return consentAgreement;
        }

        set
        {
            consentAgreement = value;
            Changed(PlayerPrefKey.ConsentAgreement);
        }
    }

    static string reqSingleGameEnd;
    /// <summary>
    /// 2.检测是否退出游戏时还有没提交的战绩信息
    /// </summary>
    public static string ReqSingleGameEnd
    {
        get
        {
            return reqSingleGameEnd;
        }

        set
        {
            reqSingleGameEnd = value;
            Changed(PlayerPrefKey.ReqSingleGameEnd);
        }
    }

    /// <summary>
    /// Loads every field straight from PlayerPrefs, bypassing the setters, so no onChanged events
    /// fire and nothing is saved. Computed defaults such as quality, FOV and language stay
    /// unstored, and are recomputed on each launch, until some setter runs Save. Each default
    /// argument is evaluated even when its key exists. Init must run before any setter, because
    /// Save writes all fields and would put their unset values over the stored ones.
    /// </summary>
    public static void Init()
    {


        // ConfigManager and GameMain.Channel must already be usable here, because this default
        // argument is evaluated on every call; with no Ip key, GetString returns the channel's
        // Domain directly.
        ip = PlayerPrefs.GetString("Ip", ConfigManager.GetChannelConfig(GameMain.Channel).Domain);
        // GetString uses its default only when the key is missing. A key stored as an empty string
        // would otherwise leave ip empty, so this check sends that case to Domain as well.
        if (ip == string.Empty)
            ip = ConfigManager.GetChannelConfig(GameMain.Channel).Domain;
        // Guest and account strings default to empty strings when their keys are absent.
        guestAccount = PlayerPrefs.GetString("GuestAccount", "");
        guestPlayerID = PlayerPrefs.GetString("GuestPlayerID", "");
        selreZoAccount = PlayerPrefs.GetString("SelreZoAccount", "");
        selreZoPassword = PlayerPrefs.GetString("SelreZoPassword", "");

        accountType = PlayerPrefs.GetInt("AccountType", -1);
        accountUserName = PlayerPrefs.GetString("AccountUserName", "");
        serverIndex = PlayerPrefs.GetInt("ServerIndex", 0);

        resolution = (ResolutionLevel)PlayerPrefs.GetInt("Resolution", 1);
        // GetDefaultQuality runs here on every Init, even when a Quality key exists, because the
        // default argument is evaluated before the call.
        quality = (QualityLevel)PlayerPrefs.GetInt("Quality", GetDefaultQuality());
        invertPitch = PlayerPrefs.GetInt("InvertPitch", 0);
        // Touch sensitivity, dynamic lens and music volume default to 50, and effect volume
        // defaults to 80; Init does not clamp stored values into any range.
        touchSensitive = PlayerPrefs.GetInt("TouchSensitive", 50);
        dynamicLens = PlayerPrefs.GetInt("DynamicLens", 50);
        backgroundMusicVolume = PlayerPrefs.GetInt("BackgroundMusicVolume", 50);
        soundEffectVolume = PlayerPrefs.GetInt("SoundEffectVolume", 80);
        // GetDefaultFOV reads GlobalVar.ScreenSize, so that value must be set before Init runs.
        fov = PlayerPrefs.GetInt("FOV", GetDefaultFOV());
        // ControlMode defaults to 3, ShowGuidance and AutoDrive default to 1, and Gravity,
        // SpeedUpMode and AvoidMode default to 0.
        controlMode = PlayerPrefs.GetInt("ControlMode", 3);
        gravity = PlayerPrefs.GetInt("Gravity", 0);
        showGuidance = PlayerPrefs.GetInt("ShowGuidance", 1);
        speedUpMode = PlayerPrefs.GetInt("SpeedUpMode", 0);
        avoidMode = PlayerPrefs.GetInt("AvoidMode", 0);
        autoDrive = PlayerPrefs.GetInt("AutoDrive", 1);
        // The one-argument GetString returns an empty string for a missing key, so on a fresh
        // install every layout field starts as "" rather than null.
        leftControlLeftPos = PlayerPrefs.GetString("LeftControlLeftPos");
        leftControlRightPos = PlayerPrefs.GetString("LeftControlRightPos");
        leftControlRockerPos = PlayerPrefs.GetString("LeftControlRockerPos");
        leftControlSpeedUpPos = PlayerPrefs.GetString("LeftControlSpeedUpPos");
        rightControlLeftPos = PlayerPrefs.GetString("RightControlLeftPos");
        rightControlRightPos = PlayerPrefs.GetString("RightControlRightPos");
        rightControlRockerPos = PlayerPrefs.GetString("RightControlRockerPos");
        rightControlSpeedUpPos = PlayerPrefs.GetString("RightControlSpeedUpPos");
        speedUp2_ControlLeftPos0 = PlayerPrefs.GetString("SpeedUp2_ControlLeftPos0");
        speedUp2_ControlLeftPos1 = PlayerPrefs.GetString("SpeedUp2_ControlLeftPos1");
        speedUp2_ControlRightPos0 = PlayerPrefs.GetString("SpeedUp2_ControlRightPos0");
        speedUp2_ControlRightPos1 = PlayerPrefs.GetString("SpeedUp2_ControlRightPos1");
        speedUp2_ControlSpeedUpLeftPos = PlayerPrefs.GetString("SpeedUp2_ControlSpeedUpLeftPos");
        // This key text must match the key in Save exactly, capital P included.
        speedUp2_ControlSpeedUpRightPos = PlayerPrefs.GetString("SPeedUp2_ControlSpeedUpRightPos");
        speedUp1_ControlLeftPos = PlayerPrefs.GetString("SpeedUp1_ControlLeftPos");
        speedUp1_ControlRightPos = PlayerPrefs.GetString("SpeedUp1_ControlRightPos");
        speedUp1_ControlSpeedUpLeftPos = PlayerPrefs.GetString("SpeedUp1_ControlSpeedUpLeftPos");
        speedUp1_ControlSpeedUpRightPos = PlayerPrefs.GetString("SPeedUp1_ControlSpeedUpRightPos");
        standardSpeedUp1_ControlLeftPos = PlayerPrefs.GetString("StandardSpeedUp1_ControlLeftPos");
        standardSpeedUp1_ControlRightPos = PlayerPrefs.GetString("StandardSpeedUp1_ControlRightPos");
        standardSpeedUp1_ControlSpeedUpLeftPos = PlayerPrefs.GetString("StandardSpeedUp1_ControlSpeedUpLeftPos");
        standardSpeedUp1_ControlSpeedUpRightPos = PlayerPrefs.GetString("StandardSpeedUp1_ControlSpeedUpRightPos");
        standardSpeedUp2_ControlLeftPos0 = PlayerPrefs.GetString("StandardSpeedUp2_ControlLeftPos0");
        standardSpeedUp2_ControlRightPos0 = PlayerPrefs.GetString("StandardSpeedUp2_ControlRightPos0");
        standardSpeedUp2_ControlLeftPos1 = PlayerPrefs.GetString("StandardSpeedUp2_ControlLeftPos1");
        standardSpeedUp2_ControlRightPos1 = PlayerPrefs.GetString("StandardSpeedUp2_ControlRightPos1");
        standardSpeedUp2_ControlSpeedUpLeftPos = PlayerPrefs.GetString("StandardSpeedUp2_ControlSpeedUpLeftPos");
        standardSpeedUp2_ControlSpeedUpRightPos = PlayerPrefs.GetString("StandardSpeedUp2_ControlSpeedUpRightPos");
        standardLeftControlLeftPos = PlayerPrefs.GetString("StandardLeftControlLeftPos");
        standardLeftControlRightPos = PlayerPrefs.GetString("StandardLeftControlRightPos");
        standardLeftControlRockerPos = PlayerPrefs.GetString("StandardLeftControlRockerPos");
        standardLeftControlSpeedUpPos = PlayerPrefs.GetString("StandardLeftControlSpeedUpPos");
        standardRightControlLeftPos = PlayerPrefs.GetString("StandardRightControlLeftPos");
        standardRightControlRightPos = PlayerPrefs.GetString("StandardRightControlRightPos");
        standardRightControlRockerPos = PlayerPrefs.GetString("StandardRightControlRockerPos");
        standardRightControlSpeedUpPos = PlayerPrefs.GetString("StandardRightControlSpeedUpPos");
        // Each notification flag and each receipt string from here on defaults to an empty string.
        newPaintOrAircraft1 = PlayerPrefs.GetString("NewPaintOrAircraft1", "");
        newPaintOrAircraft2 = PlayerPrefs.GetString("NewPaintOrAircraft2", "");
        newBox = PlayerPrefs.GetString("NewBox", "");
        friendChatSign = PlayerPrefs.GetString("FriendChatSign", "");
        friendSign = PlayerPrefs.GetString("FriendSign", "");
        friendApplySign = PlayerPrefs.GetString("FriendApplySign", "");
        friendApplyCount = PlayerPrefs.GetInt("FriendApplyCount", 0);
        newMedal = PlayerPrefs.GetString("NewMedal", "");
        serviceHint = PlayerPrefs.GetString("ServiceHint", "");
        newPost = PlayerPrefs.GetString("NewPost", "");
        pvpCountToday = PlayerPrefs.GetInt("PVPCountToday", 0);
        // Evaluated on every Init, even when PVPCountDay is already stored.
        pvpCountDay = PlayerPrefs.GetString("PVPCountDay", DateTime.Today.ToString());
        lastReceipt = PlayerPrefs.GetString("LastReceipt", "");
        receiptOrderId = PlayerPrefs.GetString("ReceiptOrderId", "");
        language = PlayerPrefs.GetString("Language", GetTheAvailableLanguageIds());
        serviceVersion = PlayerPrefs.GetString("ServiceVersion", string.Empty);
        debugMgr = PlayerPrefs.GetString("Debug", "");
        // The one-argument GetInt returns 0 for a missing key.
        mapIndex = PlayerPrefs.GetInt("MapIndex");
        // Unset, it is the map the debug dropdown shows at MapIndex.
        mapID = PlayerPrefs.GetString("MapID", ConfigManager.GetMapIds()[mapIndex]);
        // Both default to string.Empty, so an empty value here can mean either never stored or
        // explicitly set to empty; the class does not tell them apart.
        consentAgreement = PlayerPrefs.GetString("ConsentAgreement", string.Empty);
        reqSingleGameEnd = PlayerPrefs.GetString("ReqSingleGameEnd", string.Empty);
        // Calls GetDefaultQuality a second time only to log it, so each Init computes and logs the
        // hardware score twice.
        Debug.Log("DefaultQuality: " + GetDefaultQuality() + "");
    }

    /// <summary>
    /// Picks the default language id in three steps. First the channel's DefaultLanguage; if that
    /// is empty, the first id from ConfigManager.GetLanguageIds whose config lists the device
    /// language; and "en-US" if neither gives an id.
    /// </summary>
    static string GetTheAvailableLanguageIds()
    {
        var gameLanguageId = ConfigManager.GetChannelConfig(GameMain.Channel).DefaultLanguage;

        // The comparison is against string.Empty, so only an empty DefaultLanguage starts the
        // device lookup.
        if (gameLanguageId == string.Empty)
        {
            // Application.systemLanguage is a SystemLanguage enum, so ToString gives its member
            // name, for example "English" or "Japanese", and config entries must contain that
            // exact text.
            var deviceLanguageId = Application.systemLanguage.ToString();
            var languageIds = ConfigManager.GetLanguageIds();

            for (int i = 0; i < languageIds.Length; i++)
            {
                var item = languageIds[i];
                // Each config's SystemLanguage is a comma-separated list. Split on ',' does no
                // trimming, so "English, French" yields " French" with a leading space, and that
                // entry never equals "French".
                var languageOrLanguages = new List<string>(ConfigManager.GetLanguageConfig(item).SystemLanguage.Split(new char[] { ',' }));
                if (languageOrLanguages.Contains(deviceLanguageId))
                {
                    gameLanguageId = item;
                    // The order of GetLanguageIds settles ties: if two configs list the same
                    // device language, the earlier id wins.
                    break;
                }
            }
        }
        // Reached when the channel sets no language and no config lists the device language.
        if (gameLanguageId == string.Empty)
            gameLanguageId = "en-US";

        return gameLanguageId;
    }

    /// <summary>
    /// Estimates a default quality level from hardware. Four ratios are summed into a score: below
    /// 10 gives 0, above 15 gives 2, and anything from 10 to 15 inclusive gives 1.
    /// </summary>
    static int GetDefaultQuality()
    {
        int result = 0;
        float score = 0;

        // Each divisor is a float, so no ratio is truncated to a whole number; the two memory
        // sizes are reported by SystemInfo in megabytes.
        var shaderScore = SystemInfo.graphicsShaderLevel / 30f;
        var processorScore = Utility.GetprocessorFrequency() / 256f;
        var graphicsMemoryScore = SystemInfo.graphicsMemorySize / 512f;
        var systemMemoryScore = SystemInfo.systemMemorySize / 2048f;

        // Worked example. Shader level 45 gives 1.5, a processor value of 2048 gives 8, 2048 MB of
        // graphics memory gives 4 and 4096 MB of system memory gives 2. The total, 15.5, is above
        // 15 and selects 2; halving both memory sizes drops the score to 12.5 and selects 1.
        score = shaderScore + processorScore + graphicsMemoryScore + systemMemoryScore;
        Debug.Log("总分" + score);

        // A score of exactly 10 or exactly 15 falls in the middle band and returns 1.
        if (score < 10)
        {
            result = 0;
        }
        else if (score > 15)
        {
            result = 2;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Default field of view from the magnitude of GlobalVar.ScreenSize: 50 at magnitude 5 or less,
    /// rising 6 per unit above 5, capped at 90.
    /// </summary>
    static int GetDefaultFOV()
    {
        // Examples: magnitude 7 gives 50 + 2 × 6 = 62, and magnitude 10 gives 80. Anything from
        // about 11.67 upward clamps to 90. Clamping comes before rounding, so the result is always
        // a whole number from 50 to 90.
        return Mathf.RoundToInt(Mathf.Clamp(50 + (GlobalVar.ScreenSize.magnitude - 5) * 6, 50, 90));
    }

    /// <summary>
    /// Shared tail of every setter: notify first, then save. During a notification the static field
    /// already holds the new value while PlayerPrefs still holds the previous one.
    /// </summary>
    static void Changed(PlayerPrefKey playerPrefKey)
    {
        onChanged.Invoke(playerPrefKey);
        // Runs after all listeners have returned, including any nested Changed calls they
        // triggered.
        Save();
    }

    /// <summary>
    /// Writes every field, not just the one that changed, then writes to disk. A single setter call
    /// therefore rewrites all keys, and setting several properties in a row repeats the whole write
    /// for each one.
    /// </summary>
    static void Save()
    {
        // Keys here must mirror those in Init one for one: a field added to only one of the two
        // methods is either never loaded or never stored.
        PlayerPrefs.SetString("Ip", ip);
        PlayerPrefs.SetString("GuestAccount", guestAccount);
        PlayerPrefs.SetString("GuestPlayerID", guestPlayerID);
        PlayerPrefs.SetString("SelreZoAccount", selreZoAccount);
        PlayerPrefs.SetString("SelreZoPassword", selreZoPassword);

        PlayerPrefs.SetInt("AccountType", accountType);
        PlayerPrefs.SetString("AccountUserName", accountUserName);
        PlayerPrefs.SetInt("ServerIndex", serverIndex);

        PlayerPrefs.SetInt("Resolution", (int)resolution);
        PlayerPrefs.SetInt("Quality", (int)quality);
        PlayerPrefs.SetInt("InvertPitch", invertPitch);
        PlayerPrefs.SetInt("TouchSensitive", touchSensitive);
        PlayerPrefs.SetInt("DynamicLens", dynamicLens);
        PlayerPrefs.SetInt("BackgroundMusicVolume", backgroundMusicVolume);
        PlayerPrefs.SetInt("SoundEffectVolume", soundEffectVolume);
        PlayerPrefs.SetInt("FOV", fov);
        PlayerPrefs.SetInt("ControlMode", controlMode);
        PlayerPrefs.SetInt("Gravity", gravity);
        PlayerPrefs.SetInt("ShowGuidance", showGuidance);
        PlayerPrefs.SetInt("SpeedUpMode", speedUpMode);
        PlayerPrefs.SetInt("AvoidMode", avoidMode);
        PlayerPrefs.SetInt("AutoDrive", autoDrive);
        PlayerPrefs.SetString("LeftControlLeftPos", leftControlLeftPos);
        PlayerPrefs.SetString("LeftControlRightPos", leftControlRightPos);
        PlayerPrefs.SetString("LeftControlRockerPos", leftControlRockerPos);
        PlayerPrefs.SetString("LeftControlSpeedUpPos", leftControlSpeedUpPos);
        PlayerPrefs.SetString("RightControlLeftPos", rightControlLeftPos);
        PlayerPrefs.SetString("RightControlRightPos", rightControlRightPos);
        PlayerPrefs.SetString("RightControlRockerPos", rightControlRockerPos);
        PlayerPrefs.SetString("RightControlSpeedUpPos", rightControlSpeedUpPos);
        PlayerPrefs.SetString("SpeedUp2_ControlLeftPos0", speedUp2_ControlLeftPos0);
        PlayerPrefs.SetString("SpeedUp2_ControlLeftPos1", speedUp2_ControlLeftPos1);
        PlayerPrefs.SetString("SpeedUp2_ControlRightPos0", speedUp2_ControlRightPos0);
        PlayerPrefs.SetString("SpeedUp2_ControlRightPos1", speedUp2_ControlRightPos1);
        PlayerPrefs.SetString("SpeedUp2_ControlSpeedUpLeftPos", speedUp2_ControlSpeedUpLeftPos);
        PlayerPrefs.SetString("SPeedUp2_ControlSpeedUpRightPos", speedUp2_ControlSpeedUpRightPos);
        PlayerPrefs.SetString("SpeedUp1_ControlLeftPos", speedUp1_ControlLeftPos);
        PlayerPrefs.SetString("SpeedUp1_ControlRightPos", speedUp1_ControlRightPos);
        PlayerPrefs.SetString("SpeedUp1_ControlSpeedUpLeftPos", speedUp1_ControlSpeedUpLeftPos);
        PlayerPrefs.SetString("SPeedUp1_ControlSpeedUpRightPos", speedUp1_ControlSpeedUpRightPos);
        PlayerPrefs.SetString("StandardSpeedUp1_ControlLeftPos", standardSpeedUp1_ControlLeftPos);
        PlayerPrefs.SetString("StandardSpeedUp1_ControlRightPos", standardSpeedUp1_ControlRightPos);
        PlayerPrefs.SetString("StandardSpeedUp1_ControlSpeedUpLeftPos", standardSpeedUp1_ControlSpeedUpLeftPos);
        PlayerPrefs.SetString("StandardSpeedUp1_ControlSpeedUpRightPos", standardSpeedUp1_ControlSpeedUpRightPos);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlLeftPos0", standardSpeedUp2_ControlLeftPos0);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlRightPos0", standardSpeedUp2_ControlRightPos0);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlLeftPos1", standardSpeedUp2_ControlLeftPos1);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlRightPos1", standardSpeedUp2_ControlRightPos1);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlSpeedUpLeftPos", standardSpeedUp2_ControlSpeedUpLeftPos);
        PlayerPrefs.SetString("StandardSpeedUp2_ControlSpeedUpRightPos", standardSpeedUp2_ControlSpeedUpRightPos);
        PlayerPrefs.SetString("StandardLeftControlLeftPos", standardLeftControlLeftPos);
        PlayerPrefs.SetString("StandardLeftControlRightPos", standardLeftControlRightPos);
        PlayerPrefs.SetString("StandardLeftControlRockerPos", standardLeftControlRockerPos);
        PlayerPrefs.SetString("StandardLeftControlSpeedUpPos", standardLeftControlSpeedUpPos);
        PlayerPrefs.SetString("StandardRightControlLeftPos", standardRightControlLeftPos);
        PlayerPrefs.SetString("StandardRightControlRightPos", standardRightControlRightPos);
        PlayerPrefs.SetString("StandardRightControlRockerPos", standardRightControlRockerPos);
        PlayerPrefs.SetString("StandardRightControlSpeedUpPos", standardRightControlSpeedUpPos);
        PlayerPrefs.SetString("NewPaintOrAircraft1", newPaintOrAircraft1);
        PlayerPrefs.SetString("NewPaintOrAircraft2", newPaintOrAircraft2);
        PlayerPrefs.SetString("NewBox", newBox);
        PlayerPrefs.SetString("FriendChatSign", friendChatSign);
        PlayerPrefs.SetString("FriendSign", friendSign);
        PlayerPrefs.SetString("FriendApplySign", friendApplySign);
        PlayerPrefs.SetInt("FriendApplyCount", friendApplyCount);
        PlayerPrefs.SetString("NewMedal", newMedal);
        PlayerPrefs.SetString("ServiceHint", serviceHint);
        PlayerPrefs.SetString("NewPost", newPost);
        PlayerPrefs.SetInt("PVPCountToday", pvpCountToday);
        PlayerPrefs.SetString("PVPCountDay", pvpCountDay);
        PlayerPrefs.SetString("LastReceipt", lastReceipt);
        PlayerPrefs.SetString("ReceiptOrderId", receiptOrderId);
        PlayerPrefs.SetString("Language", language);
        PlayerPrefs.SetString("ServiceVersion", serviceVersion);
        PlayerPrefs.SetString("Debug", debugMgr);
        // MapIndex and MapID are written independently; nothing here keeps them pointing at the
        // same map.
        PlayerPrefs.SetInt("MapIndex", mapIndex);
        PlayerPrefs.SetString("MapID", mapID);
        PlayerPrefs.SetString("ConsentAgreement", consentAgreement);
        PlayerPrefs.SetString("ReqSingleGameEnd", reqSingleGameEnd);
        // PlayerPrefs.Save writes the pending values to disk now, rather than waiting for Unity's
        // own save when the application quits.
        PlayerPrefs.Save();
    }
}
