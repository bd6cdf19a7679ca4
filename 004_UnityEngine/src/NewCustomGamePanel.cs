/*
 * Builds a scrolling list of game sub-modes, one row per config selected in SetSelectBattleItem,
 * each row showing the mode's icon and name. Each row has a "select" image. Clicking it hides that
 * image, shows the row's own tips object and fills a shared tips panel with the mode's Tips text.
 * Clicking the row's tips object reverses this. The battle button resets every row at once.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class NewCustomGamePanel : UIControllerBase
{
    private GameObject itemPrefab;
    private Transform content;
    private GameObject battleTypes;
    /// <summary>
    /// Indexes here match the row order in content and in items, so gameConfigList[i] describes the
    /// row named "battle-i".
    /// </summary>
    private List<GameSubModeConfig> gameConfigList = new List<GameSubModeConfig>();
    private Button battleBtn;
    private List<GameObject> items = new List<GameObject>();
    
    public override void Create()
    {
        base.Create();
        // Must run before the loop below, because the loop count comes from gameConfigList.
        SetSelectBattleItem();
        battleBtn = base.transform.Find("battleBtn").GetComponent<Button>();
        
        itemPrefab = AssetManager.Load(ResourcePath.UIItemPath + "NewCustomGamePanelItem") as GameObject;
        battleTypes = base.transform.Find("tips").gameObject;
        content = base.transform.Find("bg/Scroll View/content");
        for (var index = 0; index < gameConfigList.Count; index++)
        {
            // Captured copy of index, so each handler reads its own row's config; clicking row 2
            // shows gameConfigList[2].Tips.
            var temp = index;
            var obj = Instantiate(itemPrefab);
            obj.name = "battle-" + index;
            obj.transform.SetParent(content, false);
            var config = gameConfigList[index];
            obj.GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(config.Icon);
            var item = obj.transform.Find("select").gameObject;
            items.Add(item);
            
            var tra = obj.transform.Find("tips");
            EventTriggerListener.GetObjectComponent(item).onClick = delegate 
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                // Each row keeps its own item and tra through closure, so one row's clicks never
                // touch another row.
                item.transform.GetComponent<Image>().enabled = false;
                tra.gameObject.SetActive(true);
                this.battleTypes.transform.parent.gameObject.SetActive(true);
                this.battleTypes.transform.Find("name").GetComponent<Text>().text = gameConfigList[temp].Tips;
            };
            EventTriggerListener.GetObjectComponent(tra.gameObject).onClick = delegate
            {
                item.transform.GetComponent<Image>().enabled = true;
                tra.gameObject.SetActive(false);
                battleTypes.transform.parent.gameObject.SetActive(false);
            };
            
            obj.transform.Find("name").GetComponent<Text>().text = config.ModeName;
            obj.GetComponent<Button>().onClick.AddListener(delegate
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });
        }
        
        AddListener();
    }

    private void AddListener()
    {
        battleBtn.onClick.AddListener(delegate
        {
            // Resets every row's select image and tips object, whichever row was opened.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].GetComponent<Image>().enabled = true;
                items[i].transform.parent.Find("tips").gameObject.SetActive(false);
                battleTypes.transform.parent.gameObject.SetActive(false);
            }
        });
    }

    public void GetTeamData()
    {
        
    }
    
    private void SetSelectBattleItem()
    {
        var cfgIds = ConfigManager.GetGameModeIds();
        // Returns early if the list already has entries, so a second call adds no duplicate
        // configs.
        if (gameConfigList.Count != 0) return;
        var tempArr = cfgIds;
        for (int i = 0; i < tempArr.Length; i++)
        {
            var item = tempArr[i];
            var cfg = ConfigManager.GetGameSubModeConfig(item);
            // Only configs whose Icon is exactly "coming_soon_ic" get a row; any other sub-mode is
            // skipped.
            if (cfg.Icon == "coming_soon_ic") gameConfigList.Add(cfg);
        }
    }
}
