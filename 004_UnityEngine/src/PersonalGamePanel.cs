/*
 * Builds a campaign level-select panel. Create totals the player's stars, builds one toggle per
 * stage and picks a stage to preselect by comparing the total with each stage's star threshold.
 * Turning a stage toggle on fills a reusable pool of level buttons with star counts and lock
 * state, and clicking an open level opens the ready panel with that level's config. A separate
 * toggle in the same ToggleGroup swaps the list for a single special-level button that starts
 * guidance instead. Create must run before Show, because Show replays the stored stage toggle and
 * animates from the position and spacing cached in Create.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using Protocols;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class PersonalGamePanel : UIControllerBase {
    /// <summary>
    /// ID of the campaign config kept out of the ordinary level lists; CreateToggles stores it in
    /// recordConfig, and it appears only through the select-level toggle.
    /// </summary>
    const string MultipleLevelId = "MultipleLevel";

    Transform smallTogParent;
    Transform togParent;
    Scrollbar scrollbar;
    GameObject prefab;
    GameObject prefabBig;
    GameObject prefabLittle;
    Toggle selectLevelToggle;
    Transform starTextParent;
    Text desc;
    Text starText2;
    Text starText3;
    Transform starTextTrans;
    Transform title;

    /// <summary>
    /// The level config clicked most recently, which is handed to the ready panel.
    /// </summary>
    CampaignConfig records;
    List<CampaignConfig> recorders = new List<CampaignConfig>();
    /// <summary>
    /// Maps level ID to its summed stars (basic plus both extras) and is filled once in
    /// CreateToggles; if an ID repeats, its first record is kept.
    /// </summary>
    Dictionary<string, int> campaignDataDict = new Dictionary<string, int>();
    List<Transform> starParentList = new List<Transform>();
    List<Transform> leftStarList = new List<Transform>();
    RepeatedField<CampaignData> campaignDatas;
    /// <summary>
    /// CreateToggles adds the whole stage list as one entry, and CreateBigToggle reads entry 0.
    /// </summary>
    List<List<CampaignStageConfig>> bigToggleList = new List<List<CampaignStageConfig>>();
    /// <summary>
    /// Entry k holds the levels whose Stage equals the ID of littleToggleList[k], so its indices
    /// follow stage order.
    /// </summary>
    List<List<CampaignConfig>> tmpList = new List<List<CampaignConfig>>();
    List<CampaignStageConfig> littleToggleList = new List<CampaignStageConfig>();
    /// <summary>
    /// Pool of level buttons under togParent; it grows to the largest stage shown, and surplus
    /// entries are hidden.
    /// </summary>
    List<GameObject> listLittleTog = new List<GameObject>();
    /// <summary>
    /// Every campaign config except the special level, in GetCampaignIds order; SetLittleToggles
    /// uses it to find the level before each one.
    /// </summary>
    List<CampaignConfig> allToggleList = new List<CampaignConfig>();
    /// <summary>
    /// Maps stage ID to the stage toggle object created for it.
    /// </summary>
    Dictionary<string, GameObject> littleToggleDict = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> recorderDict = new Dictionary<string, GameObject>();
    CampaignConfig recordConfig;
    GameObject activity;
    CampaignStageConfig configLittleTog;
    /// <summary>
    /// The stage toggle last turned on; Show toggles it off and on to rebuild the level list.
    /// </summary>
    Toggle tempToggle;
    long totalStars;
    /// <summary>
    /// The rest position and grid spacing captured in Create are the targets PlayLevelListAnimation
    /// returns to.
    /// </summary>
    Vector3 worldPos;
    Vector2 spacing;
    Tween tween;
    /// <summary>
    /// The title's height before Create moves it to -36; Show animates it back here.
    /// </summary>
    float panelY;

    public override void Create() {
        AspectRatioFitter fitter = transform.Find("Container_Right/Title").GetComponent<AspectRatioFitter>();
        fitter.enabled = true;
        base.Create();

        // Starts as an empty object so the first stage selection has something to destroy;
        // ShowLastLevelStatus later replaces it with the special-level button.
        activity = new GameObject();
        smallTogParent = transform.Find("Container_Right/TogParent/TogParent");

        prefabBig = AssetManager.Load(ResourcePath.UIItemPath + "PrefabBig") as GameObject;
        prefabLittle = AssetManager.Load(ResourcePath.UIItemPath + "PrefabLittle") as GameObject;
        prefab = AssetManager.Load(ResourcePath.UIItemPath + "Prefab") as GameObject;

        togParent = transform.Find("Container_Right/TogParent");

        scrollbar = transform.Find("Container_Right/TogParent/Scrollbar (使用方式: 向右丅滑动左侧菜单)").GetComponent<Scrollbar>();

        worldPos = togParent.position;
        spacing = togParent.GetComponent<GridLayoutGroup>().spacing;

        starTextParent = transform.Find("Container_Right/StarText");
        desc = transform.Find("Container_Left/Title/Desc").GetComponent<Text>();
        starTextTrans = desc.transform.Find("AddBar");

        starText2 = transform.Find("Container_Right/StarText2").GetComponent<Text>();
        starText3 = starText2.transform.Find("StarText3").GetComponent<Text>();

        selectLevelToggle = transform.Find("Container_Left/SelectLevel").GetComponent<Toggle>();
        title = transform.Find("Container_Left/Title");

        // Sums basic and extra stars over every record, e.g. records (3,1,0) and (2,0,1) give 7;
        // this total decides which stages unlock.
        RepeatedField<CampaignData> datas = Singleton<PlayerManager>.Instance.CampaignDataList;
        for (int i = 0; i < datas.Count; i++) {
            CampaignData campaignData = datas[i];
            int star = campaignData.basic_stars + campaignData.extra_stars1 + campaignData.extra_stars2;
            totalStars += star;
        }

        CreateToggles();

        // Picks the stage whose range [StarNeeded[i], StarNeeded[i+1]) holds totalStars, falling
        // back to the previous stage if that one is disabled. Thresholds 0, 10, 25 with 12 stars
        // select the second stage. With 30 stars no range matches, so the last index takes the
        // last stage, or the second last if the last is disabled.
        for (int i = 0; i < littleToggleList.Count; i++) {
            if (i + 1 >= littleToggleList.Count) {
                if (littleToggleList[littleToggleList.Count - 1].Enable == 1) {
                    configLittleTog = littleToggleList[littleToggleList.Count - 1];
                } else {
                    configLittleTog = littleToggleList[littleToggleList.Count - 2];
                }
                continue;
            }
            if (totalStars < littleToggleList[i].StarNeeded || totalStars >= littleToggleList[i + 1].StarNeeded) {
                continue;
            }
            if (littleToggleList[i].Enable == 1) {
                configLittleTog = littleToggleList[i];
            } else {
                configLittleTog = littleToggleList[i - 1 < 0 ? 0 : i - 1];
            }
            break;
        }

        // Sharing the stage toggles' ToggleGroup means turning this toggle on turns the stage
        // toggles off, and the reverse.
        selectLevelToggle.group = transform.Find("Container_Right/TogParent").GetComponent<ToggleGroup>();
        // Clearing first keeps ShowLastLevelStatus from being attached twice.
        selectLevelToggle.onValueChanged.RemoveAllListeners();
        selectLevelToggle.onValueChanged.AddListener(ShowLastLevelStatus);

        // Runs after a one-second wait, once the layout has sized the stage list.
        StartCoroutine(CheckScrollEnabled());
        SelectCurrentLevelToggle();

        // Read before the title is moved to -36 below, so Show can restore the rest height.
        panelY = title.position.y;
        Utility.PanelTitleAnimation(title, -36f, false);
    }

    /// <summary>
    /// Turns off the stage list's ScrollRect when the viewport is taller than its content, so a
    /// short list cannot be dragged.
    /// </summary>
    private IEnumerator CheckScrollEnabled() {
        yield return new WaitForSeconds(1f);
        RectTransform content = smallTogParent as RectTransform;
        RectTransform viewport = smallTogParent.transform.parent.GetComponent<RectTransform>();
        if (viewport.rect.size.y > content.rect.size.y) {
            viewport.GetComponent<ScrollRect>().enabled = false;
        }
    }

    /// <summary>
    /// Preselects the stage of the last level played when currentLevelId is set, otherwise
    /// configLittleTog. Setting isOn false then true makes the on-listener run even when the toggle
    /// is already on.
    /// </summary>
    private void SelectCurrentLevelToggle() {
        if (!string.IsNullOrEmpty(GlobalData.instance.currentLevelId)) {
            CampaignConfig campaignConfig = ConfigManager.GetCampaignConfig(GlobalData.instance.currentLevelId);
            CampaignStageConfig stageConfig = ConfigManager.GetCampaignStageConfig(campaignConfig.Stage);
            littleToggleDict[stageConfig.ID].GetComponent<Toggle>().isOn = false;
            littleToggleDict[stageConfig.ID].GetComponent<Toggle>().isOn = true;
        } else if (configLittleTog != null) {
            if (littleToggleDict.ContainsKey(configLittleTog.ID)) {
                littleToggleDict[configLittleTog.ID].GetComponent<Toggle>().isOn = false;
                littleToggleDict[configLittleTog.ID].GetComponent<Toggle>().isOn = true;
            }
        }
    }

    /// <summary>
    /// Restores the title, records the window type, replays the stage toggle so stars and locks are
    /// refreshed, then animates the list in.
    /// </summary>
    public override void Show() {
        base.Show();
        Utility.PanelTitleAnimation(title, panelY, true);
        GlobalData.windowType = WindowType.PersonalGamePanel;
        if (tempToggle != null) {
            tempToggle.isOn = false;
            tempToggle.isOn = true;
        }
        PlayLevelListAnimation();
    }

    public override void Hide() {
        base.Hide();
        // Stops the slide and spacing tweens so they don't keep changing the layout while hidden.
        togParent.DOKill();
        if (tween != null) {
            tween.Kill();
        }
        Utility.PanelTitleAnimation(title, -36f, false);
    }

    /// <summary>
    /// Keeps the "Effect" marker on only for the preselected stage's toggle; the sweep runs only
    /// while that marker is off, so later calls do nothing.
    /// </summary>
    public override void UpdateChild() {
        base.UpdateChild();
        if (configLittleTog == null) {
            return;
        }
        if (littleToggleDict.ContainsKey(configLittleTog.ID)) {
            Transform tick = littleToggleDict[configLittleTog.ID].transform.Find("Effect");
            if (!tick.gameObject.activeSelf) {
                foreach (KeyValuePair<string, GameObject> item in littleToggleDict) {
                    littleToggleDict[item.Key].transform.Find("Effect").gameObject.SetActive(false);
                }
                tick.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Grows the button pool to records.Count and sets the header to earned over possible stars at
    /// five per level, leaving out the special ID. Four levels with 3, 5, 0 stars and one unplayed
    /// give "8/20". SetLittleToggles may then replace this text when the stage is locked.
    /// </summary>
    private void CreateBigAndLittleToggle(List<CampaignConfig> records, int index) {
        for (int i = listLittleTog.Count; i < records.Count; i++) {
            GameObject tmp = UnityEngine.Object.Instantiate(prefab);
            tmp.transform.SetParent(togParent, false);
            tmp.transform.localScale = new Vector3(1, 1, 1);
            listLittleTog.Add(tmp);
        }
        int stars = 0;
        int totalMaxStars = records.Count;
        for (int j = 0; j < records.Count; j++) {
            if (records[j].ID == MultipleLevelId) {
                totalMaxStars--;
                continue;
            }
            if (campaignDataDict.ContainsKey(records[j].ID)) {
                stars = stars + campaignDataDict[records[j].ID];
            }
        }
        starText2.gameObject.SetActive(true);
        starText2.text = stars.ToString() + "/" + totalMaxStars * 5;

        SetLittleToggles(records, listLittleTog, index);
        // Pooled buttons beyond this stage's level count are hidden instead of destroyed.
        for (int j = records.Count; j < listLittleTog.Count; j++) {
            listLittleTog[j].SetActive(false);
        }
    }

    /// <summary>
    /// Sets up each pooled button for one level: resets its colour, registers it in recorderDict,
    /// rewires its click and decides whether it is open.
    /// </summary>
    private void SetLittleToggles(List<CampaignConfig> littleCfg, List<GameObject> littleTog, int i) {
        for (int j = 0; j < littleCfg.Count; j++) {
            // Each closure captures its own copy of the index rather than the shared loop
            // variable.
            int num = j;
            littleTog[j].SetActive(true);
            littleTog[j].transform.Find("Image").GetComponent<ColorTune>().Satruation = 1;
            littleTog[j].transform.Find("Image").GetComponent<ColorTune>().Brightness = 1;
            if (!recorderDict.ContainsKey(littleCfg[num].ID)) {
                recorderDict.Add(littleCfg[num].ID, littleTog[num]);
            }
            // Pooled buttons are reused across stages, so the previous stage's handler must be
            // removed.
            littleTog[num].GetComponent<Button>().onClick.RemoveAllListeners();
            // On click, stores the level as current, opens the ready panel and passes the config
            // to the controller that ShowUI made current.
            littleTog[j].GetComponent<Button>().onClick.AddListener(() => {
                GameMain.PlaySound(GlobalVar.AudioId.Appear, false);
                GlobalData.instance.currentLevelId = littleCfg[num].ID;
                records = littleCfg[num];
                GlobalData.instance.currentLevelConfig = records;
                UIManager.ShowUI(UIInfo.PersonalReadyPanel, true);
                PersonalReadyPanel personalReadyPanel = UIManager.Instance.m_currentController.GetComponent<PersonalReadyPanel>();
                personalReadyPanel.InitData(records);
            });

            // The level before this one in the full list decides unlocking; beforeId is clamped to
            // 0 when IndexOf gives 0 or -1.
            int before = allToggleList.IndexOf(littleCfg[j]);
            int beforeId = before - 1 >= 0 ? before - 1 : 0;
            string id = allToggleList[beforeId].ID;
            Transform child = littleTog[j].transform.Find("Mode");
            child.gameObject.SetActive(false);
            CampaignStageConfig stageCfg = ConfigManager.GetCampaignStageConfig(littleCfg[j].Stage);
            if (totalStars >= stageCfg.StarNeeded) {
                starTextTrans.gameObject.SetActive(false);
                starText3.text = string.Empty;
                // In an unlocked stage, a level is open when the level before it belongs to
                // another stage (it is first in its stage) or when beforeId equals j. Otherwise it
                // opens only once the level before has at least one star. For levels A then B in
                // one stage, B opens after A earns a star.
                if (allToggleList[beforeId].Stage != littleCfg[j].Stage || beforeId == j) {
                    littleTog[num].GetComponent<Button>().interactable = true;
                    SetBigTogSprite(littleTog[j], littleCfg[num], false);
                    child.gameObject.SetActive(true);
                } else {
                    if (campaignDataDict.ContainsKey(id) && campaignDataDict[id] > 0) {
                        littleTog[num].GetComponent<Button>().interactable = true;
                        SetBigTogSprite(littleTog[j], littleCfg[num], false);
                        child.gameObject.SetActive(true);
                    } else {
                        // The locked look is shown as saturation 0.3 and brightness 0.7 on the map
                        // image.
                        littleTog[num].GetComponent<Button>().interactable = false;
                        SetBigTogSprite(littleTog[j], littleCfg[num], true);
                        Transform imgTrans = littleTog[j].transform.Find("Image");
                        imgTrans.GetComponent<ColorTune>().Satruation = 0.3f;
                        imgTrans.GetComponent<ColorTune>().Brightness = 0.7f;
                    }
                }
            } else {
                // Stage still locked: the header shows the stars summed from campaignDataDict over
                // the stage threshold, e.g. "7/10", with the total-star label.
                int before1 = 0;
                foreach (int value in campaignDataDict.Values) {
                    before1 = before1 + value;
                }
                starText3.text = StringManager.GetString("TotalStar");
                starText2.text = before1 + "/" + stageCfg.StarNeeded;
                starTextTrans.gameObject.SetActive(true);
                littleTog[num].GetComponent<Button>().interactable = false;
                SetBigTogSprite(littleTog[j], littleCfg[num], true);
                Transform imgTrans = littleTog[j].transform.Find("Image");
                imgTrans.GetComponent<ColorTune>().Satruation = 0.3f;
                imgTrans.GetComponent<ColorTune>().Brightness = 0.7f;
            }
        }
    }

    /// <summary>
    /// Overload for the special-level button. When state is true it shows the Lock overlay and the
    /// "Hard" caption and hides the Mode group and HardMode. ShowLastLevelStatus calls it with
    /// true.
    /// </summary>
    private void SetBigTogSprite(GameObject toggle, bool state) {
        toggle.transform.Find("Mode/HardMode").gameObject.SetActive(!state);
        Transform trans1 = toggle.transform.Find("Lock");
        trans1.gameObject.SetActive(state);
        trans1.Find("Text").GetComponent<Text>().text = StringManager.GetString("Lock");
        Transform trans2 = toggle.transform.Find("Image/Text");
        trans2.gameObject.SetActive(state);
        trans2.GetComponent<Text>().text = StringManager.GetString("Hard");
        toggle.transform.Find("Select").gameObject.SetActive(false);
        toggle.transform.Find("Mode").gameObject.SetActive(!state);
    }

    /// <summary>
    /// Fills a level button. The first N of the five star lights turn on, where N is the stored
    /// stars, so 3 lights Star0 to Star2. It also sets the map icon, adds the reversal text when
    /// Reverse is 1, shows the sub-mode name and hides Lock. state only toggles Image/AddBar.
    /// </summary>
    private void SetBigTogSprite(GameObject toggle, CampaignConfig littleCfg, bool state) {
        Transform trans1 = toggle.transform.Find("Image");
        trans1.Find("AddBar").gameObject.SetActive(state);
        int record = 0;
        if (campaignDataDict.ContainsKey(littleCfg.ID)) {
            record = campaignDataDict[littleCfg.ID];
        }
        MapConfig map = ConfigManager.GetMapConfig(littleCfg.Map);
        // Cleared each call so indices 0 to 4 refer to this button's stars.
        starParentList.Clear();
        leftStarList.Clear();
        for (int i = 0; i < 5; i++) {
            starParentList.Add(trans1.Find("Star" + i + "/Light"));
            if (record > i) {
                starParentList[i].gameObject.SetActive(true);
            } else {
                starParentList[i].gameObject.SetActive(false);
            }
        }
        string mapPath = map.MapIcon;
        toggle.transform.Find("Image").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(mapPath);
        toggle.transform.Find("Image/Text").GetComponent<Text>().text = map.ShowName + (littleCfg.Reverse != 1 ? string.Empty : StringManager.GetString("Reversal"));
        toggle.transform.Find("Mode/Name").gameObject.SetActive(true);
        Text text = toggle.transform.Find("Mode/Name").GetComponent<Text>();
        GameSubModeConfig gameSubModeConfig = ConfigManager.GetGameSubModeConfig(littleCfg.SubMode);
        text.text = gameSubModeConfig.ModeName;
        toggle.transform.Find("Lock").gameObject.SetActive(false);
    }

    /// <summary>
    /// Creates one container under smallTogParent with a toggle per stage; the container is 139
    /// units tall per stage, so five stages give 695.
    /// </summary>
    private void CreateBigToggle(List<CampaignStageConfig> bigToglist, int index) {
        GameObject bigTog = UnityEngine.Object.Instantiate(prefabBig);
        bigTog.transform.SetParent(smallTogParent, false);
        bigTog.name = "BigToggle" + index;
        for (int i = 0; i < bigToglist.Count; i++) {
            // num is the stage index into tmpList, which matches the order of bigToglist because
            // that list is littleToggleList.
            int num = i;
            GameObject littleTog = UnityEngine.Object.Instantiate(prefabLittle);
            if (!littleToggleDict.ContainsKey(bigToglist[num].ID)) {
                littleToggleDict.Add(bigToglist[num].ID, littleTog);
            }
            littleTog.transform.SetParent(bigTog.transform, false);
            littleTog.transform.Find("Label").GetComponent<Text>().text = bigToglist[i].Title;
            littleTog.GetComponent<Toggle>().interactable = true;
            littleTog.GetComponent<Toggle>().group = transform.Find("Container_Right/TogParent").GetComponent<ToggleGroup>();
            // When turned on, the toggle locks itself against re-clicks, becomes tempToggle,
            // rebuilds the level list and removes the special-level button. When turned off, it
            // becomes clickable again unless the stage is disabled.
            littleTog.GetComponent<Toggle>().onValueChanged.AddListener((isOn) => {
                Text text = littleTog.transform.Find("Label").GetComponent<Text>();
                if (isOn) {
                    scrollbar.value = 1;
                    littleTog.GetComponent<Toggle>().interactable = false;
                    tempToggle = littleTog.GetComponent<Toggle>();
                    CreateBigAndLittleToggle(tmpList[num], num);
                    starTextParent.gameObject.SetActive(true);
                    desc.text = bigToglist[num].Desc;
                    if (activity != null) {
                        Destroy(activity);
                    }
                    Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
                } else {
                    if (bigToglist[num].Enable != 0) {
                        littleTog.GetComponent<Toggle>().interactable = true;
                    }
                    Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
                }
            });
            // Stages with Enable 0 stay hidden and can't be clicked, though they stay in
            // littleToggleDict.
            if (bigToglist[num].Enable == 0) {
                littleTog.GetComponent<Toggle>().interactable = false;
                littleTog.SetActive(false);
            }
        }
        bigTog.GetComponent<LayoutElement>().preferredHeight = bigToglist.Count * 139;
    }

    /// <summary>
    /// Starts the grid 25 units low with row spacing 300 and slides it up over 0.3 s. After a 0.1 s
    /// delay the spacing tweens from 300 to 136. Scrolling is off during the animation and comes
    /// back on when the spacing tween completes.
    /// </summary>
    private void PlayLevelListAnimation() {
        float spacingY = 300f;
        DOTween.Kill(togParent);
        tween.Kill();
        togParent.GetComponent<GridLayoutGroup>().spacing = new Vector2(spacing.x, spacingY);
        togParent.GetComponentInParent<ScrollRect>().enabled = false;
        togParent.position = new Vector3(worldPos.x, worldPos.y - 25f, worldPos.z);
        togParent.DOMoveY(worldPos.y, 0.3f).SetEase(Ease.OutQuart);
        tween = DOTween.To(() => spacingY, x => spacingY = x, 136f, 0.3f)
            .SetDelay(0.1f)
            .OnUpdate(() => {
                togParent.GetComponent<GridLayoutGroup>().spacing = new Vector2(spacing.x, spacingY);
            })
            .OnComplete(() => {
                // Unity's overloaded null check guards against a togParent destroyed before the
                // tween finished.
                if (togParent) {
                    togParent.GetComponentInParent<ScrollRect>().enabled = true;
                }
            });
    }

    /// <summary>
    /// Fills the star dictionary, collects every non-special level config and builds the stage list
    /// with its per-stage level lists. The Count == 0 checks keep the config lists from being
    /// filled twice; the last step creates the stage toggles.
    /// </summary>
    private void CreateToggles() {
        campaignDatas = Singleton<PlayerManager>.Instance.CampaignDataList;
        for (int i = 0; i < campaignDatas.Count; i++) {
            CampaignData campaignData = campaignDatas[i];
            int star = campaignData.basic_stars + campaignData.extra_stars1 + campaignData.extra_stars2;
            if (!campaignDataDict.ContainsKey(campaignData.id)) {
                campaignDataDict.Add(campaignData.id, star);
            }
        }
        if (recorders.Count == 0) {
            string[] campaignIds = ConfigManager.GetCampaignIds();
            for (int j = 0; j < campaignIds.Length; j++) {
                CampaignConfig campaignConfig = ConfigManager.GetCampaignConfig(campaignIds[j]);
                if (campaignConfig.ID == MultipleLevelId) {
                    recordConfig = campaignConfig;
                    continue;
                }
                allToggleList.Add(campaignConfig);
            }
        }
        if (littleToggleList.Count == 0) {
            string[] stageIds = ConfigManager.GetCampaignStageIds();
            for (int k = 0; k < stageIds.Length; k++) {
                CampaignStageConfig stageConfig = ConfigManager.GetCampaignStageConfig(stageIds[k]);
                littleToggleList.Add(stageConfig);
                tmpList.Add(new List<CampaignConfig>());
                for (int x = 0; x < allToggleList.Count; x++) {
                    // A level belongs to a stage when its Stage field equals that stage's ID.
                    if (littleToggleList[k].ID == allToggleList[x].Stage) {
                        tmpList[k].Add(allToggleList[x]);
                    }
                }
            }
            bigToggleList.Add(littleToggleList);
        }
        CreateBigToggle(bigToggleList[0], 0);
    }

    /// <summary>
    /// When on, hides the star header and description, creates a button for the special level and
    /// hides every pooled level button. That button lives in activity and is destroyed when a stage
    /// toggle turns on.
    /// </summary>
    private void ShowLastLevelStatus(bool isOn) {
        Text text = selectLevelToggle.transform.Find("Label").GetComponent<Text>();
        if (isOn) {
            starTextParent.gameObject.SetActive(false);
            desc.text = string.Empty;
            selectLevelToggle.interactable = false;
            starText2.gameObject.SetActive(false);
            MapConfig mapCfg = ConfigManager.GetMapConfig(recordConfig.Map);
            activity = UnityEngine.Object.Instantiate(prefab);
            activity.transform.SetParent(togParent, false);
            activity.transform.Find("Image").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(mapCfg.MapIcon);
            SetBigTogSprite(activity, true);
            activity.GetComponent<Button>().onClick.RemoveAllListeners();
            activity.GetComponent<Button>().onClick.AddListener(ShowPersonalReadyPanel);
            for (int i = 0; i < listLittleTog.Count; i++) {
                listLittleTog[i].SetActive(false);
            }
            Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
        } else {
            Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
            selectLevelToggle.interactable = true;
        }
    }

    /// <summary>
    /// Marks the special level as current and starts the scene manager's guidance rather than
    /// opening the ready panel.
    /// </summary>
    private void ShowPersonalReadyPanel() {
        GlobalData.instance.currentLevelId = recordConfig.ID;
        records = recordConfig;
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        SingletonTemplate<MySceneManager>.Inst().StartGuidance();
    }
}
