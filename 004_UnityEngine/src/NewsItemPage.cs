/*
 * Builds the list of news entries each time the page is enabled, drawing ids and entry data from
 * ConfigManager and reusing a pool of item objects. Awake caches the title layout, the sibling
 * detail panel and the item prefab, which OnEnable and the click handlers rely on. Clicking an
 * entry fills the detail panel with the title and content lines, hides this page, and adds a
 * callback to ServicePanel.RecordPanelList that closes the detail and refreshes the news tab.
 */
using static GlobalVar;
using ProtoMsg;
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

/// <summary>
/// 新闻界面
/// </summary>
public class NewsItemPage : MonoBehaviour
{
    //新闻标题所在layout
    private Transform newsTitleLayout;
    //新闻详情父
    private Transform itemTopTran;
    //新闻详情界面
    private SetCommonPanel newsDetail;
    //新闻Item
    private GameObject newsItem;
    //新闻队列
    private List<GameObject> newsItems = new List<GameObject>();

    // Use this for initialization
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Awake()
    {
        newsTitleLayout = transform.Find(Encryption.guP5AumZ1G2QKWRKqMI("u3Ar0z41MXwlrEK/3Tg69w=="));
        itemTopTran = transform.parent.Find(Encryption.guP5AumZ1G2QKWRKqMI("Nh/1tFvx9Y7zcw7daZFshA=="));
        newsDetail = itemTopTran.GetComponent<SetCommonPanel>();
        newsItem = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + Encryption.guP5AumZ1G2QKWRKqMI("6noeLh8apzCmocoUN7FS+Q=="));
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void OnEnable()
    {
        string[] ids = ConfigManager.GetNewsIds();
        // The pool only grows, and existing instances are reused rather than destroyed.
        while (newsItems.Count < ids.Length)
        {
            GameObject go = GameObject.Instantiate(newsItem);
            newsItems.Add(go);
        }
        NewsConfig nc = null;
        int i = 0;
        int totalLen = ids.Length;
        // With 3 ids and 5 pooled items, items 0 to 2 are filled here and items 3 to 4 are hidden
        // by the next loop.
        while (i < totalLen)
        {
            nc = ConfigManager.GetNewsConfig(ids[i]);
            GameObject newsGo = newsItems[i];
            newsGo.SetActive(true);
            // Passing false keeps the prefab's local layout values instead of its world position.
            newsGo.transform.SetParent(newsTitleLayout, false);
            SetNewsInfo(newsGo, nc);
            i++;
        }
        int count = newsItems.Count;
        while (i < count)
        {
            newsItems[i].gameObject.SetActive(false);
            i++;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void SetNewsInfo(GameObject _go, NewsConfig _nc)
    {
        // The closure captures _nc, so each button opens its own entry.
        Action action = () =>
        {
            GameMain.PlaySound(AudioId.Inside, false);
            itemTopTran.gameObject.SetActive(true);
            string[] otherText = _nc.Content.Split('\n');
            // The title goes at index 0, so content "a\nb" gives ["Title", "a", "b"].
            string[] allText = new string[otherText.Length + 1];
            allText[0] = _nc.Title;
            int l = 1;
            while (l < allText.Length)
            {
                allText[l] = otherText[l - 1];
                l++;
            }
            newsDetail.SetItem(allText);
            gameObject.SetActive(false);
            ServicePanel.RecordPanelList.Add(() =>
            {
                // Turning the toggle off first makes setting it on a real change, so its listeners
                // run again.
                ServicePanel.NewsTog.isOn = false;
                ServicePanel.NewsTog.isOn = true;
                itemTopTran.gameObject.SetActive(false);
            });
        };
        Image cover = _go.transform.Find("COVER_IMAGE").GetComponent<Image>();
        cover.overrideSprite = AssetManager.Load<Sprite>(_nc.Cover);
        _go.transform.Find(Encryption.guP5AumZ1G2QKWRKqMI("zVS5K9enJnlBCXhjaGpZrg==")).GetComponent<Text>().text = _nc.Title;
        _go.transform.Find("BRIEF_TEXT").GetComponent<Text>().text = _nc.Brief;
        Text timeText = _go.transform.Find("TIME_TEXT").GetComponent<Text>();
        // Convert.ToDateTime throws if CreateTime cannot be parsed.
        long _tamp = Utility.DateTimeToStamp(Convert.ToDateTime(_nc.CreateTime));
        timeText.text = string.Format(StringManager.GetString(Encryption.guP5AumZ1G2QKWRKqMI("mog6/iabsAZ20sWkwIN9fJusDkbztDVRcNvlD+jVuLTFNxH9lXS2HkStDgPLNkPU")), Utility.GetTimeToString(_tamp));
        Button btn = _go.GetComponent<Button>();
        // Pooled items are refilled on every enable, so without this each click would run handlers
        // left from earlier enables.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() => action());
    }
}
