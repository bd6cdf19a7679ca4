/*
 * Mirrors Unity log messages into an on-screen text panel and offers dropdowns for choosing a
 * server address and a map, both saved through PlayerPrefData. Awake caches the child transforms,
 * hides the panel and both dropdowns, wires the two buttons and subscribes LogToGUI to
 * Application.logMessageReceived. OnEnable and OnDisable keep that subscription single through
 * bAddEvent. Start fills the address list, and the map list is rebuilt from config whenever the
 * panel opens. LogToGUI appends colored lines to the current Text and grows its height through
 * extend; ClearDebug falls back to a sibling named DebugClone.
 */
using DG.Tweening;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using I2.Loc;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DebugMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake overwrites it.
    /// </summary>
    public static DebugMgr Instance;

    Transform canvas;
    Transform debug;
    /// <summary>
    /// Running height applied to the log Text's sizeDelta; grows with each message and is reset
    /// only by ClearDebug.
    /// </summary>
    float extend;
    float width;
    SceneType curScene;

    /// <summary>
    /// Flipped by F1 and copied into the touch module's forceModuleActive.
    /// </summary>
    bool showed;
    List<DebugInteraction> Interactions;
    Vector2 ScrollSpeed;
    bool isForceInput;

    [HideInInspector]
    Dropdown dropDownIpv4;
    Dropdown dropDownMap;
    /// <summary>
    /// True while LogToGUI is subscribed. Awake runs before the first OnEnable, so OnEnable skips
    /// re-subscribing and no message is logged twice.
    /// </summary>
    bool bAddEvent;

    private void Awake()
    {
        Instance = this;
        canvas = transform.Find("DebugCanvas");
        debug = transform.Find("Debug");
        canvas.gameObject.SetActive(false);
        Rect rect = debug.GetComponent<RectTransform>().rect;
        // Used in LogToGUI as the wrap width when estimating how many lines a message takes.
        width = rect.width;

        curScene = SingletonTemplate<MySceneManager>.Inst().m_currentSceneType;
        dropDownIpv4 = transform.Find("IpAddress_Canvas/Ip_Dropdown").GetComponent<Dropdown>();
        dropDownMap = transform.Find("IpAddressIPv6_Canvas/Ip_Dropdown").GetComponent<Dropdown>();
        dropDownIpv4.gameObject.SetActive(false);
        dropDownMap.gameObject.SetActive(false);
        // The panel's two buttons, named after what they do.
        transform.Find("ShowDebug").GetComponent<Button>().onClick.AddListener(ClickShowDebug);
        transform.Find("ClearDebug").GetComponent<Button>().onClick.AddListener(ClearDebug);

        Application.logMessageReceived += LogToGUI;
        bAddEvent = true;
    }

    private void OnEnable()
    {
        if (!bAddEvent)
        {
            bAddEvent = true;
            Application.logMessageReceived += LogToGUI;
        }
    }

    private void OnDisable()
    {
        Application.logMessageReceived -= LogToGUI;
        bAddEvent = false;
    }

    // Use this for initialization
    void Start()
    {
        {
            // Ip 드롭다운.
            string[] ips = new string[]
            {
                "app-1.game.example/play",
                "test-app-1.game.example/play",
                "10.20.30.231:11000",
            };

            dropDownIpv4.AddOptions(ips.ToList());
            int index = ips.ToList().IndexOf(PlayerPrefData.Ip);
            // The value is assigned before the listener is replaced, so restoring the saved
            // address does not call OnClickIpSelect.
            dropDownIpv4.value = index;
            dropDownIpv4.onValueChanged.RemoveAllListeners();
            dropDownIpv4.onValueChanged.AddListener(OnClickIpSelect);
        }

        {
            // 맵 드랍다운.
            UpdateMapDropdown();
        }
    }

    //맵데이터 로드후 드랍박스 수정.
    void UpdateMapDropdown()
    {
        // The list cannot be built until GameMain exists and its config has loaded, so it stays as
        // it was.
        if (GameMain.Instance == null)
        {
            return;
        }

        if (GameMain.Instance.m_nullOfConfig)
        {
            return;
        }

        string[] arr = ConfigManager.GetMapIds();

        List<string> mapIds = new List<string>();

        foreach (var map in arr)
        {
            mapIds.Add(map);
        }

        // Removing this entry shifts later items, so a dropdown index can differ from its position
        // in GetMapIds.
        mapIds.Remove("NewMap3");

        dropDownMap.ClearOptions();
        dropDownMap.AddOptions(mapIds);

        // MapIndex is a position in this filtered list; setting it before adding the listener
        // avoids writing it back.
        dropDownMap.value = PlayerPrefData.MapIndex;
        dropDownMap.onValueChanged.RemoveAllListeners();
        dropDownMap.onValueChanged.AddListener(OnClickMapSelect);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            showed = !showed;

            GameObject.Find("EventSystem").GetComponent<TouchInputModule>().forceModuleActive = showed;
        }
    }

    void LateUpdate()
    {
    }

    void OnGUI()
    {

    }

    private void LogToGUI(string str, string stackTrace, LogType type)
    {
        // Estimates wrapped lines, e.g. 200 chars × font 20 / width 400 = 10, which adds 400 to
        // extend below. An empty message gives 0 and still adds one 40-unit line.
        float addHeight = str.Length * debug.GetComponent<Text>().fontSize / width;

        // Past 10000 characters, a blank copy is parented next to the full Text and becomes the
        // target; the full one stays visible, and extend keeps growing.
        if (debug.GetComponent<Text>().text.Length > 10000)
        {
            GameObject clone = Instantiate(debug.gameObject);
            clone.transform.SetParent(debug.parent, false);
            clone.GetComponent<Text>().text = string.Empty;
            debug = clone.transform;
        }

        if (addHeight > 0)
        {
            extend += addHeight * 40;
        }
        else
        {
            extend += 40;
        }

        switch (type)
        {
        case LogType.Warning:
            {
                debug.GetComponent<Text>().text += Utility.ColorText(Palette.Yellow_Common, str) + "\n";
            }
            break;
        case LogType.Error:
            {
                debug.GetComponent<Text>().text += Utility.ColorText(Palette.DarkRad_Battle, str) + "\n";
            }
            break;
        case LogType.Assert:
            {
                debug.GetComponent<Text>().text += Utility.ColorText(Palette.DarkRad_Battle, str) + "\n";
            }
            break;
        case LogType.Exception:
            {
                debug.GetComponent<Text>().text += Utility.ColorText(Palette.DarkRad_Battle, str) + "\n";
                debug.GetComponent<Text>().text += Utility.ColorText(Palette.DarkRad_Battle, stackTrace) + "\n";
            }
            break;
        case LogType.Log:
            {
                debug.GetComponent<Text>().text += str + "\n";
            }
            break;
        default:
            break;
        }

        // Drops the last character, which after any appended line is its trailing newline.
        if (debug.GetComponent<Text>().text.Length >= 10000)
        {
            debug.GetComponent<Text>().text = debug.GetComponent<Text>().text.Substring(0, debug.GetComponent<Text>().text.Length - 1);
        }

        debug.GetComponent<RectTransform>().sizeDelta = new Vector2(0, extend);
    }

    public void ClickShowDebug()
    {
        // Panel and dropdowns toggle separately; they start hidden together in Awake, so they stay
        // in step.
        canvas.gameObject.SetActive(!canvas.gameObject.activeSelf);
        dropDownIpv4.gameObject.SetActive(!dropDownIpv4.gameObject.activeSelf);
        dropDownMap.gameObject.SetActive(!dropDownMap.gameObject.activeSelf);

        if (!canvas.gameObject.activeSelf)
        {
            return;
        }

        UpdateMapDropdown();
    }

    public void ClearDebug()
    {
        // Relies on a sibling named DebugClone. Every other sibling with a Text, including
        // rollover copies, is destroyed.
        Transform clone = debug.parent.Find("DebugClone");

        debug = clone;

        foreach (Transform t in debug.parent)
        {
            if (t != clone && t.GetComponent<Text>() != null)
            {
                Destroy(t.gameObject);
            }
        }

        debug.GetComponent<Text>().text = string.Empty;

        extend = 0;
        debug.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);

        curScene = SingletonTemplate<MySceneManager>.Inst().m_currentSceneType;
    }

    void OnClickIpSelect(int bindex)
    {
        PlayerPrefData.Ip = dropDownIpv4.options[bindex].text;
    }

    void OnClickMapSelect(int bindex)
    {
        PlayerPrefData.MapIndex = bindex;
        // Reads value rather than bindex; inside this callback both hold the newly selected index.
        PlayerPrefData.MapID = dropDownMap.options[dropDownMap.value].text;
    }
}
