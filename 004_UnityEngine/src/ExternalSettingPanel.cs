/*
 * Builds a tabbed settings panel. Create loads the shared settings prefab into the panel's content
 * area and wires the tab toggles. Each toggle's listener animates its tab open or closed and tells
 * the prefab which page to show. Show and Hide slide the title image in and out. Show also
 * reselects the last tab chosen, kept in m_togCurrent, or the first tab if none has been chosen.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;


public class ExternalSettingPanel : UIControllerBase
{
    private Transform m_transTabs;
    private Transform m_trans;
    private Transform m_transContent;
    private Transform m_transSetting;
    private SystemSettingPrefab m_preSystemSetting;
    private Transform m_transTip;
    
    private Toggle m_togCurrent;
    /// <summary>
    /// World y of the title image, saved before Create moves it to -32 so that Show can bring it
    /// back.
    /// </summary>
    private float m_originalPosY;
    
    public override void Create()
    {
        AspectRatioFitter fitter = transform.Find("panel").GetComponent<AspectRatioFitter>();
        fitter.enabled = true;
        base.Create();

        m_transTabs = transform.Find("panel/catalog");
        m_trans = transform.Find("panel/BG");
        m_transContent = m_trans.Find("light_mask/togs");
        
        // The prefab is parented with worldPositionStays false, so it keeps its own local layout
        // inside the content container.
        m_transSetting = Instantiate(AssetManager.Load("Prefab/SystemPanel/SystemSettingPref.prefab") as GameObject).transform;
        m_preSystemSetting = m_transSetting.GetComponent<SystemSettingPrefab>();
        m_transSetting.SetParent(m_transContent, false);
        
        UIManager.ReplaceString(m_transSetting.gameObject);

        m_transTip = transform.Find("panel/panel_title/Image");
        InjectTabEvents();
        m_originalPosY = m_transTip.transform.position.y;
        Utility.PanelTitleAnimation(m_transTip, -32f, false);
    }

    private void InjectTabEvents()
    {
        // Tweens are added in tab order, so a tab's index also indexes its tween. The listeners
        // read the list only when a toggle changes, which is after the loop has added every tween.
        List<Tweener> m_tweener = new List<Tweener>();
        
        for (int i = 0; i < m_transTabs.childCount; i++)
        {
            // The children are read as catalogbtnsN toggles paired with togsN layout elements, so
            // only the first half are wired. For example, with six children only indices 0 to 2
            // get handlers.
            if (i >= m_transTabs.childCount / 2)
                break;
            
            int index = i;
            var tog = m_transTabs.Find("catalogbtns" + index).GetComponent<Toggle>();
            tog.onValueChanged.AddListener((bool isOn) =>
            {
                Text text = m_transTabs.Find("catalogbtns" + index + "/Image").GetComponent<Text>();
                if (isOn)
                {
                    m_tweener[index].PlayForward();
                    Utility.SetFontSizeAnimAndColor(text, 55, new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    // A selected tab is made non-interactable, so clicking it again cannot turn it
                    // off.
                    tog.interactable = false;
                    m_togCurrent = tog;
                }
                else
                {
                    m_tweener[index].PlayBackwards();
                    Utility.SetFontSizeAnimAndColor(text, 42, new Color(1.0f, 1.0f, 1.0f, 0.3f));
                    tog.interactable = true;
                }

                switch (index)
                {
                    case 0:
                        m_preSystemSetting.OpenSystemPage(isOn);
                        break;
                    case 1:
                        m_preSystemSetting.OpenControlPage(isOn);
                        break;
                    case 2:
                        m_preSystemSetting.OpenSeniorPage(isOn);
                        break;
                }
            });

            // From() tweens the preferred size up from zero to its current value over 0.2 seconds.
            // With auto-kill off, the tween survives completion and can be replayed forward and
            // backward on every switch.
            m_tweener.Add(m_transTabs.Find("togs" + index).GetComponent<LayoutElement>().DOPreferredSize(new Vector2(0, 0), 0.2f).From());
            m_tweener[index].SetAutoKill(false);

            // Tab 0's tween is left running so its section opens at once; the others wait paused
            // until their toggle turns on.
            if (index != 0)
                m_tweener[index].Pause();
        }
    }
    
    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(m_transTip, m_originalPosY, true);

        // On the first Show no tab has been chosen yet, so tab 0 is selected; later shows reselect
        // the remembered tab.
        if (m_togCurrent == null)
        {
            m_transTabs.Find("catalogbtns0").GetComponent<Toggle>().isOn = true;
        }
        else
        {
            m_togCurrent.isOn = true;
        }
    }

    public override void Hide()
    {
        base.Hide();
        Utility.PanelTitleAnimation(m_transTip, -32f, false);
    }
}
