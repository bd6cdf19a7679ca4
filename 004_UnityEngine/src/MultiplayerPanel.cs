/*
 * Builds the list of multiplayer game modes once, in Create. It reads every sub-mode config whose
 * MultiGameEnable is 1, then instantiates one prefab item per mode under the scroll content, with
 * that mode's icon and name. Each item has a select button and a text overlay that toggle each
 * other. Selecting shows a shared tips panel with that mode's tip text, and tapping the overlay
 * hides it again. The close button restores every item's select image and hides all overlays and
 * the tips panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using UnityEngine.Events;
using Google.Protobuf;

public class MultiplayerPanel : UIControllerBase
{
    private GameObject mItem;
    private Transform mContent;
    private List<GameSubModeConfig> mModeDatas = new List<GameSubModeConfig>();
    private Button mAridrop_Close;
    private GameObject mTips;

    private List<GameObject> mItems = new List<GameObject>();

    public override void Create()
    {
        base.Create();

        // This must run before the loop below, which builds one item per entry in mModeDatas.
        GetGameModeInfo();

        mItem = AssetManager.Load(ResourcePath.UIItemPath + "Item_MutilplayerMode.prefab") as GameObject;
        mTips = transform.Find("Props_Tips/Props_Tips_Close").gameObject;
        mContent = transform.Find("TScrollView/ListView/ListContent");
        mAridrop_Close = transform.Find("Aridrop_Close").GetComponent<Button>();

        for (int i = 0; i < mModeDatas.Count; i++)
        {
            // A copy of the index, so each click handler reads its own mode's Tips rather than the
            // shared loop variable.
            int temp = i;

            GameObject good = Instantiate(mItem);
            good.name = "item" + i;
            good.transform.SetParent(mContent, false);

            good.GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(mModeDatas[i].Icon);

            GameObject item = good.transform.Find("Btn_Select").gameObject;
            mItems.Add(item);
            Transform _tra = good.transform.Find("Btn_Select_Txt");

            EventTriggerListener.GetObjectComponent(item).onClick = () =>
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                Image image = item.transform.GetComponent<Image>();
                image.enabled = false;
                _tra.gameObject.SetActive(true);
                // The tips panel is the parent of Props_Tips_Close and is shared by all items, so
                // selecting a second item overwrites the text without resetting the first item's
                // button.
                mTips.transform.parent.gameObject.SetActive(true);
                mTips.transform.Find("Text").GetComponent<Text>().text = mModeDatas[temp].Tips;
            };

            EventTriggerListener.GetObjectComponent(_tra.gameObject).onClick = () =>
            {
                Image image = item.transform.GetComponent<Image>();
                image.enabled = true;
                _tra.gameObject.SetActive(false);
                mTips.transform.parent.gameObject.SetActive(false);
            };

            good.transform.Find("Text").GetComponent<Text>().text = mModeDatas[i].ModeName;
            var btn = good.GetComponent<Button>();
            btn.onClick.AddListener(() => GameMain.PlaySound(GlobalVar.AudioId.Inside));
        }

        BindCloseButton();
    }

    private void BindCloseButton()
    {
        mAridrop_Close.onClick.AddListener(OnBtnClose);
    }

    private void GetGameModeInfo()
    {
        string[] idList = ConfigManager.GetGameModeIds();
        // The list is filled only while it is empty, so calling this again adds no duplicates.
        if (mModeDatas.Count == 0)
        {
            foreach (var param in idList)
            {
                GameSubModeConfig gameMode = ConfigManager.GetGameSubModeConfig(param);
                // Only modes enabled for multiplayer are listed; if none match, no items are
                // built.
                if (gameMode.MultiGameEnable == 1)
                {
                    mModeDatas.Add(gameMode);
                }
            }
        }
    }

    private void OnBtnClose()
    {
        foreach (var item in mItems)
        {
            item.GetComponent<Image>().enabled = true;
            // The overlay is found by name through the select button's parent, which is the same
            // item root used in Create.
            item.transform.parent.Find("Btn_Select_Txt").gameObject.SetActive(false);
            mTips.transform.parent.gameObject.SetActive(false);
        }
    }
}
