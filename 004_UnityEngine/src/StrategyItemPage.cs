/*
 * Builds a strategy page from guide configs and opens one of three sibling panels when an entry is
 * clicked. OnEnable fills a reused pool of article items, one per guide id, and SetItem wires each
 * button by its config ID to the mode panel, the skill panel or the shared text panel. Each click
 * hides this page and pushes onto ServicePanel.RecordPanelList a callback that closes the opened
 * panel and re-fires the strategy toggle. Awake must run first, because every later method relies
 * on the panels it looks up under the parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngineExt;

/// <summary>
/// 技巧单项
/// </summary>
public class StrategyItemPage : MonoBehaviour
{
    private Transform anchoUIRoot;
    private SetCommonPanel setCommonPanel;
    private GameObject guideItemPrefab;
    /// <summary>
    /// Pooled article items; the list only grows, and the first N are reused each time the page is
    /// enabled.
    /// </summary>
    private List<GameObject> guideItemList = new List<GameObject>();
    private Transform modePanel;
    private Transform modePanelItem;
    /// <summary>
    /// Pooled clones of the sub-mode template, filled by InitSubModeList.
    /// </summary>
    private List<GameObject> itemPreList = new List<GameObject>();
    private Transform subModePanel;
    private Transform guidePanelItem;
    /// <summary>
    /// Pooled clones of the skill template, indexed in step with the skill id list.
    /// </summary>
    private List<GameObject> skillPreList = new List<GameObject>();
    private Transform skillPanel;
    private Transform skillPanelItem;
    private Transform skillItem;


    /// <summary>
    /// All lookups use fixed child names under this object's parent, so renaming or moving
    /// AnchorUIRoot, ModePanel or SkillPanel breaks them here.
    /// </summary>
    private void Awake()
    {
        guidePanelItem = transform.Find("RowPanel");
        guideItemPrefab = AssetManager.Load("sub/prefab_subitem_article") as GameObject;
        anchoUIRoot = transform.parent.Find("AnchorUIRoot");
        setCommonPanel = anchoUIRoot.GetComponent<SetCommonPanel>();

        modePanel = transform.parent.Find("ModePanel");
        modePanelItem = modePanel.Find("RowPanel");
        subModePanel = modePanelItem.Find("SubModePanel");


        skillPanel = transform.parent.Find("SkillPanel");
        skillPanelItem = skillPanel.Find("RowPanel");
        skillItem = skillPanelItem.Find("SkillItem");
    }

    private void OnEnable()
    {
        var guideIds = ConfigManager.GetGuideIds();
        // The pool only grows: with 5 ids and 3 pooled items, two new instances are created and
        // the existing three are kept.
        if (guideItemList.Count < guideIds.Length)
        {
            for (int i = guideItemList.Count; i < guideIds.Length; i++)
            {
                var go = Instantiate(guideItemPrefab);
                guideItemList.Add(go);
            }
        }

        for (int i = 0; i < guideIds.Length; i++)
        {
            var guideConfig = ConfigManager.GetGuideConfig(guideIds[i]);
            var go = guideItemList[i];
            go.SetActive(true);
            // Passing false keeps the prefab's local layout under the row panel instead of
            // preserving its world position.
            go.transform.SetParent(guidePanelItem, false);
            SetItem(guideConfig, go);
        }

        // Items beyond the current id count stay pooled but hidden; if the ids shrink from 5 to 3,
        // items 3 and 4 are hidden.
        for (int i = guideIds.Length; i < guideItemList.Count; i++)
        {
            guideItemList[i].gameObject.SetActive(false);
        }
    }

    private void SetItem(GuideConfig guideConfig, GameObject item)
    {
        GuideConfig localConfig = guideConfig;
    
        item.transform.Find("Text (9)").GetComponent<Text>().text = localConfig.Title;
         var sp = AtlasManager.LoadSprite(localConfig.Icon);
         item.transform.Find("Image (3)").GetComponent<Image>().overrideSprite = sp;
        item.transform.Find("BriefText").GetComponent<Text>().text = localConfig.Brief;
        
        var button = item.GetComponent<Button>();
        // Items are reused across enables, so old listeners are cleared to keep one click from
        // running several handlers.
        button.onClick.RemoveAllListeners();
        // The guide ID picks the target: guide_gamecenter opens the mode list, guide_skill opens
        // the skill list, and every other ID shows its content in the shared text panel.
        if (localConfig.ID == "guide_gamecenter")
        {
            button.onClick.AddListener(() =>
            {
                modePanel.gameObject.SetActive(true);
                InitSubModeList();
                gameObject.SetActive(false);
                // The recorded callback undoes this navigation later: it hides the mode panel and
                // sets the toggle false and then true, so the value changes and the toggle's
                // listeners run even when it was already on.
                ServicePanel.RecordPanelList.Add(() =>
                {
                    ServicePanel.StrategyTog.isOn = false;
                    ServicePanel.StrategyTog.isOn = true;
                    modePanel.gameObject.SetActive(false);
                });
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
            });
        }
        else if (localConfig.ID == "guide_skill")
        {
            button.onClick.AddListener(() =>
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                skillPanel.gameObject.SetActive(true);
                InitSkillList();
                gameObject.SetActive(false);
                ServicePanel.RecordPanelList.Add(() =>
                {
                    ServicePanel.StrategyTog.isOn = false;
                    ServicePanel.StrategyTog.isOn = true;
                    skillPanel.gameObject.SetActive(false);
                });
            });
        }
        else
        {
            button.onClick.AddListener(() =>
            {
                string[] cons;
                string[] sysipts;
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                setCommonPanel.gameObject.SetActive(true);
                // The text panel receives the title followed by one entry per content line; Title
                // "T" with Content "a\nb" gives ["T", "a", "b"].
                cons = localConfig.Content.Split('\n');
                sysipts = new String[cons.Length+1];
                sysipts[0] = localConfig.Title;
                for (int i = 1; i < sysipts.Length; i++)
                {
                    sysipts[i] = cons[i - 1];
                }
                setCommonPanel.SetItem(sysipts);
                gameObject.SetActive(false);
                ServicePanel.RecordPanelList.Add(() =>
                {
                    ServicePanel.StrategyTog.isOn = false;
                    ServicePanel.StrategyTog.isOn = true;
                    setCommonPanel.gameObject.SetActive(false);
                });
            });
        }
    }

    private void InitSubModeList()
    {
        var ids = ConfigManager.GetGameSubModeIds();
        // New clones start inactive under the row panel and are shown only when an enabled config
        // is assigned to them.
        if (itemPreList.Count < ids.Length)
        {
            for (int i = itemPreList.Count; i < ids.Length; i++)
            {
                var go = Instantiate(subModePanel.gameObject);
                go.transform.SetParent(modePanelItem, false);
                go.gameObject.SetActive(false);
                itemPreList.Add(go);
            }
        }

        // itemIndex advances only for enabled configs, so enabled modes fill consecutive items;
        // with three ids where the second has Enable 0, items 0 and 1 get the first and third
        // configs.
        int itemIndex = 0;
        for (int i = 0; i < ids.Length; i++)
        {
            var msc = ConfigManager.GetGameSubModeConfig(ids[i]);
            if (msc.Enable != 1)
            {
                continue;
            }

            var go = itemPreList[itemIndex++];
            go.SetActive(true);
            SetSubModeItem(msc, go);
        }

        for (int i = ids.Length; i < itemPreList.Count; i++)
        {
            itemPreList[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The clone's root Text holds the mode name, and its ModeNameText/TipText child holds the
    /// tips.
    /// </summary>
    private void SetSubModeItem(GameSubModeConfig msc, GameObject go)
    {
        go.transform.GetComponent<Text>().text = msc.ModeName;
        go.transform.Find("ModeNameText/TipText").GetComponent<Text>().text = msc.Tips;
    }

    private void SetSkill(SkillConfig sc, GameObject go)
    {
        var sprite = AtlasManager.LoadSprite(sc.IconUI);
        // Activating the item here is what makes a cloned skill item visible.
        go.SetActive(true);
        var img = go.transform.Find("SkillImg").GetComponent<Image>();
        img.overrideSprite = sprite;
        var text1 = go.transform.Find("SkillNameText").GetComponent<Text>();
        text1.text = sc.Name;
        var text2 = go.transform.Find("SkillInfoText").GetComponent<Text>();
        text2.text = sc.Desc;
    }

    void InitSkillList()
    {
        var ids = ConfigManager.GetSkillIds();
        if (skillPreList.Count < ids.Length)
        {
            for (int i = skillPreList.Count; i < ids.Length; i++)
            {
                var go = Instantiate(skillItem.gameObject);
                go.transform.SetParent(skillPanelItem, false);
                skillPreList.Add(go);
            }
        }

        // Item i always corresponds to id i; only configs with Upgradable equal to 1 are filled in
        // and activated.
        for (int i = 0; i < ids.Length; i++)
        {
            var sc = ConfigManager.GetSkillConfig(ids[i]);
            if (sc.Upgradable == 1)
            {
                SetSkill(sc, skillPreList[i]);
            }
        }

        for (int i = ids.Length; i < skillPreList.Count; i++)
        {
            skillPreList[i].gameObject.SetActive(false);
        }
    }
}
