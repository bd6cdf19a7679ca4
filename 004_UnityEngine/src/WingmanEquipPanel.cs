/*
 * Lets the player equip one wingman, or none, on a given vehicle slot through a row of toggles.
 * Awake binds each enabled wingman config to a child toggle and keys all toggles by wingman id,
 * with the empty string standing for "no wingman". OnEnable shows which wingmen the player owns.
 * GetData loads the vehicle's current wingman and marks its toggle on, with listeners detached
 * while it does so. Turning a toggle on afterwards records the id and sends a set-wingman request
 * for the stored vehicle id and index.
 */
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using System;
using UnityEngineExt;
public class WingmanEquipPanel : MonoBehaviour
{
    List<Toggle> m_Toggles = new List<Toggle>();                                    // 僚机选项
    List<WingmanConfig> m_WingmanList = new List<WingmanConfig>();                  // 僚机配置
    Dictionary<string, Toggle> WingmanDict = new Dictionary<string, Toggle>();      // 选项

    Toggle noWingManToggle;                    // 不要僚机按钮
    string m_PlaneId;
    int m_Index;
    string wingManId = string.Empty;    // 装备的僚机id

    void Awake()
    {
        m_Toggles.Clear();
        m_WingmanList.Clear();
        WingmanDict.Clear();
        noWingManToggle = transform.Find("ê¨ëÉù¢ïÉûÛûëÆëłû½·þ¸¹úÀñ·ÿ·ê¯").GetComponent<Toggle>();
        // The empty-string key lets GetData and the listeners treat "no wingman" like any other
        // id, since an unset wingManId is also empty.
        WingmanDict.Add(string.Empty, noWingManToggle);
        for (int i = 0; i < 6; i++)
        {
            m_Toggles.Add(transform.Find("¿¾¿ºñ¹ÿÿÁ·" + i).GetComponent<Toggle>());
        }

        string[] ids = ConfigManager.GetWingmanIds();
        int j = 0;
        // Enabled configs take toggles 0, 1, 2… in the order the ids are returned, so
        // m_WingmanList[k] and m_Toggles[k] always refer to the same wingman, which
        // AddWingListener relies on.
        for (int i = 0; i < ids.Length; i++)
        {
            WingmanConfig config = ConfigManager.GetWingmanConfig(ids[i]);
            // Configs whose Enable is not 1 get no toggle and no dictionary entry.
            if (config.Enable != 1)
                continue;
            m_WingmanList.Add(config);
            WingmanDict.Add(config.ID, m_Toggles[j++]);
        }

        // Toggles left without a config are hidden, e.g. four enabled configs hide toggles 4 and
        // 5.
        int index = j;
        while( index < m_Toggles.Count )
        {
            m_Toggles[index].gameObject.SetActive(false);
            index++;
        }
    }

    void OnEnable()
    {
        // Runs on every enable, so ownership gained while the panel was hidden is shown next time.
        Refresh();
    }

    // 数据监听
    // 1. 各僚机本地切换及服务器通知
    // 2. 僚机切换按钮的切换
    void AddWingListener()
    {
        noWingManToggle.onValueChanged.RemoveAllListeners();
        noWingManToggle.onValueChanged.AddListener((isOn) => {
            if (isOn)
            {
                // The selected toggle is made non-interactable so it cannot be clicked again; it
                // becomes clickable once it turns off.
                noWingManToggle.interactable = false;
                wingManId = string.Empty;
                SelectWingMan(m_PlaneId, m_Index, wingManId);
            }
            else
            {
                noWingManToggle.interactable = true;
            }
        });

        for (int i = 0; i < m_WingmanList.Count; i++)
        {
            // Copied so each lambda captures its own index rather than the shared loop variable.
            int index = i;
            m_Toggles[index].onValueChanged.RemoveAllListeners();
            m_Toggles[index].onValueChanged.AddListener((isOn) => {
                Text wingBtnText = m_Toggles[index].transform.Find("«¤©³ª¥ýøú©²ªąùĄĀ").GetComponent<Text>();
                if (isOn)
                {
                    m_Toggles[index].interactable = false;
                    wingManId = m_WingmanList[index].ID;     // 选中记录
                    WingmanConfig wingConfig = ConfigManager.GetWingmanConfig(wingManId);
                    // The chosen wingman's name is shown on its toggle, and the label is cleared
                    // again when the toggle turns off.
                    wingBtnText.text = wingConfig.ShowName;
                    SelectWingMan(m_PlaneId, m_Index, wingManId);
                }
                else
                {
                    wingBtnText.text = string.Empty;
                    m_Toggles[index].interactable = true;
                }
            });
        }
    }
    void RemoveWingListener()
    {
        noWingManToggle.onValueChanged.RemoveAllListeners();
        for (int i = 0; i < m_WingmanList.Count; i++)
        {
            m_Toggles[i].onValueChanged.RemoveAllListeners();
        }
    }


