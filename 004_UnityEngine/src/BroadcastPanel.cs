/*
 * Panel controller for the broadcast list: Create caches the content holder and an item prefab,
 * Show reruns InitData on every showing, and a click on the panel closes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class BroadcastPanel : UIControllerBase
{
    private GameObject m_item;
    private Transform m_content;
    private List<GameObject> m_broadList;

    public override void Create()
    {
        base.Create();
        m_content = transform.Find("Mask/Content");
        m_item = AssetManager.Load(ResourcePath.UIItemPath + "Panel_Rank_Item") as GameObject;
        transform.GetComponent<Button>().onClick.AddListener(OnClickClose);
    }

    public override void Show()
    {
        base.Show();
        InitData();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void InitData()
    {
       
    }

    private void OnClickClose()
    {
        // panelInfo tells UIManager which open panel to close.
        UIManager.CloseUI(panelInfo, null);
    }
}
