/*
 * Builds a scrolling list of medals, one row per enabled medal in the config, and lets the player
 * claim medal rewards. On Show, the panel destroys the previous rows and copies the player's medal
 * records into a dictionary keyed by medal ID. Each enabled medal then goes into one of three
 * lists: no record, record not yet received, or received. The two lists with records are sorted by
 * award time, newest first. A row is instantiated for each medal, the unclaimed ones first, and a
 * counter label is refreshed as each row loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using Protocols;
using Google.Protobuf.Collections;

public class MedalPanel :UIControllerBase {

    /// <summary>
    /// Display state passed to LoadMedalPanelItem: UnKnow for medals with no player record,
    /// UnObtained for recorded but unclaimed medals, obtain for claimed ones.
    /// </summary>
    private enum Medal_UIState
    {
        UnKnow,
        UnObtained,
        obtain
    }

    /// <summary>
    /// Pairs a medal config with its award time so SortingMedalData can order configs by time
    /// without looking the record up again while it swaps.
    /// </summary>
    private struct MedalSortHelpler
    {
        public MedalConfig UnSortMedal;
        public long currentTime;
    }

    private Transform contentTran;
    private Transform panelTransformPos;
    private string openMedal;
    private Dictionary<string,GameObject> medalGameObjectDict = new Dictionary<string, GameObject>();
    private List<MedalConfig> obtainedMedalConfigList = new List<MedalConfig>();
    private List<MedalConfig> unObtainedMedalConfigList = new List<MedalConfig>();
    private List<MedalConfig> SortingMedalConfigIDList = new List<MedalConfig>();

    /// <summary>
    /// Snapshot of the player's medal records keyed by medal ID. It is rebuilt by GeMedalData on
    /// every Show, and read by sorting, row loading and the time label.
    /// </summary>
    private Dictionary<string,MedalData> medalCopy = new Dictionary<string, MedalData>();

    private MedalConfig curSelectedMedal;
    /// <summary>
    /// Counts enabled medals in the current build. It is the denominator of the counter label and
    /// is reset in ClearData.
    /// </summary>
    private int readyToReceive=0;
    /// <summary>
    /// Counts rows loaded in the UnObtained or obtain state. LoadMedalPanelItem increments it, and
    /// it forms the numerator of the counter label.
    /// </summary>
    private int readyToReceiveToal=0;
    private Text readyReceiveUI;
    private GameObject medalGameob;

    private List<MedalSortHelpler> tempList = new List<MedalSortHelpler>();
    /// <summary>
    /// World-space y of the title panel, captured in Create before the panel is moved to -32. Show
    /// animates back to it.
    /// </summary>
    private float canvasPosYUpDown;
    /// <summary>
    /// Must run before Show: it caches the child transforms and the row prefab, then parks the
    /// title at y -32 so Show can slide it in.
    /// </summary>
    public override void Create()
    {
        AspectRatioFitter rtr;
        rtr = transform.Find("BG").GetComponent<AspectRatioFitter>();
        rtr.enabled = true;
        base.Create();
        readyReceiveUI = transform.Find("Medal_Achieve").GetComponent<Text>();
        contentTran = transform.Find("Scroll View/Viewport/Content");
        panelTransformPos = transform.Find("panelBG");
        medalGameob = AssetManager.Load(ResourcePath.UIItemPath + "MedalItem") as GameObject;
        canvasPosYUpDown = panelTransformPos.transform.position.y;
        Utility.PanelTitleAnimation(panelTransformPos,-32,false);
    }

    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(panelTransformPos, canvasPosYUpDown,true);
        PlayerPrefData.NewMedal = "";
        // Old rows are destroyed and counters zeroed before the rebuild, so repeated Show calls
        // don't stack duplicate rows.
        ClearData();
        UpdateMedalShow();
    }

    public override void Hide()
    {
        Utility.PanelTitleAnimation(panelTransformPos, -32, false);
        base.Hide();
    }
    private void GeMedalData()
    {
        // Dictionary.Add throws if the repeated field holds two records with the same id.
        RepeatedField<MedalData> tempdata = PlayerManager.Instance.MedalDataList;
      medalCopy.Clear();
        for(int i=0;i<tempdata.Count;i++)
        {
            medalCopy.Add(tempdata[i].id,tempdata[i]);
        }
    }
    private void UpdateMedalShow()
    {
        string[] allMedalIDList;
        string tempID;
        MedalConfig tempConfig;

        obtainedMedalConfigList.Clear();
        unObtainedMedalConfigList.Clear();
        SortingMedalConfigIDList.Clear();
        medalGameObjectDict.Clear();
        GeMedalData();
        // A config with Enable == 0 is skipped entirely. It is neither counted in readyToReceive
        // nor given a row.
        allMedalIDList = ConfigManager.GetMedalIds();
        for(int i=0;i<allMedalIDList.Length;i++)
        {
            tempID = allMedalIDList[i];
            tempConfig = ConfigManager.GetMedalConfig(tempID);
            if (tempConfig.Enable == 0)
                continue;

            readyToReceive++;
            // A medal with no record goes to the UnKnow list, which is never sorted and keeps
            // config order.
            if(medalCopy.ContainsKey(tempID)==false)
            {
                SortingMedalConfigIDList.Add(tempConfig);
                continue;
            }
           
            if (medalCopy[tempID].received) obtainedMedalConfigList.Add(tempConfig);
           
            else
                    unObtainedMedalConfigList.Add(tempConfig);
        }
        obtainedMedalConfigList = SortingMedalData(obtainedMedalConfigList);
        unObtainedMedalConfigList = SortingMedalData(unObtainedMedalConfigList);

        // Rows are parented in creation order, so the list shows unclaimed medals first, then
        // claimed, then unknown. The label shows its final value after the last row; for example,
        // 10 enabled medals with 4 records gives "4/10".
        foreach (var i in unObtainedMedalConfigList)
        {
            GameObject obj = GameObject.Instantiate(medalGameob);
            LoadMedalPanelItem(obj, i, Medal_UIState.UnObtained);
            // IDs are keys here and in the click handler's lookup; a repeated ID would make Add
            // throw.
            medalGameObjectDict.Add(i.ID, obj);
            UpDataReadyToReceiveData();
        }

        foreach (var i in obtainedMedalConfigList)
        {
            GameObject obj = GameObject.Instantiate(medalGameob);
            LoadMedalPanelItem(obj, i, Medal_UIState.obtain);
            medalGameObjectDict.Add(i.ID, obj);
            UpDataReadyToReceiveData();
        }

        foreach (var i in SortingMedalConfigIDList)
        {
            GameObject obj = GameObject.Instantiate(medalGameob);
            LoadMedalPanelItem(obj, i, Medal_UIState.UnKnow);
            medalGameObjectDict.Add(i.ID, obj);
            UpDataReadyToReceiveData();
        }

    }

    /// <summary>
    /// Returns a new list ordered by award time, newest first. Medals without a record count as
    /// time 0 and sink to the end. The bubble sort swaps only on strictly smaller times, so ties
    /// keep their input order. For example, times [5, 9, 7] become [9, 7, 5]. tempList is a shared
    /// field that is cleared on each call.
    /// </summary>
    private List<MedalConfig> SortingMedalData(List<MedalConfig> tempMedalConfig)
    {
        tempList.Clear();
        List<MedalConfig> sortingTempList = new List<MedalConfig>();
        if (tempMedalConfig.Count == 0)
            return sortingTempList;

    foreach(var tempConfig in tempMedalConfig)
            {
            long awardTime = 0;
            // Both fields are assigned below before the struct is added, so the
            // definite-assignment rule is satisfied.
            MedalSortHelpler tempMedalsort ;
            if(medalCopy.ContainsKey(tempConfig.ID))
            {
                awardTime = medalCopy[tempConfig.ID].award_time;
            }
            tempMedalsort.UnSortMedal = tempConfig;
            tempMedalsort.currentTime = awardTime;

            tempList.Add(tempMedalsort);
        }

       
        //冒泡排序
        for (int i = 0; i < tempList.Count - 1; i++)
        {
            //arry.Length-1-i 减i的原因是我们可以看到每一趟对比完之后都会出现一个最大数或最小数,因此每次比较时把已经取得最大或最小数往后推一个数字进行比较
            for (int j = 0; j < tempList.Count - 1 - i; j++)
            {
                MedalSortHelpler tempSort = tempList[j];
                if (tempSort.currentTime < tempList[j+1].currentTime)
                {
                    MedalSortHelpler temp = tempList[j];//临时变量,储存中间值
                    tempList[j] = tempList[j + 1];
                    tempList[j + 1] = temp;
                }
            }
        }

        //排序后的数组
     foreach(var tt in tempList)
        {
            sortingTempList.Add(tt.UnSortMedal);
        }
        return sortingTempList;
    }

    private void UpDataReadyToReceiveData()
    {
        // The localized format receives a single argument, "claimedOrClaimable/enabled", built
        // from the two counters.
        readyReceiveUI.text = string.Format(StringManager.GetString("TextInbox_GiftUnreceived"),readyToReceiveToal+"/"+ readyToReceive);
    }

    /// <summary>
    /// Switches an existing row to its claimed look: it hides the MedalAchieve block and the claim
    /// button and shows the MedalUnAchieve text. Both lookups read the same dictionary entry.
    /// </summary>
    private void AchieveMedal(string medalID)
    {
        GameObject medalAchieve;
        GameObject medalNoAchieve;
        Button btnAchieveMedal;
        medalAchieve = medalGameObjectDict[medalID];
        medalAchieve.transform.Find("MedalAchieve").gameObject.SetActive(false);
        btnAchieveMedal = medalAchieve.transform.Find("BtnReceive").GetComponent<Button>();

        btnAchieveMedal.gameObject.SetActive(false);
        medalNoAchieve = medalGameObjectDict[medalID];
        medalNoAchieve.transform.Find("MedalUnAchieve").gameObject.SetActive(true);
    }
    private void ClearData()
    {
        // Returns early when no rows exist. In that case the counters are left as they are, which
        // at first Show are still 0 from their initializers.
        if (medalGameObjectDict.Count == 0)
            return;
        // Only the row objects are destroyed here; the dictionary itself is cleared later in
        // UpdateMedalShow.
        foreach(var tempGameObject in medalGameObjectDict)
        {
            GameObject.Destroy(tempGameObject.Value);
        }
        readyToReceiveToal = 0;
        readyToReceive = 0;
    }
    private void OnClickBack()
    {
        UIManager.CloseUI(UIInfo.MedalPanel);
         GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Fills one instantiated row from its config and record and then applies the state. All
    /// elements are first reset to a default layout: full-color icon, visible claim button, and
    /// reward and claimed markers hidden. The state branches at the end then adjust it, so rows
    /// reused from the prefab never carry over another row's look. The row stays inactive until the
    /// end.
    /// </summary>
    private void LoadMedalPanelItem(GameObject medalGameob, MedalConfig medalConfig, Medal_UIState state)
    {
        Transform barContent;
        string itemPath;
        Transform traIcon;
        Text TxtMedalName;
        Text TxtMedalDesc;
        string str;
        long temptime = 0;
        Text TxtTime;
        DateTime start;
        Button btnAchieveMedal;
        Text TxtReceived;
        Text RewardText;
        Transform traAward;
        Text UnlockRewardText;
        Transform traUnlock;

        barContent = contentTran;
        medalGameob.transform.SetParent(barContent, false);
        medalGameob.SetActive(false);

        itemPath = "MedalAchieve";
        traIcon = medalGameob.transform.Find(itemPath + "/MedalIcon");
        traIcon.GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(medalConfig.Icon);
        traIcon.GetComponent<Image>().color = Color.white;
        TxtMedalName = medalGameob.transform.Find(itemPath + "/MeanlInfo/MedalTitle").GetComponent<Text>();
        TxtMedalName.text = medalConfig.ShowName;
        TxtMedalName.color = Color.white;
        TxtMedalDesc = medalGameob.transform.Find(itemPath + "/MeanlInfo/MedalTime/MedalDesc").GetComponent<Text>();
        str = medalConfig.MedalDesc;
        // Each "#" in the description is replaced by the config Value wrapped in curly quotes;
        // text without "#" is used as is.
        if (str.IndexOf("#") < 0)
        {
            TxtMedalDesc.text = medalConfig.MedalDesc;
        }
        else
        {
            str = str.Replace("#", "“" + medalConfig.Value + "”");
            TxtMedalDesc.text = str;
        }

        if (medalCopy.ContainsKey(medalConfig.ID))
        {
            // award_time is read as milliseconds since the Unix epoch. The time 0 that medals
            // without a record get leaves the time label empty.
            temptime = (long)medalCopy[medalConfig.ID].award_time;
        }
        TxtTime = medalGameob.transform.Find("MedalAchieve/Medal2/IconGem/txtGemCount/Time/txt_CreateTime").GetComponent<Text>();
        if (temptime > 0)
        {
            start = new DateTime(1970, 1, 1, 0, 0, 0);
            // Dividing by 1000d converts milliseconds to fractional seconds; for example, 86400000
            // gives 2 January 1970. Only year, month and day are formatted.
            DateTime now = start.AddSeconds(temptime / 1000d);
            TxtTime.text = "获取时间:" + string.Format(StringManager.GetString("Format_MedalTime"), now.Year, now.Month, now.Day);
        }
        else
        {
            TxtTime.text = string.Empty;
        }

        btnAchieveMedal = medalGameob.transform.Find("BtnReceive").GetComponent<Button>();
        btnAchieveMedal.transform.Find("txt").GetComponent<Text>().text = StringManager.GetString("Medal_Btn_Receive");
        btnAchieveMedal.gameObject.SetActive(true);
        // Clearing listeners first keeps a row from sending more than one request per click if it
        // is ever loaded again.
        btnAchieveMedal.onClick.RemoveAllListeners();
        btnAchieveMedal.onClick.AddListener(() =>
        {
            AckGetMedalAward ack;
            ReqGetMedalAward reqGet = new ReqGetMedalAward();
            reqGet.medal_id = medalConfig.ID;
            // The 5f argument goes to RequestAndReceiveMessage. On Success the item switches to
            // claimed and a coin sound plays; InvalidArgument and other codes are only logged.
            PlayerManager.Instance.RequestAndReceiveMessage<ReqGetMedalAward, AckGetMedalAward>(reqGet, (AckGetMedalAward _ack) => {
                ack = _ack;
                Debug.Log("领取勋章返回错误类型" + ack.error_code);
                if (ack.error_code == ItemError.Success)
                {
                    // The row is updated in place; counters and sort order stay as they were until
                    // the next Show rebuilds the list.
                    AchieveMedal(medalConfig.ID);
                    GameMain.PlaySound(GlobalVar.AudioId.Coin);
                }
                else if (ack.error_code == ItemError.InvalidArgument)
                {
                    Debug.Log("已领取");
                }
            }, 5f);

        }
        );

        TxtReceived = medalGameob.transform.Find("MedalUnAchieve").GetComponent<Text>();
        TxtReceived.gameObject.SetActive(false);
        TxtReceived.text = StringManager.GetString("EquipPanel_Button_Get");

        RewardText = medalGameob.transform.Find("MedalAchieve/Medal2/IconGem/txtGemCount").GetComponent<Text>();
        traAward = RewardText.transform.parent;
        traAward.gameObject.SetActive(false);
        RewardText.text = medalConfig.Award.ToString();

        UnlockRewardText = medalGameob.transform.Find("UnKnow/IconGem/txtGemCount").GetComponent<Text>();
        traUnlock = UnlockRewardText.transform.parent;
        traUnlock.gameObject.SetActive(false);
        UnlockRewardText.text = medalConfig.Award.ToString();

        // UnKnow rows are dimmed with a 0.7 alpha icon and a grey name, show the unlock reward,
        // and cannot be claimed. UnObtained rows keep the button and show the award. Claimed rows
        // show the received text only.
        if (state == Medal_UIState.UnKnow)
        {
            btnAchieveMedal.gameObject.SetActive(false);
            traIcon.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
            TxtMedalName.color = new Color(0.8235294f, 0.8235294f, 0.8235294f);
            traUnlock.gameObject.SetActive(true);
        }
        else if (state == Medal_UIState.UnObtained)
        {
            readyToReceiveToal++;
            traAward.gameObject.SetActive(true);
        }
        else if (state == Medal_UIState.obtain)
        {
            TxtReceived.gameObject.SetActive(true);
            btnAchieveMedal.gameObject.SetActive(false);
            traAward.gameObject.SetActive(false);
            traUnlock.gameObject.SetActive(false);
            readyToReceiveToal++;
        }
        medalGameob.SetActive(true);
    }
}
