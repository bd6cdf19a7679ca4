/*
 * Shows a language picker panel and applies the chosen language. Awake caches the panel's
 * transform, its own Button and the row grid, and reads one LanguageConfig per id from
 * ConfigManager in the order the ids come back. SetLanguagePanel relies on that cached state, so
 * it has to run after Awake; it brings the panel to the front and fills the grid with one prefab
 * row per config the first time only. Clicking the current language just closes the panel. Any
 * other choice hides the panel, calls SwitchLanguage, stores the new id and reloads the Login
 * scene, right away on the Login scene or after a confirm popup elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class LanguagePanel : MonoBehaviour
{

    /// <summary>
    /// 自己
    /// </summary>
    Transform m_tran;
    Button m_Back_Btn;

    /// <summary>
    /// 答案父物体
    /// </summary>
    Transform m_Answer_Grid;
    /// <summary>
    /// 答案列表
    /// </summary>
    List<LanguageConfig> m_answerList = new List<LanguageConfig>();

    // Use this for initialization
    #region Awake
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        m_tran = this.transform;
        // The Button sits on the panel's own root, so it serves as the back control that hides the
        // panel.
        m_Back_Btn = m_tran.GetComponent<Button>();
        m_Answer_Grid = m_tran.Find("BG/LanguageWindow/Grid");
        string[] ids = ConfigManager.GetLanguageIds();
        m_answerList.Clear();
        for (int i = 0; i < ids.Length; i++)
        {
            LanguageConfig config = ConfigManager.GetLanguageConfig(ids[i]);
            m_answerList.Add(config);
        }
        // Clearing listeners first keeps Back_ClickLis registered only once even if Awake's setup
        // runs again.
        m_Back_Btn.onClick.RemoveAllListeners();
        m_Back_Btn.onClick.AddListener(Back_ClickLis);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLanguagePanel()
    {
        m_tran.SetAsLastSibling();
        // Rows are built only once, so later calls just re-show the existing list instead of
        // adding duplicates.
        if (m_Answer_Grid.childCount != 0)
        {
            return;
        }

        GameObject prefab = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "Setting/language_prefab.asset") as GameObject;
        for (int i = 0; i < m_answerList.Count; i++)
        {
            // Each click handler captures its own copy of the loop counter, so it reads the config
            // of its own row.
            int index = i;


            GameObject go = Object.Instantiate<GameObject>(prefab);
            go.transform.SetParent(m_Answer_Grid, false);

            Text zh_txt = go.transform.Find("Text_Trans").GetComponent<Text>();
            zh_txt.text = m_answerList[index].Name;
            zh_txt.GetComponent<Button>().onClick.AddListener(()=> 
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                // Choosing the language already saved only closes the panel, with no reload.
                if(PlayerPrefData.Language == m_answerList[index].ID)
                {
                    m_tran.gameObject.SetActive(false);
                }
                else if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Login)
                {
                    m_tran.gameObject.SetActive(false);
                    Singleton<PlayerManager>.Instance.SwitchLanguage();
                    PlayerPrefData.Language = m_answerList[index].ID;
                    SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Login);
                }
                else
                {
                    // Outside the Login scene the switch waits for the user to confirm in the
                    // popup.
                    UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("您的设置已修改，需要清除聊天记录以做同步，是否继续？"), () =>
                    {
                        m_tran.gameObject.SetActive(false);
                        Singleton<PlayerManager>.Instance.SwitchLanguage();
                        PlayerPrefData.Language = m_answerList[index].ID;
                        SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Login);
                    });
                }
            });
            
        }

        // The last row's divider line is hidden.
        m_Answer_Grid.GetChild(m_Answer_Grid.childCount - 1).Find("Line").gameObject.SetActive(false);
    }

    /// <summary>
    /// 返回
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Back_ClickLis()
    {
        m_tran.gameObject.SetActive(false);
        //音效
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
}