    public void GetData(string aircraftId, int index)
    {
        Debug.Log("îñûöé¡ÓÈÿ¢ìáêÛÀ¿´Ú" + aircraftId);
        // Listeners are removed first so that setting isOn below only updates the display and does
        // not send a request for the wingman already equipped.
        RemoveWingListener();
        m_PlaneId = aircraftId;
        m_Index = index;

        // 还原之前装备的按钮
        if (WingmanDict.ContainsKey(wingManId))
        {
            WingmanDict[wingManId].interactable = true;
            if (!string.IsNullOrEmpty(wingManId))
            {
                Text oldBtnText = WingmanDict[wingManId].transform.Find("«¤©³ª¥ýøú©²ªąùĄĀ").GetComponent<Text>();
                oldBtnText.text = string.Empty;
            }
        }

        // 获取僚机装备信息
        VehicleData vehicleData = Singleton<PlayerManager>.Instance.GetVehicleData(aircraftId);
        // A vehicle with no data falls back to the empty id, which selects the no-wingman toggle.
        if(vehicleData != null)
            wingManId = vehicleData.wingmanID;
        else
            wingManId = string.Empty;

        // An id with no entry, such as a disabled config, leaves every toggle as it was.
        if (WingmanDict.ContainsKey(wingManId))
        {
            WingmanDict[wingManId].isOn = true;
            WingmanDict[wingManId].interactable = false;
            if (!string.IsNullOrEmpty(wingManId))
            {
                // 切换按钮刷新
                WingmanConfig wingConfig = ConfigManager.GetWingmanConfig(wingManId);
                Text wingBtnText = WingmanDict[wingManId].transform.Find("«¤©³ª¥ýøú©²ªąùĄĀ").GetComponent<Text>();
                wingBtnText.text = wingConfig.ShowName;
            }
        }
        AddWingListener();
    }
    /// <summary>
    /// 1. 显示拥有列表、拥有僚机状态
    /// 2. 设置当前装备图片
    /// </summary>
    void Refresh()
    {
        // 拥有列表
        var list = Singleton<PlayerManager>.Instance.WingmanDataList;
        List<string> wingList = new List<string>();
        for (int i = 0;i < list.Count;i++)
        {
            wingList.Add(list[i].id);
        }

        // 僚机按钮
        foreach (var wing in WingmanDict)
        {
            // The no-wingman entry is skipped, so its interactability is left alone.
            if (!string.IsNullOrEmpty(wing.Key))
            {
                WingmanConfig wingConfig = ConfigManager.GetWingmanConfig(wing.Key);
                Image wingBtnSign = wing.Value.transform.Find("¸§·ÿÛÞýíÿê¿·Û»ýþîó").GetComponent<Image>();

                // Owned wingmen show their normal sign and can be chosen; unowned ones show the
                // dark sign and are locked.
                if (wingList.Contains(wing.Key))
                {
                    // 可交互、显示为图标状态
                    wingBtnSign.overrideSprite = AtlasManager.LoadSprite(wingConfig.Sign);
                    wing.Value.interactable = true;
                }
                else
                {
                    // 不可交互, 显示为未获取黑化状态
                    wingBtnSign.overrideSprite = AtlasManager.LoadSprite(wingConfig.DarkSign);
                    wing.Value.interactable = false;
                }
            }
        }
    }

    // 选择僚机
    void SelectWingMan(string aircraftId, int index, string wingId)
    {
        ReqSetWingman req = new ReqSetWingman()
        {
            vehicle_id = aircraftId,
            vehicle_index = index,
            wingman_id = wingId,
        };

        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSetWingman, AckSetWingman>(req, (ack) => 
        {
            Debug.Log("îûúÙôÖþøñéÝïñéÎøÙÚÔýúúãðÖÙöøØàÝÎöÐÝÙÚÜì" + ack.error_code);
            // Only success shows a popup; InvalidArgument is just logged and other codes produce
            // nothing.
            if (ack.error_code == ItemError.Success)
            {
                UIManager.ShowPopup(PopupType.HintPopup, "ÜÈÊÓßâÓÍâÑÙÙáÍÓêÌÐÜÒÈĩæÑÈÙÛÉßÊÇÌÞêÑÈáĩæÈÌÌáÊÀÕÙÀÌÎ±ÚÑÊÛÕßÊĩØÚÊÊÑÉÌÈÄ", null, null, false);
            }
            else if (ack.error_code == ItemError.InvalidArgument)
            {
                Debug.Log("êíÐÜÏÛñäÝÞæÏÝÐçáÞàÝïÛÓàÞÎÛÞ");
            }
        }, 5f);

    }
}
