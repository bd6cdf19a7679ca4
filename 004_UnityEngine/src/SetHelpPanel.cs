/*
 * Builds a two-level FAQ browser from config ids. init sorts the ids into top-level titles and
 * their children, and InitFAQList fills a pooled list of item prefabs under the scroll content.
 * Clicks then move from titles to child questions, and from a question to the reply panel. The
 * service panel's first three buttons act as a breadcrumb trail that each page method updates.
 * Each click adds a back action to ServicePanel.RecordPanelList so the earlier view can be
 * restored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngineExt;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public class SetHelpPanel : MonoBehaviour
{
    /// <summary>
    /// Scroll content that parents every pooled FAQ item.
    /// </summary>
    Transform m_tran;

    GameObject m_prefabFQ;

    Transform m_tranReply;

    SetCommonPanel m_comContent;

    ServicePanel m_servicePanel;

    List<string> m_titleIdList = new List<string>();

    Dictionary<string, List<string>> m_titleChildIdDic = new Dictionary<string, List<string>>();

    /// <summary>
    /// Pool of item instances; it only grows, and entries beyond the current list are hidden.
    /// </summary>
    List<GameObject> m_objFQList = new List<GameObject>();

    List<Button> m_btnList;

    public string m_currentId;

    void Awake()
    {
        m_tran = this.transform.Find("PanelClient/ScrollRectFAQ/ViewportFQ/ContentFQ");
        m_prefabFQ = AssetManager.Load("UI/Prefabs/ItemFAQ") as GameObject;
        // The reply panel is looked up as a sibling under the same parent, not as a child.
        m_tranReply = this.transform.parent.Find("ReplyPanel");
        m_comContent = m_tranReply.GetComponent<SetCommonPanel>();
        m_servicePanel = transform.GetComponentInParent<ServicePanel>();
    }

    private void OnEnable()
    {
        // Taken on each enable; the page methods index it at 0 to 2, so it needs at least three
        // buttons.
        m_btnList = m_servicePanel.m_buttonList;
        init();
    }

    void init()
    {
        m_titleIdList.Clear();
        m_titleChildIdDic.Clear();
        var arr = ConfigManager.GetFAQIds();
        //将所有的属于第一层的id,添加到列表里面
        for (int i = 0; i < arr.Length; ++i)
        {
            int Index = 0;
            int LastIndex = 0;
            // A top-level id has exactly one underscore: "a_1" qualifies, while "a" and "a_1_2"
            // are skipped.
            Index = arr[i].IndexOf("_");
            LastIndex = arr[i].LastIndexOf("_");
            if (Index < 0 || LastIndex != Index)
            {
                continue;
            }
            m_titleIdList.Add(arr[i]);
        }
        //遍历第一层的title，看看哪些第二层标题是属于第一层标题的
        for (int x = 0; x < m_titleIdList.Count; x++)
        {
            List<string> ids = new List<string>();
            for (int j = 0; j < arr.Length; ++j)
            {
                // Collects every id that begins with the title plus an underscore, so "a_1_2" and
                // deeper ids such as "a_1_2_3" both go under "a_1".
                if (arr[j].StartsWith(m_titleIdList[x] + "_"))
                {
                    ids.Add(arr[j]);
                }
            }
            // Add throws if the same top-level id appears twice in the config.
            m_titleChildIdDic.Add(m_titleIdList[x], ids);
        }
    }

    //设置打开第一层标题界面
    public void SetHelpPageOpenFirstPage()
    {
        //初始化数据
        InitFAQList(m_titleIdList, 1);
        // Shows only the root breadcrumb label and hides the two deeper ones.
        m_btnList[0].gameObject.SetActive(true);
        m_btnList[0].GetComponent<Text>().text = StringManager.GetString("ui_shezhi_bangzhu");
        m_btnList[1].gameObject.SetActive(false);
        m_btnList[2].gameObject.SetActive(false);
    }

    //// 第二层标题界面
    public void SetHelpPageOpenSecondPage(string id)
    {
        // Throws if id is not a top-level title that init collected.
        var childIds = m_titleChildIdDic[id];
        InitFAQList(childIds, 2);
        m_btnList[1].gameObject.SetActive(true);
        FAQConfig cfg = ConfigManager.GetFAQConfig(id);
        //更新标题
        m_btnList[1].GetComponent<Text>().text = "  >  " + cfg.Title;
        m_btnList[2].gameObject.SetActive(false);
    }

    void InitFAQList(List<string> idList, int maxBtnCount)
    {
        //补充界面预设
        while (m_objFQList.Count < idList.Count)
        {
            GameObject objItem = GameObject.Instantiate(m_prefabFQ);
            objItem.transform.SetParent(m_tran, false);
            m_objFQList.Add(objItem);
        }
        for (int i = 0; i < idList.Count; ++i)
        {
            // Copied per iteration so each click handler captures its own index instead of the
            // shared loop variable.
            int index = i;
            GameObject objItem = m_objFQList[index];
            objItem.gameObject.SetActive(true);
            Transform transLine = objItem.transform.Find("ImageLine");
            transLine.gameObject.SetActive(true);
            FAQConfig cfg = ConfigManager.GetFAQConfig(idList[index]);
            Text txtTitle = objItem.transform.Find("Text").GetComponent<Text>();
            txtTitle.text = cfg.Title;
            // The last visible item hides its separator line.
            if (index == idList.Count - 1)
            {
                transLine.gameObject.SetActive(false);
            }
            Button btn = objItem.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            if (maxBtnCount == 1)
            {
                btn.onClick.AddListener(() =>
                {
                    GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                    m_currentId = idList[index];
                    SetHelpPageOpenSecondPage(idList[index]);
                    // Back action: switching HelpTog off and on again reopens the help page from
                    // the top.
                    ServicePanel.RecordPanelList.Add(() =>
                    {
                        ServicePanel.HelpTog.isOn = false;
                        ServicePanel.HelpTog.isOn = true;
                    });
                });
            }
            else if (maxBtnCount == 2)
            {
                //处于第二层标题界面，点击打开内容界面
                btn.onClick.AddListener(() =>
                {
                    GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                    m_tranReply.gameObject.SetActive(true);
                    var arr = cfg.Content.Split(new char[] { '\n' });//Split替换换行符为\n
                    // The title goes first, then the content lines, so Content "A\nB" with title T
                    // gives ["T", "A", "B"].
                    string[] startArr = new string[arr.Length + 1];
                    startArr[0] = cfg.Title;
                    for (int arrange = 1; arrange < startArr.Length; arrange++)
                    {
                        startArr[arrange] = arr[arrange - 1];
                    }
                    m_comContent.SetItem(startArr);
                    // Hides the question list while the reply panel shows the answer.
                    gameObject.SetActive(false);
                    m_btnList[2].gameObject.SetActive(true);
                    m_btnList[2].GetComponent<Text>().text = "  >  " + cfg.Title;
                    ServicePanel.RecordPanelList.Add(() =>
                    {
                        m_tranReply.gameObject.SetActive(false);
                        // Back action rebuilds the second page from m_currentId, which the
                        // top-level click stored, and then shows this panel again.
                        SetHelpPageOpenSecondPage(m_currentId);
                        gameObject.SetActive(true);
                    });
                });
            }
        }
        //多余界面预设隐藏
        for (int i = idList.Count; i < m_objFQList.Count; ++i)
        {
            m_objFQList[i].gameObject.SetActive(false);
        }
    }
}
