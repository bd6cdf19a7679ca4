/*
 * Holds state shared between scenes and UI code in one MonoBehaviour that exposes itself through a
 * static instance set in Awake, alongside static fields that outlive any instance. Its per-frame
 * work is the invite cooldown: ltFriendId and ltTimer are parallel lists, and once an entry's
 * stored time is five seconds behind the running timer, Update clears that friend's invite button
 * text, reactivates the button and drops the entry. ClearOnChangeScene resets that invite state
 * and firstBlood but leaves the static fields alone.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class GlobalData : MonoBehaviour
{
    public static GlobalData instance;
    
    [HideInInspector]
    public string currentLevelId;
    [HideInInspector]
    public CampaignConfig currentLevelConfig;
    [HideInInspector]
    public bool isWin;
    [HideInInspector]
    public Toggle shopTog;
    [HideInInspector]
    public RepeatedField<PlayerInfo> friendList;
    
    [HideInInspector]
    public static readonly int emojiMaxCount = 6;
    [HideInInspector]
    public static readonly int perpetual = -10;
    [HideInInspector]
    public static WindowType windowType = WindowType.MainPanel;
    
    //自定义模式玩家战机数量
    [HideInInspector]
    public static long teamId = 0; //队伍ID
    [HideInInspector]
    public static List<Aircraft> customModePlayerLt =new List<Aircraft>();

    [HideInInspector]
    public static int sceneTimes = 1; //场景次数
    
    
    [HideInInspector]
    public static Dictionary<long,long> customGameScore=new Dictionary<long, long>();//战斗场景界面保存的分数

    [HideInInspector] 
    public static Toggle  setPanelLabel;//为了适应更新切换场景后界面标记

    [HideInInspector] 
    public static ShootType shootType;

    [HideInInspector] 
    public static bool isGun;

    [HideInInspector] 
    public static bool isLostConnectinBattle = false;

    [HideInInspector] 
    public static long TeamID = 0;

    [HideInInspector]
    public static string FacebookUsername = string.Empty;

    [HideInInspector]
    public static Texture2D FacebookAvatar = null;

    /* 邀请好友 */
    [HideInInspector]
    public float timer = 0;//Invite冷却时间的读秒
    [HideInInspector]
    public List<float> ltTimer = new List<float>();//Invite冷却时间的读秒列表T
    [HideInInspector]
    public RepeatedField<PlayerInfo> ltFriendId = new RepeatedField<PlayerInfo>();
    public Dictionary<long, GameObject> dicFriendItemInvitePanel = new Dictionary<long, GameObject>();

    /* 首杀 */
    public bool firstBlood = true;
    /* 首杀 */

    private void Awake()
    {
        // Set on each Awake, so the most recently awoken component is the one other code reaches
        // through instance.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        
    }

    private void OnDestroy()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        /* 邀请好友 */
        if (ltTimer.Count > 0)//ltTimer是清单，读秒次数不为0次时继续读秒
            timer += Time.deltaTime;
        else
        {
            // With nothing pending the clock restarts from zero, so entries added afterwards are
            // measured against a timer counting up from 0, and the return skips the loop.
            timer = 0;
            return;
        }

        for (int i = 0; i < ltFriendId.Count; i++)
        {
            // ltTimer[i] must exist for each friend index and is read on the same clock as timer;
            // an entry stored as 2.0 is released on the first frame timer reaches 7.0.
            if ((timer - ltTimer[i]) >= 5)//如果time-listTimer超过5则更新
            {
                // When the dictionary has any entries it must hold every pending friend id, since
                // its indexer throws for a missing key.
                if (dicFriendItemInvitePanel.Count > 0)//存储形式是<好友id，GameObject>
                {
                    dicFriendItemInvitePanel[ltFriendId[i].id].transform.Find("Button/Text").GetComponent<Text>().text = string.Empty;
                    dicFriendItemInvitePanel[ltFriendId[i].id].transform.Find("Button").gameObject.SetActive(true);//激活按钮
                }
                ltFriendId.Remove(ltFriendId[i]);//删除好友列表中修改完读秒的好友
                ltTimer.Remove(ltTimer[i]);//停止读秒
            }
        }
    }

    public void GetAirPlaneLt(List<Aircraft> lt)
    {
        // Clearing first makes the static list mirror lt exactly instead of appending to earlier
        // contents; a null lt throws when Count is read.
        customModePlayerLt.Clear();
        for (int i = 0; i < lt.Count; i++)
        {
            customModePlayerLt.Add(lt[i]);
        }
    }

    /// <summary>
    /// 切换场景时清除GlobalData中的变量
    /// </summary>
    public void ClearOnChangeScene()
    {
        ltFriendId.Clear();
        ltTimer.Clear();
        dicFriendItemInvitePanel.Clear();
        firstBlood = true;
    }
}
