/*
 * Drives a skill panel: Create caches the label widgets and a tile prefab, then builds a table of
 * upgradable skill IDs (each at level 1) and a list of every buff ID. Show lays out one toggle
 * tile per skill in a scroll list and selects the first tile, whose listener fills the attribute
 * rows for that skill through PoolExectue. The selected skill and its required level are kept in
 * fields, so player-info change events can redraw the same skill while the panel is shown. The
 * upgrade button opens either a learn popup or a hint popup. Create must run before Show, because
 * the tiles are built from the table Create fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class SkillPanelScript : UIControllerBase
{
    private Button _uPOneSkillButton;
    private Text _uPOneSkillText;
    private Text _uPLevelLimitText;
    private Text _uPStateText;
    private Text _uPReturnText;
    private GameObject _itemPF;
    private Transform _toggleGroup;
    /// <summary>
    /// Seven label slots per column, added in index order by Create; entry i of the name, current
    /// and next lists belong to the same row of the attribute table.
    /// </summary>
    private List<Text> _attNameTxtlist = new List<Text>();
    private List<Text> _attCurrentTxtlist = new List<Text>();
    private List<Text> _attNextTxtlist = new List<Text>();
    /// <summary>
    /// Maps each upgradable skill ID to the level used in the attribute formulas; every entry is
    /// added with level 1, and enumeration order sets the tile order.
    /// </summary>
    private Dictionary<string, long> _skillIDToLevel = new Dictionary<string, long>();
    private Dictionary<string, GameObject> _toggleObjDictionary = new Dictionary<string, GameObject>();
    /// <summary>
    /// Pool of tile instances that grows to the skill count and is reused on later Show calls; it
    /// is never shrunk.
    /// </summary>
    private List<GameObject> _toggleObjList = new List<GameObject>();
    /// <summary>
    /// Player level read at Create, then shown as the skill point count in the return text.
    /// </summary>
    private long _currentLevel;
    /// <summary>
    /// Diamond count read at Create; PoolExectue enables the upgrade button when it is 50 or more.
    /// </summary>
    private long _coinAmount;
    private List<string> _buffs = new List<string>();
    /// <summary>
    /// Skill last drawn by PoolExectue, redrawn when player info changes.
    /// </summary>
    private SkillConfig _skillConfig;
    /// <summary>
    /// RequiredLevel of the tile that was last switched on.
    /// </summary>
    private long _requriedLevel;
    /// <summary>
    /// Reset to 0 in FillSkillCharacterText; a nonzero value makes the upgrade button open the
    /// learn popup instead of the hint.
    /// </summary>
    private long _randConfigblevel;

    public override void Create()
    {
        base.Create();
        // Paths are relative to this panel; if a child is missing, Find returns null and
        // GetComponent throws.
        _uPOneSkillButton = transform.Find("LearningSkill/ShowMBox/Box/UpgradeBtn").GetComponent<Button>();
        _uPOneSkillText = transform.Find("LearningSkill/ShowMBox/Box/HoldSkillState").GetComponent<Text>();
        _uPLevelLimitText = transform.Find("LearningSkill/LimitLvText").GetComponent<Text>();
        _uPStateText = transform.Find("LearningSkill/PromptText (1)").GetComponent<Text>();
        _uPReturnText = transform.Find("LearningSkill/text (2)").GetComponent<Text>();
        // Each loop expects seven children named with the index in parentheses, from (0) to (6).
        for (int i = 0; i < 7; i++)
        {
            _attNameTxtlist.Add(transform.Find("BaseProperty/attName (" + i + ")").GetComponent<Text>());
        }
        for (int i = 0; i < 7; i++)
        {
            _attCurrentTxtlist.Add(transform.Find("BaseProperty/attCurrent (" + i + ")/Text").GetComponent<Text>());
        }
        for (int i = 0; i < 7; i++)
        {
            _attNextTxtlist.Add(transform.Find("BaseProperty/attNext (" + i + ")").GetComponent<Text>());
        }
        _toggleGroup = transform.Find("SkillbarScroll/Viewport/Content");
        // Tile prefab, loaded once and instantiated by FillSkillToggles.
        _itemPF = (AssetManager.Load(ResourcePath.UIItemPath + "picksitem") as GameObject);
        // Fills the skill table and buff list that Show and PoolExectue read.
        FillSkillCharacterText();
        _uPOneSkillButton.onClick.AddListener(OnSkillLevelUpButtonClicked);
    }

    public override void Show()
    {
        // Tiles are built and the first is selected before subscribing, so _skillConfig is set by
        // the time a change event can call RefreshSelectedSkillParam.
        FillSkillToggles();
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.AddListener(RefreshSelectedSkillParam);
        base.Show();
    }

    public override void Hide()
    {
        // Pairs with the AddListener in Show so a hidden panel is not redrawn.
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.RemoveListener(RefreshSelectedSkillParam);
        base.Hide();
    }

    private void ClickInsideSound()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void OnSkillLevelUpButtonClicked()
    {
        var context = "";
        // Nonzero opens the learn popup with empty text and a do-nothing callback; zero opens a
        // hint popup saying an upgrade needs one skill point.
        if (_randConfigblevel != 0)
        {
            context = "";
            UIManager.ShowPopup(PopupType.LearnSkillPopup, context, () => { }, null, false);
        }
        else
        {
            context = "升级技能需要1个技能点~";
            UIManager.ShowPopup(PopupType.HintPopup, context, null, null, false);
        }

        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    /// <summary>
    /// Redraws the stored skill with the stored required level; it depends on a tile having been
    /// switched on first.
    /// </summary>
    private void RefreshSelectedSkillParam()
    {
        PoolExectue(_skillConfig, _requriedLevel);
    }

    private void FillSkillToggles()
    {
        GameObject go;
        _toggleObjDictionary.Clear();
        long level = Singleton<PlayerManager>.Instance.PlayerInfo.level;

        // Adds tiles only while the pool is short of the skill count; existing tiles are reused.
        while (_skillIDToLevel.Count > _toggleObjList.Count)
        {
            go = Instantiate(_itemPF);
            go.transform.SetParent(_toggleGroup, false);
            _toggleObjList.Add(go);
        }

        // Walks the pool in step with the dictionary, so tile n shows the nth skill.
        int index = 0;
        foreach (var item in _skillIDToLevel)
        {
            // Declared inside the loop so each toggle closure captures this iteration's skill,
            // config, icon and tile.
            Image itemIcon;
            PowerUpRandConfig powerUpRandConfig;
            SkillConfig skillConfig;
            GameObject toggleObj;

            skillConfig = ConfigManager.GetSkillConfig(item.Key);
            var tempId = item.Key;
            // The power-up config ID is the skill ID with the literal "{skill}" replaced by
            // "{powerUp}"; an ID without that text is used unchanged.
            var randConfigId = tempId.Replace("{skill}", "{powerUp}");
            powerUpRandConfig = ConfigManager.GetPowerUpRandConfig(randConfigId);
            toggleObj = _toggleObjList[index];
            itemIcon = toggleObj.transform.Find("Image").GetComponent<Image>();
            itemIcon.overrideSprite = AtlasManager.LoadSprite(skillConfig.Icon);
            toggleObj.transform.Find("Icon").GetComponent<Text>().text = skillConfig.Name;

            toggleObj.transform.Find("Image/ChooseImage").GetComponent<Toggle>().group =
                _toggleGroup.GetComponent<ToggleGroup>();

            var canvasGroup = toggleObj.GetComponent<CanvasGroup>();
            // Tiles whose required level is above the player's level are drawn at half alpha but
            // stay clickable.
            if (powerUpRandConfig.RequiredLevel <= level)
            {
                canvasGroup.alpha = 1.0f;
            }
            else
            {
                canvasGroup.alpha = 0.5f;
            }

            var uiToggle = toggleObj.transform.Find("Image/ChooseImage").GetComponent<Toggle>();
            // Listeners from the previous call are removed before one is added, so each tile
            // carries a single handler.
            uiToggle.onValueChanged.RemoveAllListeners();
            // On select it stores the required level, redraws the table, tweens brightness to 1.2
            // and scale to 1.1 over 0.2 s and plays a sound; on deselect both go back to 1.0.
            uiToggle.onValueChanged.AddListener(delegate(bool isOn)
            {
                var tuneData = itemIcon.GetComponent<ColorTune>();
                if (isOn)
                {
                    _requriedLevel = powerUpRandConfig.RequiredLevel;
                    PoolExectue(skillConfig, powerUpRandConfig.RequiredLevel);
                    DOTween.To(() => tuneData.Brightness, a => tuneData.Brightness = a, 1.2f, 0.2f);
                    toggleObj.transform.Find("Image").DOScale(1.1f, 0.2f);
                    GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                }
                else
                {
                    toggleObj.transform.Find("Image").DOScale(1.0f, 0.2f);
                    DOTween.To(() => tuneData.Brightness, a => tuneData.Brightness = a, 1.0f, 0.2f);
                }
            });

            // Keys come from a dictionary, so Add never meets a duplicate here.
            _toggleObjDictionary.Add(item.Key, toggleObj);
            index++;
        }

        // Switching the first tile on fires its listener, which draws that skill; the shared
        // ToggleGroup switches the other tiles off.
        if (_toggleObjDictionary.Count > 0)
        {
            _toggleObjDictionary[_toggleObjDictionary.Keys.First()].transform.Find("Image/ChooseImage")
                .GetComponent<Toggle>().isOn = true;
        }
    }

    private void FillSkillCharacterText()
    {
        // Rebuilds from scratch on each call, and takes a one-time snapshot of diamonds and player
        // level.
        _buffs.Clear();
        _skillIDToLevel.Clear();
        _randConfigblevel = 0;
        _coinAmount = Singleton<PlayerManager>.Instance.PlayerData.diamond;
        _currentLevel = Singleton<PlayerManager>.Instance.PlayerInfo.level;

        // Always true here, since the table was just cleared.
        if (_skillIDToLevel.Count == 0)
        {
            var skillIds = ConfigManager.GetSkillIds();
            foreach (var item in skillIds)
            {
                var config = ConfigManager.GetSkillConfig(item);
                // Only skills with Upgradable equal to 1 get a tile; ContainsKey skips IDs that
                // GetSkillIds returns more than once.
                if (config.Upgradable == 1)
                {
                    if (!_skillIDToLevel.ContainsKey(item))
                    {
                        _skillIDToLevel.Add(item, 1);
                    }
                }
            }
        }

        _currentLevel -= _randConfigblevel;

        // Every buff ID is kept; PoolExectue later picks the ones that belong to the shown skill.
        var buffIds = ConfigManager.GetBuffIds();
        foreach (var buffId in buffIds)
        {
            _buffs.Add(buffId);
        }
    }

    /// <summary>
    /// Writes one row at index i: it shows the current cell's parent and puts attName there, shows
    /// the name label and puts attCurrent there, then advances i so the caller's next call fills
    /// the following row. The next-column labels stay hidden.
    /// </summary>
    private void PwwerUpAtt(ref int i, long tryLevel, string attName, string attCurrent, string DurationNextList)
    {
        _attCurrentTxtlist[i].transform.parent.gameObject.SetActive(true);
        _attCurrentTxtlist[i].text = attName;
        _attNameTxtlist[i].gameObject.SetActive(true);
        _attNameTxtlist[i].text = attCurrent;
        i = i + 1;
    }

    private void PoolExectue(SkillConfig data, long requiredLevel)
    {
        _skillConfig = data;
        // The button is enabled only from 50 diamonds, using the value read at Create.
        if (_coinAmount >= 50)
        {
            _uPOneSkillButton.interactable = true;
        }
        else
        {
            _uPOneSkillButton.interactable = false;
        }

        // The config passed in comes from a key of this table, so the lookup finds it; every level
        // here is 1.
        long tryLevel = _skillIDToLevel[data.ID];

        // All rows are hidden first, so a skill with fewer attributes does not leave rows from the
        // previous skill on screen.
        for (int k = 0; k < _attNameTxtlist.Count; k++)
        {
            _attNameTxtlist[k].gameObject.SetActive(false);
        }
        for (int k = 0; k < _attCurrentTxtlist.Count; k++)
        {
            _attCurrentTxtlist[k].transform.parent.gameObject.SetActive(false);
        }
        for (int k = 0; k < _attNextTxtlist.Count; k++)
        {
            _attNextTxtlist[k].gameObject.SetActive(false);
        }

        _uPLevelLimitText.text = data.Name;
        // Shows the level requirement, then blanks it once the player's current level reaches it.
        _uPStateText.text = "升级到等级 " + requiredLevel + " 才能学习新技能";
        if (Singleton<PlayerManager>.Instance.PlayerInfo.level >= requiredLevel)
        {
            _uPStateText.text = string.Empty;
        }
        _uPReturnText.text = "    当前拥有 <color=#FFFF00>" + _currentLevel.ToString() + "</color> 个技能点";

        int i = 0;
        // Row 0 always holds the skill description.
        PwwerUpAtt(ref i, tryLevel, null, data.Desc, null);

        if (data.EnergyCharge != 0)
        {
            PwwerUpAtt(ref i, tryLevel, "充能回复: ",
                Utility.ColorText(Palette.White, data.EnergyCharge.ToString()), null);
        }

        if (data.Damage != 0)
        {
            // Example: Damage 100, DamageDelta 10, level 1 gives 110, with "+10" as the per-level
            // step.
            long damage = data.Damage + data.DamageDelta * tryLevel;
            if (data.DamageDelta != 0)
            {
                PwwerUpAtt(ref i, tryLevel, "伤害: ", Utility.ColorText(Palette.White, damage.ToString()),
                    Utility.ColorText(Palette.Lime_Common, "+" + data.DamageDelta.ToString()));
            }
            else
            {
                PwwerUpAtt(ref i, tryLevel, "伤害: ", Utility.ColorText(Palette.White, damage.ToString()), null);
            }
        }

        if (data.AttackRange != 0)
        {
            PwwerUpAtt(ref i, tryLevel, "攻击范围:",
                Utility.ColorText(Palette.White, data.AttackRange.ToString()) + "米", null);
        }

        if (data.DamageRadius != 0)
        {
            long radius = data.DamageRadius + data.DamageRadiusDelta * tryLevel;
            if (data.DamageRadiusDelta != 0)
            {
                PwwerUpAtt(ref i, tryLevel, "作用半径:", Utility.ColorText(Palette.White, radius.ToString()) + "米",
                    Utility.ColorText(Palette.Lime_Common, "+" + data.DamageRadiusDelta.ToString()));
            }
            else
            {
                PwwerUpAtt(ref i, tryLevel, "作用半径:", Utility.ColorText(Palette.White, radius.ToString()) + "米",
                    null);
            }
        }

        if (data.Duration != 0)
        {
            // Config times are in milliseconds: Duration 3000 and DurationDelta 500 at level 1
            // give 3.5 seconds, with a step of "+0.5".
            float duration = (data.Duration + data.DurationDelta * tryLevel) / 1000f;
            if (data.DurationDelta != 0)
            {
                float durationDelta = data.DurationDelta / 1000f;
                PwwerUpAtt(ref i, tryLevel, "持续时间: ", Utility.ColorText(Palette.White, duration.ToString()) + "秒",
                    Utility.ColorText(Palette.Lime_Common, "+" + durationDelta.ToString()));
            }
            else
            {
                PwwerUpAtt(ref i, tryLevel, "持续时间: ", Utility.ColorText(Palette.White, duration.ToString()) + "秒",
                    null);
            }
        }

        if (data.Consume != 0)
        {
            PwwerUpAtt(ref i, tryLevel, "充能消耗: ", Utility.ColorText(Palette.White, data.Consume.ToString()), null);
        }

        // A skill's buffs are those with IDs of the form skill ID, underscore, then 0 to 3; the
        // outer loop lists them in suffix order.
        for (int k = 0; k < 4; k++)
        {
            for (int j = 0; j < _buffs.Count; j++)
            {
                if (_buffs[j] != data.ID + "_" + k)
                {
                    continue;
                }

                var initialbuff = ConfigManager.GetBuffConfig(_buffs[j]);
                // An empty Value ends the whole redraw, so buffs with higher suffixes are not
                // shown.
                if (initialbuff.Value == "")
                {
                    return;
                }

                // Duration buffs add a seconds row only when Duration is above 0; continue skips
                // the value parsing below.
                if (initialbuff.Property == "Duration")
                {
                    if (initialbuff.Duration > 0)
                    {
                        if (initialbuff.DurationDelta != 0)
                        {
                            float buffDuration = (initialbuff.Duration + initialbuff.DurationDelta * tryLevel) / 1000f;
                            float buffDurationDelta = initialbuff.DurationDelta / 1000f;
                            PwwerUpAtt(ref i, tryLevel, initialbuff.Desc,
                                Utility.ColorText(Palette.White, buffDuration.ToString()) + "秒",
                                Utility.ColorText(Palette.Lime_Common, "+" + buffDurationDelta.ToString()));
                        }
                        else
                        {
                            float buffDuration = initialbuff.Duration / 1000f;
                            PwwerUpAtt(ref i, tryLevel, initialbuff.Desc,
                                Utility.ColorText(Palette.White, buffDuration.ToString()) + "秒", null);
                        }
                    }
                    continue;
                }

                // Example: Value "+5%" has % at 2 and + at 0; Remove(2) gives "+5" and Remove(0,
                // 1) gives "5", so tryPower is 5. ValueDelta "+1%" parses to 1 the same way.
                int percentIndex = initialbuff.Value.IndexOf("%");
                int plusIndex = initialbuff.Value.IndexOf("+");
                int deltaPercentIndex = initialbuff.ValueDelta.IndexOf("%");
                int deltaPlusIndex = initialbuff.ValueDelta.IndexOf("+");
                float tryPower;
                float powerDelta;
                if (percentIndex >= 0)
                {
                    if (plusIndex == 0)
                    {
                        tryPower = float.Parse(initialbuff.Value.Remove(percentIndex).Remove(plusIndex, 1));
                        if (deltaPlusIndex >= 0)
                        {
                            powerDelta = float.Parse(initialbuff.ValueDelta.Remove(deltaPercentIndex)
                                .Remove(deltaPlusIndex, 1));
                        }
                        else
                        {
                            powerDelta = float.Parse(deltaPercentIndex >= 0
                                ? initialbuff.ValueDelta.Remove(deltaPercentIndex)
                                : initialbuff.ValueDelta);
                        }
                    }
                    else
                    {
                        tryPower = float.Parse(initialbuff.Value.Remove(percentIndex));
                        powerDelta = float.Parse(deltaPercentIndex >= 0
                            ? initialbuff.ValueDelta.Remove(deltaPercentIndex)
                            : initialbuff.ValueDelta);
                    }
                }
                else
                {
                    tryPower = float.Parse(initialbuff.Value);
                    powerDelta = float.Parse(initialbuff.ValueDelta);
                }

                // A value written with % or + is shown as a percentage; when ValueDelta is exactly
                // "0" only the fixed value is shown, with no step.
                if (percentIndex >= 0 || plusIndex >= 0)
                {
                    if (initialbuff.ValueDelta == "0")
                    {
                        string current;
                        if (plusIndex >= 0)
                        {
                            current = Utility.ColorText(Palette.White, "+" + tryPower.ToString() + "%");
                        }
                        else
                        {
                            current = Utility.ColorText(Palette.White, tryPower.ToString() + "%");
                        }
                        PwwerUpAtt(ref i, tryLevel, initialbuff.Desc, current, null);
                    }
                    else
                    {
                        // Continuing the example at level 1: 5 + 1 × 1 = 6, shown as "+6%" with
                        // the raw delta text "+1%" as the step.
                        float power = tryPower + powerDelta * tryLevel;
                        if (plusIndex >= 0)
                        {
                            PwwerUpAtt(ref i, tryLevel, initialbuff.Desc,
                                Utility.ColorText(Palette.White, "+" + power.ToString() + "%"),
                                Utility.ColorText(Palette.Lime_Common, initialbuff.ValueDelta));
                        }
                        else
                        {
                            PwwerUpAtt(ref i, tryLevel, initialbuff.Desc,
                                Utility.ColorText(Palette.White, power.ToString() + "%"),
                                Utility.ColorText(Palette.Lime_Common, "+" + initialbuff.ValueDelta));
                        }
                    }
                }
                else
                {
                    // Plain numbers: Value "20" and ValueDelta "5" at level 1 give 25, with "+5"
                    // as the step.
                    float power = tryPower + powerDelta * tryLevel;
                    PwwerUpAtt(ref i, tryLevel, initialbuff.Desc,
                        Utility.ColorText(Palette.White, power.ToString()),
                        Utility.ColorText(Palette.Lime_Common, "+" + initialbuff.ValueDelta));
                }
            }
        }
    }
}
