/*
 * Drives the pre-battle panel for one campaign. Create looks up the child widgets once and wires
 * the back and start buttons. It also records the title poster's height and then calls
 * Utility.PanelTitleAnimation with -34. InitData must then be given a CampaignConfig: it fills in
 * the map, enemy count, skill icons and mission star rows from the player's stored campaign
 * records, and decides whether start is clickable. Show slides the info and mission labels in with
 * DOTween, passes the recorded height back to the title animation and re-evaluates the start
 * button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using Protocols;
using DG.Tweening;
using Google.Protobuf.Collections;
public class PersonalReadyPanel : UIControllerBase
{
    /// <summary>
    /// The "InfoTitle" child; the start and back buttons are found beneath it, under Posters.
    /// </summary>
    private Transform poster;
    private Button buttonBack;
    private Button buttonStar;

    private Image mapImg;
    private Text mapText;
    private Transform trans;
    private Transform info;
    private Text modeText;
    private Text tipsText;
    private CampaignConfig campaignConfig;
    private Text enemyText;
    private Text selfEquipText;
    private Transform selfEquip;
    private Transform posters;
    private Transform mapInfo;
    private Transform missionTitle;
    private Transform missionLabel0;
    private Transform missionLabel1;
    private Transform missionLabel2;
    private Transform posterTitle;
    private Transform posterLabel0;
    private Transform posterLabel1;
    private Transform posterLabel2;

    private long enemyTeam;

    /// <summary>
    /// InitData appends the MissionLabel0..2 transforms found under Info/MissionTitle and reads
    /// them by index 0 to 2.
    /// </summary>
    private List<Transform> mission = new List<Transform>();
    /// <summary>
    /// Three skill icon images in Icon0, Icon1, Icon2 order, filled once in Create; InitData never
    /// shows more than these three.
    /// </summary>
    private List<Image> iconImages = new List<Image>();

    /// <summary>
    /// World Y of the poster, read in Create and handed back to PanelTitleAnimation on every Show.
    /// </summary>
    private float posterOriginY;


    public override void Create()
    {
        // The Mask's AspectRatioFitter is switched on before base.Create runs.
        AspectRatioFitter fitter = this.transform.Find("Mask").GetComponent<AspectRatioFitter>();
        fitter.enabled = true;
        base.Create();
        this.poster = transform.Find("InfoTitle");

        this.buttonStar = poster.Find("Posters/StartButton").GetComponent<Button>();
        this.buttonBack = poster.Find("Posters/BackButton").GetComponent<Button>();
        this.posters = transform.Find("Posters");
        this.mapInfo = posters.Find("MapInfo");
        this.mapImg = mapInfo.Find("MapImg/Map").GetComponent<Image>();
        this.mapText = mapInfo.Find("EnemyText/mapText").GetComponent<Text>();
        this.trans = transform.Find("Info");
        this.info = trans.Find("ScorllRect/Content");
        this.modeText = info.Find("ModeText").GetComponent<Text>();
        this.tipsText = info.Find("TipsText/Text").GetComponent<Text>();
        this.enemyText = info.Find("EnemyText/EnemyNum").GetComponent<Text>();
        this.selfEquipText = info.Find("SelfEquipText").GetComponent<Text>();
        this.selfEquip = info.Find("EquipText");

        this.missionTitle = trans.Find("MissionTitle");
        this.missionLabel0 = missionTitle.Find("MissionLabel0");
        this.missionLabel1 = missionTitle.Find("MissionLabel1");
        this.missionLabel2 = missionTitle.Find("MissionLabel2");
        this.posterTitle = posters.Find("MissionTitle");
        this.posterLabel0 = posterTitle.Find("MissionLabel0");
        this.posterLabel1 = posterTitle.Find("MissionLabel1");
        this.posterLabel2 = posterTitle.Find("MissionLabel2");

        for (int i = 0; i < 3; i++)
        {
            iconImages.Add(this.selfEquip.Find("Icon" + i).Find("Icon").GetComponent<Image>());
        }

        Bind();
        // Read before PanelTitleAnimation is called with -34, so Show can restore the height the
        // poster had before that call.
        posterOriginY = this.poster.transform.position.y;
        Utility.PanelTitleAnimation(poster, -34f, false);
    }

    /// <summary>
    /// Slides the info block in from 35 units to the left over 0.3 s. It also offsets each mission
    /// label 23 units left and, after a 0.25 s pause, tweens them back: label2 takes 0.3 s, label1
    /// 0.4 s and label0 0.5 s, so they arrive staggered. Target positions are the ones read at the
    /// start of the coroutine.
    /// </summary>
    IEnumerator Animation()
    {
        Vector3 infoPos = this.info.transform.position;
        this.info.transform.position = new Vector3(infoPos.x - 35, infoPos.y, infoPos.z);
        this.info.DOMoveX(infoPos.x, 0.3f).SetEase(Ease.OutQuart);

        Vector3 label0Pos = this.missionLabel0.transform.position;
        this.missionLabel0.transform.position = new Vector3(label0Pos.x - 23, label0Pos.y, label0Pos.z);
        Vector3 label1Pos = this.missionLabel1.transform.position;
        this.missionLabel1.transform.position = new Vector3(label1Pos.x - 23, label1Pos.y, label1Pos.z);
        Vector3 label2Pos = this.missionLabel2.transform.position;
        this.missionLabel2.transform.position = new Vector3(label2Pos.x - 23, label2Pos.y, label2Pos.z);
        // The labels stay in their offset positions during this pause, so they only start moving
        // after the info block has begun its slide.
        yield return new WaitForSeconds(0.25f);
        this.missionLabel2.DOMoveX(label2Pos.x, 0.3f).SetEase(Ease.OutQuart);
        this.missionLabel1.DOMoveX(label1Pos.x, 0.4f).SetEase(Ease.OutQuart);
        this.missionLabel0.DOMoveX(label0Pos.x, 0.5f).SetEase(Ease.OutQuart);
    }


    /// <summary>
    /// Mirror of Animation for the poster side. The map info and poster labels start 35 and 23
    /// units to the right. Here label0 is the fastest (0.3 s) and label2 the slowest (0.5 s).
    /// </summary>
    IEnumerator starAnimation()
    {
        Vector3 mapPos = this.mapInfo.transform.position;
        this.mapInfo.transform.position = new Vector3(mapPos.x + 35, mapPos.y, mapPos.z);
        this.mapInfo.DOMoveX(mapPos.x, 0.3f).SetEase(Ease.OutQuart);

        Vector3 label0Pos = this.posterLabel0.transform.position;
        this.posterLabel0.transform.position = new Vector3(label0Pos.x + 23, label0Pos.y, label0Pos.z);
        Vector3 label1Pos = this.posterLabel1.transform.position;
        this.posterLabel1.transform.position = new Vector3(label1Pos.x + 23, label1Pos.y, label1Pos.z);
        Vector3 label2Pos = this.posterLabel2.transform.position;
        this.posterLabel2.transform.position = new Vector3(label2Pos.x + 23, label2Pos.y, label2Pos.z);
        yield return new WaitForSeconds(0.25f);
        this.posterLabel0.DOMoveX(label0Pos.x, 0.3f).SetEase(Ease.OutQuart);
        this.posterLabel1.DOMoveX(label1Pos.x, 0.4f).SetEase(Ease.OutQuart);
        this.posterLabel2.DOMoveX(label2Pos.x, 0.5f).SetEase(Ease.OutQuart);
    }

    public override void Show()
    {
        base.Show();
        // Both coroutines are started in the same frame and run side by side; each one waits 0.25
        // s before its labels move.
        StartCoroutine(Animation());
        StartCoroutine(starAnimation());
        Utility.PanelTitleAnimation(poster, posterOriginY, true);
        // campaignConfig stays null until InitData has run, so the start button is only
        // re-evaluated once a campaign has been set.
        if (campaignConfig != null)
        {
            ConvertUIPanel(campaignConfig);
        }
    }

    public override void Hide()
    {
        // The title animation is called with -34 before base.Hide, the same value Create uses.
        Utility.PanelTitleAnimation(poster, -34f, false);
        base.Hide();     
    }

    private void Bind()
    {
        buttonBack.onClick.AddListener(() =>
        {
            // Back returns to the hangar panel and plays the Appear sound.
            UIManager.ShowUI(UIInfo.HangarPanel, false);
            GameMain.PlaySound(GlobalVar.AudioId.Appear, false);
        });
        buttonStar.onClick.AddListener(() => 
        {
            enterBattle();
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
    }

    private void Star()
    {
        if (buttonStar.interactable)
        {
            tipsText.color = Color.black;
        }
        else
        {
            tipsText.color = Color.red;
        }
    }
    /// <summary>
    /// Sets buttonStar.interactable from config.Stage. For SELECTMAP, the button is disabled when
    /// any non-empty entry of the local skills array names a skill whose Damage is above zero. For
    /// GUIDE, it is disabled when tipsText is empty. For TRIVIAL, it is disabled when the current
    /// vehicle's Star is below 3. Any other stage enables it.
    /// </summary>
    private void ConvertUIPanel(CampaignConfig config)
    {
        bool flag = false;
        // The text is read on entry; when called from InitData it already holds the new sub-mode
        // Tips.
        string tips = this.tipsText.text;
        string[] skills = new string[3];
        var currentVhicle = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        var vhicle = ConfigManager.GetAircraftConfig(currentVhicle);
        long count = vhicle.Star;
        if (config.Stage == "SELECTMAP")
        {
            for (int i = 0; i < skills.Length; i++)
            {
                if (string.IsNullOrEmpty(skills[i]))
                {
                    continue;
                }
                var skillConfig = ConfigManager.GetSkillConfig(skills[i]);
                if (skillConfig.Damage > 0)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                this.buttonStar.interactable = false;
            }
            else
            {
                this.buttonStar.interactable = true;
            }
        }
        else if (config.Stage == "GUIDE")
        {
            if (tips == string.Empty)
            {
                this.buttonStar.interactable = false;
            }
            else
            {
                this.buttonStar.interactable = true;
            }
        }
        else if (config.Stage == "TRIVIAL")
        {
            // A vehicle with Star 2 leaves start disabled; Star 3 or more enables it.
            if (count < 3)
            {
                this.buttonStar.interactable = false;
            }
            else
            {
                this.buttonStar.interactable = true;
            }
        }
        else
        {
            buttonStar.interactable = true;
        }
    }
    private void StarPVE()
    {
        SingletonTemplate<MySceneManager>.Inst().StartPVE(campaignConfig);
    }

    /// <summary>
    /// gameType is set to PVE before either path runs. campaignConfig must have been set by
    /// InitData, or reading ID throws a NullReferenceException. Campaign "1_1" goes to the guidance
    /// scene, and every other ID goes to the battle room.
    /// </summary>
    void enterBattle()
    {
        GameInfo.gameType = GameType.PVE;
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        if (campaignConfig.ID == "1_1")
        {
            SingletonTemplate<MySceneManager>.Inst().StartGuidance();
        }
        else
            Singleton<BattleRoom>.Instance.StartCampaign(campaignConfig);
    }
    

    /// <summary>
    /// Fills the panel for one campaign: map sprite and name, enemy count, the skills allowed for
    /// the player, and three mission rows lit from the player's stored record for this campaign ID.
    /// It ends by applying the sub-mode name and tips and re-evaluating the start button.
    /// </summary>
    public void InitData(CampaignConfig campaignConfig)
    {
        this.campaignConfig = campaignConfig;
        MapConfig mapConfig = ConfigManager.GetMapConfig(campaignConfig.Map);
        // show selected map
        this.mapImg.overrideSprite = AtlasManager.LoadSprite(mapConfig.MapIcon);
        this.mapText.text = mapConfig.ShowName;

        GameSubModeConfig gameSubModeConfig = ConfigManager.GetGameSubModeConfig(campaignConfig.SubMode);
        // The loop expects the player's list to be a RepeatedField<CampaignData>. Dictionary.Add
        // throws an ArgumentException if two records share an id.
        RepeatedField<CampaignData> repeatedField = Singleton<PlayerManager>.Instance.CampaignDataList as RepeatedField<CampaignData>;
        Dictionary<string, CampaignData> campaignDataDict = new Dictionary<string, CampaignData>();
        for (int i = 0; i < repeatedField.Count; i++)
        {
            campaignDataDict.Add(repeatedField[i].id, repeatedField[i]);
        }

        // Both labels are hidden first; the enemy count reappears only when EnemyTeam is non-zero.
        this.enemyText.gameObject.SetActive(false);
        this.selfEquipText.gameObject.SetActive(false);
        if (campaignConfig.EnemyTeam != 0)
        {
            this.enemyText.gameObject.SetActive(true);
            string enemyFormat = StringManager.GetString("EnemyTeamFormat");
            this.enemyText.text = string.Format(enemyFormat, campaignConfig.EnemyTeam);
        }
      
        // SelfSkills is a comma-separated list of skill keys; when it is empty, the whole icon
        // group is hidden.
        if (string.IsNullOrEmpty(campaignConfig.SelfSkills))
        {
            this.selfEquip.gameObject.SetActive(false);
        }
        else
        {
            this.selfEquip.gameObject.SetActive(true);
            this.selfEquipText.gameObject.SetActive(true);
            string[] skills = campaignConfig.SelfSkills.Split(',');
            string tips;
            // At most three icons are filled, whatever the list length.
            int length = skills.Length > 3 ? 3 : skills.Length;
            for (int i = 0; i < length; i++)
            {
                this.iconImages[i].transform.parent.gameObject.SetActive(true);
                // Icons take skills from the end of the list. For "a,b,c,d", icon0 is d, icon1 is
                // c and icon2 is b; for "a,b", icon0 is b and icon1 is a.
                var skillConfig = ConfigManager.GetSkillConfig(skills[skills.Length - 1 - i]);
                this.iconImages[i].overrideSprite = AtlasManager.LoadSprite(skillConfig.Icon);
            }
            this.selfEquipText.text = StringManager.GetString("本关卡可以使用");
            tips = string.Empty;
            // With more than three skills, all three slots stay visible and the text is formatted
            // with the full count, 4 in the "a,b,c,d" example. Otherwise the text stays empty and
            // the unused slots are hidden, slot 2 for "a,b".
            if (skills.Length > 3)
            {
                tips = string.Format(StringManager.GetString("志愿可用技能"), skills.Length);
            }
            else
            {
                for (int i = skills.Length; i < 3; i++)
                {
                    this.iconImages[i].transform.parent.gameObject.SetActive(false);
                }
            }
            this.selfEquip.Find("selfText").GetComponent<Text>().text = tips;
        }

        // show mission stars
        for (int i = 0; i < 3; i++)
        {
            // Every row is hidden here; the rows are switched back on below unless the sub-mode is
            // CAMPAIGN_THEFT.
            mission.Add(trans.Find("MissionTitle/MissionLabel" + i));
            mission[i].gameObject.SetActive(false);
        }

        // Enum.Parse throws if SubMode is not a GameSubMode name. For CAMPAIGN_THEFT, the parent
        // MissionTitle is hidden, so none of the rows show.
        if ((GameSubMode)(Enum.Parse(typeof(GameSubMode), campaignConfig.SubMode)) == GameSubMode.CAMPAIGN_THEFT)
        {
            mission[0].parent.gameObject.SetActive(false);
        }
        else
        {
            mission[0].parent.gameObject.SetActive(true);

            mission[0].gameObject.SetActive(true);
            // Row 0 describes the Star1/Value1 condition and lights its three star2 icons from
            // basic_stars.
            mission[0].Find("Talk").GetComponent<Text>().text = AchievementText(campaignConfig.Star1, campaignConfig.Value1);
            // All basic stars are cleared first, then the earned ones are lit when a record exists.
            if (campaignDataDict.ContainsKey(campaignConfig.ID))
            {
                // With basic_stars 2, Star0 and Star1 are lit and Star2 stays off. A value above 3
                // leaves all three off.
                int stage = campaignDataDict[campaignConfig.ID].basic_stars;
                for (int i = 0; i < 3; i++)
                {
                    mission[0].Find("Star" + i).Find("star2").gameObject.SetActive(false);
                }
                if (stage <= 3)
                {
                    for (int i = 0; i < stage; i++)
                    {
                        mission[0].Find("Star" + i).Find("star2").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    mission[0].Find("Star" + i).Find("star2").gameObject.SetActive(false);
                }
            }

            mission[1].gameObject.SetActive(true);
            // Row 1 uses the Star4/Value4 condition and a single star, lit when extra_stars1 is
            // above zero.
            mission[1].Find("Talk").GetComponent<Text>().text = AchievementText(campaignConfig.Star4, campaignConfig.Value4);
            if (campaignDataDict.ContainsKey(campaignConfig.ID))
            {
                mission[1].Find("star1").Find("star2").gameObject.SetActive(campaignDataDict[campaignConfig.ID].extra_stars1 > 0);
            }
            else
            {
                mission[1].Find("star1").Find("star2").gameObject.SetActive(false);
            }

            mission[2].gameObject.SetActive(true);
            // Row 2 mirrors row 1 with the Star5/Value5 condition and extra_stars2.
            mission[2].Find("Talk").GetComponent<Text>().text = AchievementText(campaignConfig.Star5, campaignConfig.Value5);
            if (campaignDataDict.ContainsKey(campaignConfig.ID))
            {
                mission[2].Find("star1").Find("star2").gameObject.SetActive(campaignDataDict[campaignConfig.ID].extra_stars2 > 0);
            }
            else
            {
                mission[2].Find("star1").Find("star2").gameObject.SetActive(false);
            }
        }

        // The tips are set before ConvertUIPanel, so the GUIDE check sees this sub-mode's Tips
        // rather than the previous text.
        this.modeText.text = gameSubModeConfig.ModeName;
        this.tipsText.text = gameSubModeConfig.Tips;
        ConvertUIPanel(campaignConfig);
    }

    /// <summary>
    /// Maps a condition type to a localized string through StringManager and formats value into it.
    /// SURVIVENUM and DAMAGESELFNUM share one text. An unrecognised type returns an empty string,
    /// which leaves the row's Talk label blank.
    /// </summary>
    private string AchievementText(string type, long value)
    {
        string txt = "";
            switch (type)
            {
                case "VICTORY":
                    {
                        txt = StringManager.GetString("获得本次作战的胜利");
                        break;
                    }
                case "KILLNUM":
                    {
                        if (value == 0)
                        {
                            txt = string.Format(StringManager.GetString("击落至少{0}个敌机"), value);

                        }
                        else 
                        {
                            txt = string.Format(StringManager.GetString("击落至少{0}个敌机"), value);
                        }
                     
                        break;
                    }
                case "SURVIVENUM":
                case "DAMAGESELFNUM":
                    {
                        txt = string.Format(StringManager.GetString("本机不受损失"), value);
                        break;
                    }
                case "KILLHIGHTDP":
                    {
                        txt = string.Format(StringManager.GetString("撃落敌机至少{0}个"), value);
                        break;
                    }
                case "KILLLOWDP":
                    {
                        txt = string.Format(StringManager.GetString("击落{0}个威胁度为LED的敌机"), value);
                        break;
                    }
                case "KILLPICTOGRAPH": 
                    {
                        txt = string.Format(StringManager.GetString("留下至少{0}个飞机残骸"), value);
                        break;
                    }
                 case "KILLCOMBO":
                    {
                        txt = string.Format(StringManager.GetString("最大连续击杀{0}"), value);
                        break;
                    }
                case "KILLBOMB":
                    {
                        txt = string.Format(StringManager.GetString("击杀导弹数量至少{0}"), value);
                        break;
                    }
                default:
                    {
                        txt = "";
                        break;
                    }
                
            }


        return txt;
    }
}
