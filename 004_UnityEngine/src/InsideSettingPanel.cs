/*
 * Runs an in-game settings panel with three page toggles over a copy of the shared settings
 * prefab. Each toggle callback recolours its label and opens or closes one page of the prefab.
 * When turned on, a callback also plays a sound and stores its toggle in GlobalData.setPanelLabel.
 * Show uses that stored toggle to restore the last page. The back button closes the panel and, in
 * a battle scene, shows the pause screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class InsideSettingPanel : UIControllerBase
{
    private Toggle m_togAdvanced;
    private Toggle m_togControl;
    private Toggle m_togGame;

    private Button m_btnBack;

    private GameObject m_prgSetting;
    private Transform m_transSetting;
    private SystemSettingPrefab m_preSystemSetting;
    private Transform m_transLabels;
    
    public override void Create()
    {
        base.Create();
        m_transLabels = transform.Find("system_catalog");
        m_btnBack = transform.Find("close_btn").GetComponent<Button>();
        m_togAdvanced = transform.Find("system_setting_list/advanced_toggle").GetComponent<Toggle>();
        // The control toggle is taken from the system_catalog group, while the other two come from
        // system_setting_list.
        m_togControl = transform.Find("system_catalog/catalogbtns2").GetComponent<Toggle>();
        m_togGame = transform.Find("system_setting_list/game_toggle").GetComponent<Toggle>();
        m_prgSetting = AssetManager.Load("Prefab/SystemPanel/SystemSettingPref.prefab") as GameObject;
        
        m_transSetting = Object.Instantiate(m_prgSetting).transform;
        UIManager.ReplaceString(m_transSetting.gameObject);
        m_preSystemSetting = m_transSetting.GetComponent<SystemSettingPrefab>();
        m_transSetting.SetParent(transform.Find("panel"), false);
        // The instantiated prefab is lifted 22 units in local y above the position it was given
        // when parented.
        m_transSetting.localPosition = new Vector3(m_transSetting.localPosition.x, m_transSetting.localPosition.y + 22, m_transSetting.localPosition.z);   

        m_togAdvanced.onValueChanged.AddListener(OnAdvancedCallback);
        m_togControl.onValueChanged.AddListener(OnControlCallback);
        m_togGame.onValueChanged.AddListener(OnGameCallback);

        m_btnBack.onClick.AddListener(CloseInside);
    }

    public override void Show()
    {
        base.Show();

        if(GlobalData.setPanelLabel == null)
        {
            // Setting false and then true makes the toggle raise onValueChanged even if it was
            // already on, because a Toggle reports only real changes. As a result, the page is
            // closed and reopened and the remembered label is set again.
            m_togAdvanced.isOn = false;
            m_togAdvanced.isOn = true;
        }
        else
        {
            // GlobalData.setPanelLabel is static, so the last chosen page survives closing and
            // reopening this panel.
            GlobalData.setPanelLabel.isOn = false;
            GlobalData.setPanelLabel.isOn = true;
        }

        // The catalog labels are shown only while the current scene is a battle.
        m_transLabels.gameObject.SetActive(SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle);
    }

    public override void Hide()
    {
        base.Hide();
        // The control toggle is made clickable again whenever the panel hides.
        m_togControl.interactable = true;
    }

    private void OnAdvancedCallback(bool a)
    {
        // Turning on plays the sound, remembers this toggle and whitens its label. Turning off
        // greys the label to 157/255, about 0.62 in each channel.
        if (a)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            GlobalData.setPanelLabel = m_togAdvanced;
            m_togAdvanced.transform.Find("Image").GetComponent<Text>().color = Color.white;
        }
        else
            m_togAdvanced.transform.Find("Image").GetComponent<Text>().color = new Color(157.0f / 255.0f, 157.0f / 255.0f, 157.0f / 255.0f);
            
        
        // The page call runs for both states, so the prefab is also told when this toggle turns
        // off.
        m_preSystemSetting.OpenSystemPage(a);
    }

    private void OnControlCallback(bool a)
    {
        if (a)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            // Each callback overwrites the shared label, so the most recently selected toggle
            // wins.
            GlobalData.setPanelLabel = m_togControl;
            m_togControl.transform.Find("Image").GetComponent<Text>().color = Color.white;
        }
        else
            m_togControl.transform.Find("Image").GetComponent<Text>().color = new Color(157.0f / 255.0f, 157.0f / 255.0f, 157.0f / 255.0f);
        
        m_preSystemSetting.OpenControlPage(a);
    }

    private void OnGameCallback(bool a)
    {
        if (a)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            GlobalData.setPanelLabel = m_togGame;
            m_togGame.transform.Find("Image").GetComponent<Text>().color = Color.white;
        }
        else
            m_togGame.transform.Find("Image").GetComponent<Text>().color = new Color(157.0f / 255.0f, 157.0f / 255.0f, 157.0f / 255.0f);
        
        // The game toggle drives the prefab's senior page.
        m_preSystemSetting.OpenSeniorPage(a);
    }
    
    private void CloseInside()
    {
        // The panel is closed first; then, only in a battle scene, the pause UI is shown.
        UIManager.CloseUI(panelInfo, null);
        
        if(SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle)
        {
            UIManager.ShowUI(UIInfo.GamePause, false);
        }
    }
}
