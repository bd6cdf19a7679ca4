/*
 * Builds the campaign win screen of the battle-over dialog. InitShow reads the award in
 * singleGameEndAck. With no basic stars it stops; otherwise it instantiates the gold or the plain
 * result prefab under resultPage through LoadResultPrefab, binds that prefab's children with
 * BindGameObject(true), lights the earned stars in a coroutine and fills the star-rule texts
 * through GetRateText. Only for the gold panel does ShowExpInfo set up the experience bar from
 * PlayerManager's last level and experience, then start the gold and experience coroutine.
 * BindGameObject(false) separately wires the button bar, and all these methods share the fields it
 * fills.
 */
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using DG.Tweening;
using UnityEngineExt;

//游戏结束对话框
public partial class BattleOverPanel : UIControllerBase 
{
	//bind game object
	private void BindGameObject(bool bindPanel) {
        // Find returns null for a child that does not exist, so the panel whose prefab was not
        // instantiated stays null here.
        if (bindPanel)
        {
            this.goldResultPanel = this.resultPage.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51462));
            this.plainResultPanel = this.resultPage.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51482));
            this.winOverLayout = this.resultPage.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48348));
            this.winOverAwardLayout = this.resultPage.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50136));
            // Star slots come from the gold panel when it exists, else the plain one; if neither
            // exists, no slots are added.
            Transform starParent = this.goldResultPanel ? this.goldResultPanel : this.plainResultPanel;
            if (starParent)
            {
                // Slot order is fixed: the three numbered slots take indices 0-2 and the two
                // further slots take indices 3 and 4, which InitShow uses for the extra stars.
                for (int i = 0; i < 3; i++) {
                    starSlots.Add(starParent.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50478) + i).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));
                }
                starSlots.Add(starParent.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50570)).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));
                starSlots.Add(starParent.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50652)).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));
            }
            // Only the gold layout has the gold count, level box and experience bar, so these
            // fields stay unset for the plain panel.
            if (this.goldResultPanel)
            {
                this.goldCountText = this.goldResultPanel.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51504)).GetComponent<Text>();
                this.levelBox = this.goldResultPanel.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50734));
                //滑动条
                this.expBar = this.goldResultPanel.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50766)).GetComponent<Slider>();
                this.curLevelText = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50832)).GetComponent<Text>();
                this.nextLevelText = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50852)).GetComponent<Text>();
                this.gainedExpText = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50874)).GetComponent<Text>();
                this.expProgressText = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50902)).GetComponent<Text>();
            }
        }
        else
        {
            // The button bar is found under the dialog itself, not under resultPage, so this
            // branch does not depend on a result prefab being loaded.
            this.buttonBar = this.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51436));
            // okButton is the Button on the bar object itself, while the back and double buttons
            // are its children.
            this.okButton = this.buttonBar.GetComponent<Button>();
            //退出
            this.backButton = this.buttonBar.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51574)).GetComponent<Button>();
            this.doubleButton = this.buttonBar.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51610)).GetComponent<Button>();
            okButton.onClick.AddListener(OnOKClick);
            backButton.onClick.AddListener(OnBackClick);
            doubleButton.onClick.AddListener(OnDoubleClick);
        }
    }

    //加载结算界面
    private void LoadResultPrefab(string prefabName, Transform parent) {
        // The asset path is BattleOverPath plus the prefab name plus a fixed suffix.
        GameObject prefab = AssetManager.Load<GameObject>(ResourcePath.BattleOverPath + prefabName + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51648));
        GameObject add = GameObject.Instantiate<GameObject>(prefab, parent);
        // Renaming removes the "(Clone)" suffix Unity adds, so the Find calls in BindGameObject
        // that use the same name InitShow passes here can locate the instance.
        add.name = prefabName;
        UIManager.ReplaceString(add);
    }

    //init show
    void InitShow() {
        //是否胜利
        if (this.singleGameEndAck.award.basic_stars <= 0)
        {
            // Returns before resultPage is activated, so nothing below runs when no basic star was
            // earned.
            return;
        }
        resultPage.gameObject.SetActive(true);

        Transform activeCollect;
        // Any gold above zero selects the gold layout; zero or negative gold selects the plain
        // one.
        if (singleGameEndAck.award.gold > 0)
        {
            this.LoadResultPrefab(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51462), resultPage);
            this.BindGameObject(true);
            activeCollect = goldResultPanel;
        }
        else
        {
            this.LoadResultPrefab(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51482), resultPage);
            this.BindGameObject(true);
            activeCollect = plainResultPanel;
        }

        // Clearing drops the slots BindGameObject(true) just added, then rebuilds the same
        // five-slot order from the chosen panel, so indices 3 and 4 are the extra stars.
        starSlots.Clear();
        for (int i = 0; i < 3; i++)
        {
            starSlots.Add(activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50478) + i).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));
        }
        starSlots.Add(activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50570)).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));
        starSlots.Add(activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50652)).Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50558)));

        List<Transform> brightStarList = new List<Transform>();
        // basic_stars counts slots from index 0; for example 2 basic stars with extra_stars2 above
        // 0 lights slots 0, 1 and 4 and leaves 2 and 3 dark.
        for (int i = 0; i < singleGameEndAck.award.basic_stars; ++i)
        {
            brightStarList.Add(starSlots[i]);
        }
        if (singleGameEndAck.award.extra_stars1 > 0)
        {
            brightStarList.Add(starSlots[3]);
        }
        if (this.singleGameEndAck.award.extra_stars2 > 0)
        {
            brightStarList.Add(starSlots[4]);
        }
        // The ShowStars coroutine reveals the stars, so this method returns before that animation
        // ends.
        base.StartCoroutine(this.ShowStars(brightStarList));

        CampaignConfig use = GlobalData.instance.currentLevelConfig;
        // Enum.Parse throws if SubMode is not a GameSubMode name; guidance levels skip the three
        // rule texts.
        if ((GameSubMode)System.Enum.Parse(typeof(GameSubMode), use.SubMode) != GameSubMode.GuidanceMode)
        {
            // The three texts pair Star1 with Value1, Star4 with Value4 and Star5 with Value5 from
            // the current level config.
            activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51666)).GetComponent<Text>().text = this.GetRateText(use.Star1, use.Value1);
            activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51742)).GetComponent<Text>().text = this.GetRateText(use.Star4, use.Value4);
            activeCollect.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51818)).GetComponent<Text>().text = this.GetRateText(use.Star5, use.Value5);
        }
        // The experience display needs fields that only the gold panel binds.
        if (activeCollect == goldResultPanel)
        {
            this.ShowExpInfo();
        }
    }

    //设置描述
    string GetRateText(string key, long value) {
        // A key that matches no branch returns this empty string, leaving the text blank.
        string result = string.Empty;
        // Each key picks a localized format string, and value fills its first placeholder.
        if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48600))
        {
            result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51894)), value);
        }
        else if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51956))
        {
            result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51976)), value);
        }
        else if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52038))
        {
            result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52064)), value);
        }
        else if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52126))
        {
            result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52152)), value);
        }
        else if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52214))
        {
            // A zero value picks a separate format with no arguments instead of formatting 0.
            if (value != 0)
            {
                result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52234)), value);
            }
            else
            {
                result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52296)), new object[0]);
            }
        }
        else if (key == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52358))
        {
            result = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52378)), value);
        }
        return result;
    }

    //显示经验信息
    private void ShowExpInfo()
    {
        // The experience row is hidden and its text cleared when exp is zero or negative;
        // otherwise it shows exp between two fixed strings.
        if (singleGameEndAck.award.exp > 0)
        {
            gainedExpText.transform.parent.gameObject.SetActive(true);
            gainedExpText.text = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50944) + singleGameEndAck.award.exp.ToString() + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50950);
        }
        else
        {
            gainedExpText.transform.parent.gameObject.SetActive(false);
            gainedExpText.text = string.Empty;
        }
        // The gold text is set to a fixed string here, not to the award amount.
        goldCountText.text = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(4830);

        // The bar uses the config of the level held before this battle: its maximum is that
        // level's UpExp and its value is LastExperience, so UpExp 100 with LastExperience 40
        // starts the bar at 40%.
        LevelConfig levelConfig = ConfigManager.GetLevelConfig(ConfigManager.LEVEL_PREFIX + Singleton<PlayerManager>.Instance.LastLevel);
        this.expBar.maxValue = levelConfig.UpExp;
        this.expBar.value = Singleton<PlayerManager>.Instance.LastExperience;
        // 主玩家升级经验改变后，更新主界面等级及经验
        this.UpdateLevelText(Singleton<PlayerManager>.Instance.LastLevel, levelConfig, Singleton<PlayerManager>.Instance.PlayerInfo.level - Singleton<PlayerManager>.Instance.LastLevel);

        // The Award suffix chooses which of the two level-box children is shown; if neither suffix
        // matches, both keep their current state.
        if (levelConfig.Award.EndsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51046)))
        {
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51062)).gameObject.SetActive(false);
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).gameObject.SetActive(true);
        }
        else if (levelConfig.Award.EndsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51090)))
        {
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51062)).gameObject.SetActive(true);
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).gameObject.SetActive(false);
        }
        // Started last, after the bar, the texts and the level box are set up.
        base.StartCoroutine(this.ShowGoldAndExp());
    }

    //经验条动画完成
    private void OnExpAnimationOver()
    {
        // Only starts the ShowLevelUpAndButtons coroutine and returns at once.
        base.StartCoroutine(this.ShowLevelUpAndButtons());
    }
}
