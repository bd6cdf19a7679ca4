/*
 * Runs a settings screen with three sub-panels (system, control and an advanced panel) that loads
 * player preferences into sliders, toggles and paired on/off buttons, and writes each user change
 * back to PlayerPrefData. Awake looks up every widget by child name once, wires the slider and two
 * button handlers, and resizes controls for the current language. Start then decides, by scene
 * type, whether the language button opens a language panel or is disabled. OnEnable runs each time
 * the object is shown: it repaints widgets from stored preferences and re-registers toggle and
 * button listeners after clearing the old ones. Control-mode changes feed back into the speed-up
 * and avoid-mode widgets through the two Refresh methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class SystemSettingPrefab : MonoBehaviour
{
    private Transform systemPanel;
    private Transform bottomPanel;
    /// <summary>
    /// Set once the Bottom row has been moved for control mode 3, so OpenControlPage moves it at
    /// most once for the life of this component.
    /// </summary>
    private bool bottomShifted;
    private Button systemBtn;
    private Transform seniorPanel;
    /// <summary>
    /// Paired buttons: index 0 is shown while the stored flag is not 1 and index 1 while it is 1.
    /// Clicking either one hides it, shows its partner and writes the flag. invertPitchBtns,
    /// calibration, guidanceBtns and backBtns follow the same pattern.
    /// </summary>
    private Button[] controlBtns = new Button[2];
    private Button[] invertPitchBtns = new Button[2];
    /// <summary>
    /// Toggle index i stands for the stored ResolutionLevel whose int value is i;
    /// systemToggle_Picture maps to QualityLevel in the same way.
    /// </summary>
    private Toggle[] systemToggle_Resolution = new Toggle[3];
    private Toggle[] systemToggle_Picture = new Toggle[3];
    /// <summary>
    /// Labels that are shown under "language_a" and hidden under "language_b" by SetLanguageLayout.
    /// </summary>
    private List<Transform> seniorSearch = new List<Transform>();
    /// <summary>
    /// Sized in Awake from the child count of Bottom, so a ControlMode_Toggle_i child must exist
    /// for every index below that count.
    /// </summary>
    private Toggle[] controlToggle;

    private Slider touchSensitive_Slider;
    private Slider dynamicLens_Slider;
    private Slider backgroundMusic_Slider;
    private Slider soundEffet_Slider;
    private Slider fov_Slider;
    private Button[] calibration = new Button[2];
    private Button[] guidanceBtns = new Button[2];
    private Toggle[] avoidModeToggle = new Toggle[2];
    private Transform timeAcceleration;
    /// <summary>
    /// RefreshSpeedUpMode hides and switches off the last entry, leaving indices 0 and 1
    /// selectable.
    /// </summary>
    private Toggle[] speedUpMode = new Toggle[3];
    private Button setControlBtn;
    private Text touchSensitive_Text;
    private Text dynamicLens_Text;
    private Text backgroundMusic_Text;
    private Text soundEffet_Text;
    private Text fov_Text;
    private Button[] backBtns = new Button[2];
    /// <summary>
    /// Assigned only in the Main and Login scenes; other scene types leave it and languagePanel
    /// unset.
    /// </summary>
    private UIControllerBase baseSystem;
    LanguagePanel languagePanel;

    void Awake()
    {
        // Every lookup uses an exact child name. If a child is renamed or missing, Find returns
        // null and the GetComponent call after it throws.
        systemPanel = transform.Find("SystemPanel");
        for (int i = 0; i < systemToggle_Resolution.Length; i++)
        {
            systemToggle_Resolution[i] = systemPanel.Find("Resolution_Toggle_" + i).GetComponent<Toggle>();
        }
        for (int i = 0; i < systemToggle_Picture.Length; i++)
        {
            systemToggle_Picture[i] = systemPanel.Find("DetailedPicture_Toggle_" + i).GetComponent<Toggle>();
        }
        seniorSearch.Add(systemPanel.Find("Resolution_Text"));
        seniorSearch.Add(systemPanel.Find("DetailedPicture_Text"));
        seniorSearch.Add(systemPanel.Find("TouchSensitive_Text"));
        seniorSearch.Add(systemPanel.Find("DynamicLens_Text"));
        fov_Slider = systemPanel.Find("FOV_Slider").GetComponent<Slider>();
        fov_Text = systemPanel.Find("FOV_Text").GetComponent<Text>();
        backgroundMusic_Slider = systemPanel.Find("BackgroundMusic_Slider").GetComponent<Slider>();
        backgroundMusic_Text = systemPanel.Find("BackgroundMusic_Text").GetComponent<Text>();
        soundEffet_Slider = systemPanel.Find("SoundEffet_Slider").GetComponent<Slider>();
        soundEffet_Text = systemPanel.Find("SoundEffet_Text").GetComponent<Text>();
        guidanceBtns[0] = systemPanel.Find("GuidanceBtn_0").GetComponent<Button>();
        guidanceBtns[1] = systemPanel.Find("GuidanceBtn_1").GetComponent<Button>();
        systemBtn = systemPanel.Find("SystemBtn").GetComponent<Button>();
        // The language button label shows the configured name of the stored language.
        LanguageConfig lc = ConfigManager.GetLanguageConfig(PlayerPrefData.Language);
        systemBtn.transform.Find("LanguageText").GetComponent<Text>().text = lc.Name;
        bottomPanel = transform.Find("BottomPanel");
        calibration[0] = bottomPanel.Find("SensorBtn").GetComponent<Button>();
        calibration[1] = bottomPanel.Find("GravityBtn").GetComponent<Button>();
        // The array length comes from the children of Bottom, but the toggles themselves are
        // looked up directly under BottomPanel by index.
        controlToggle = new Toggle[bottomPanel.Find("Bottom").childCount];
        controlBtns[0] = bottomPanel.Find("ControlBtn_0").GetComponent<Button>();
        controlBtns[1] = bottomPanel.Find("ControlBtn_1").GetComponent<Button>();
        touchSensitive_Slider = bottomPanel.Find("TouchSensitive_Slider").GetComponent<Slider>();
        touchSensitive_Text = bottomPanel.Find("TouchSensitive_Text").GetComponent<Text>();
        invertPitchBtns[0] = bottomPanel.Find("InvertPitchBtn_0").GetComponent<Button>();
        invertPitchBtns[1] = bottomPanel.Find("InvertPitchBtn_1").GetComponent<Button>();
        setControlBtn = bottomPanel.Find("SetControlBtn").GetComponent<Button>();
        for (int i = 0; i < controlToggle.Length; i++)
        {
            controlToggle[i] = bottomPanel.Find("ControlMode_Toggle_" + i).GetComponent<Toggle>();
        }
        seniorPanel = transform.Find("SeniorPanel");
        dynamicLens_Slider = seniorPanel.Find("DynamicLens_Slider").GetComponent<Slider>();
        dynamicLens_Text = seniorPanel.Find("DynamicLens_Text").GetComponent<Text>();
        for (int i = 0; i < speedUpMode.Length; i++)
        {
            speedUpMode[i] = seniorPanel.Find("SpeedUpMode_Toggle_" + i).GetComponent<Toggle>();
        }
        timeAcceleration = seniorPanel.Find("TimeAcceleration_Toggle");
        for (int i = 0; i < avoidModeToggle.Length; i++)
        {
            avoidModeToggle[i] = seniorPanel.Find("Gravity_Toggle_" + i).GetComponent<Toggle>();
        }
        backBtns[0] = seniorPanel.Find("BackBtn_0").GetComponent<Button>();
        backBtns[1] = seniorPanel.Find("BackBtn_1").GetComponent<Button>();
        // Both calls use the fields assigned above, so they must stay after all lookups.
        AddListeners();
        SetLanguageLayout();
    }

    void Start()
    {
        // Battle disables the language button because languagePanel is never found there, and its
        // click handler dereferences it.
        switch (MySceneManager.Instance.m_currentSceneType)
        {
            case SceneType.Main:
            case SceneType.Login:
                // Walks up the parents to a UIControllerBase, then takes the LanguagePanel
                // component beneath its "LanguagePanel" child.
                baseSystem = Utility.FindInParents<UIControllerBase>(gameObject);
                languagePanel = baseSystem.transform.Find("LanguagePanel").GetComponentInChildren<LanguagePanel>();
                UIManager.SetPanelToPop(languagePanel.transform);
                break;
            case SceneType.Battle:
                systemBtn.interactable = false;
                break;
        }
    }

    /// <summary>
    /// Any value of StringManager.Language other than the two codes leaves sizes, fonts and label
    /// visibility as authored. Awake is the only caller, so the layout is applied once per
    /// instance.
    /// </summary>
    private void SetLanguageLayout()
    {
        for (int i = 0; i < systemToggle_Resolution.Length; i++)
        {
            if (StringManager.Language == "language_a")
            {
                SetSize(systemToggle_Resolution[i].GetComponent<RectTransform>(), new Vector2(109, 70));
            }
            else if (StringManager.Language == "language_b")
            {
                SetSize(systemToggle_Resolution[i].GetComponent<RectTransform>(), new Vector2(220, 70));
            }
        }
        for (int i = 0; i < systemToggle_Picture.Length; i++)
        {
            if (StringManager.Language == "language_a")
            {
                SetSize(systemToggle_Picture[i].GetComponent<RectTransform>(), new Vector2(109, 70));
            }
            else if (StringManager.Language == "language_b")
            {
                SetSize(systemToggle_Picture[i].GetComponent<RectTransform>(), new Vector2(220, 70));
            }
        }
        for (int i = 0; i < seniorSearch.Count; i++)
        {
            if (StringManager.Language == "language_a")
            {
                seniorSearch[i].gameObject.SetActive(true);
            }
            else if (StringManager.Language == "language_b")
            {
                seniorSearch[i].gameObject.SetActive(false);
            }
        }
        // The speed-up and avoid-mode toggles get a width of 220 with font size 44 under
        // "language_a", or 250 with font size 32 under "language_b".
        for (int i = 0; i < speedUpMode.Length; i++)
        {
            if (StringManager.Language == "language_a")
            {
                SetSize(speedUpMode[i].GetComponent<RectTransform>(), new Vector2(220, 70));
                speedUpMode[i].transform.Find("Label").GetComponent<Text>().fontSize = 44;
            }
            else if (StringManager.Language == "language_b")
            {
                SetSize(speedUpMode[i].GetComponent<RectTransform>(), new Vector2(250, 70));
                speedUpMode[i].transform.Find("Label").GetComponent<Text>().fontSize = 32;
            }
        }
        for (int i = 0; i < avoidModeToggle.Length; i++)
        {
            if (StringManager.Language == "language_a")
            {
                SetSize(avoidModeToggle[i].GetComponent<RectTransform>(), new Vector2(220, 70));
                avoidModeToggle[i].transform.Find("Label").GetComponent<Text>().fontSize = 44;
            }
            else if (StringManager.Language == "language_b")
            {
                SetSize(avoidModeToggle[i].GetComponent<RectTransform>(), new Vector2(250, 70));
                avoidModeToggle[i].transform.Find("Label").GetComponent<Text>().fontSize = 32;
            }
        }
    }

    /// <summary>
    /// Resizes while keeping the pivot point in place, splitting the size change between the two
    /// edges in proportion to the pivot. Example: width 100, target 220, pivot x 0.5 gives offset
    /// 120, so offsetMin.x moves by -60 and offsetMax.x by +60. With pivot x 0, the whole 120 goes
    /// to the right edge. Using rect.size rather than sizeDelta makes the result correct for
    /// stretched anchors too.
    /// </summary>
    private void SetSize(RectTransform rectTransform, Vector2 targetSize)
    {
        var rect = rectTransform.rect;
        var sizeDelta = rect.size;
        var offset = targetSize - sizeDelta;
        rectTransform.offsetMin = rectTransform.offsetMin - new Vector2(offset.x * rectTransform.pivot.x, offset.y * rectTransform.pivot.y);
        rectTransform.offsetMax = rectTransform.offsetMax + new Vector2(offset.x * (1f - rectTransform.pivot.x), offset.y * (1f - rectTransform.pivot.y));
    }

    /// <summary>
    /// Runs once from Awake. The slider handlers only update their label and stored value, so they
    /// never need re-registering, unlike the toggle and button listeners in OnEnable.
    /// </summary>
    private void AddListeners()
    {
        touchSensitive_Slider.onValueChanged.AddListener(TouchSensitive);
        dynamicLens_Slider.onValueChanged.AddListener(DynamicLens);
        backgroundMusic_Slider.onValueChanged.AddListener(BackgroundMusic);
        soundEffet_Slider.onValueChanged.AddListener(SoundEffet);
        fov_Slider.onValueChanged.AddListener(FOV);
        setControlBtn.onClick.AddListener(() =>
        {
            UIManager.ShowUI(UIInfo.SetControlBtnPanel, false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        // Relies on Start having found languagePanel, which happens only in the Main and Login
        // scenes.
        systemBtn.onClick.AddListener(() =>
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            languagePanel.gameObject.SetActive(true);
            languagePanel.SetLanguagePanel();
        });
    }

    /// <summary>
    /// Each paired pair is repainted from its stored flag before its click handlers are
    /// re-registered further down.
    /// </summary>
    private void OnEnable()
    {
        if (PlayerPrefData.InvertPitch == 1)
        {
            invertPitchBtns[0].gameObject.SetActive(false);
            invertPitchBtns[1].gameObject.SetActive(true);
        }
        else
        {
            invertPitchBtns[0].gameObject.SetActive(true);
            invertPitchBtns[1].gameObject.SetActive(false);
        }
        if (PlayerPrefData.Gravity == 1)
        {
            calibration[0].gameObject.SetActive(false);
            calibration[1].gameObject.SetActive(true);
        }
        else
        {
            calibration[0].gameObject.SetActive(true);
            calibration[1].gameObject.SetActive(false);
        }
        if (PlayerPrefData.ShowGuidance == 1)
        {
            guidanceBtns[0].gameObject.SetActive(false);
            guidanceBtns[1].gameObject.SetActive(true);
        }
        else
        {
            guidanceBtns[0].gameObject.SetActive(true);
            guidanceBtns[1].gameObject.SetActive(false);
        }
        if (PlayerPrefData.AutoDrive == 1)
        {
            backBtns[0].gameObject.SetActive(false);
            backBtns[1].gameObject.SetActive(true);
        }
        else
        {
            backBtns[0].gameObject.SetActive(true);
            backBtns[1].gameObject.SetActive(false);
        }
        // Assigning a slider value fires the listeners from AddListeners when the value changes,
        // which writes the same value back. The label is also set here so it is correct when the
        // value is unchanged and no event fires.
        touchSensitive_Slider.value = PlayerPrefData.TouchSensitive;
        touchSensitive_Text.text = PlayerPrefData.TouchSensitive + "%";
        dynamicLens_Slider.value = PlayerPrefData.DynamicLens;
        dynamicLens_Text.text = PlayerPrefData.DynamicLens + "%";
        backgroundMusic_Slider.value = PlayerPrefData.BackgroundMusicVolume;
        backgroundMusic_Text.text = PlayerPrefData.BackgroundMusicVolume + "%";
        soundEffet_Slider.value = PlayerPrefData.SoundEffetVolume;
        soundEffet_Text.text = PlayerPrefData.SoundEffetVolume + "%";
        fov_Slider.value = PlayerPrefData.FOV;
        // FOV is shown as a plain number, without the percent sign the other sliders use.
        fov_Text.text = PlayerPrefData.FOV.ToString();
        for (int i = 0; i < systemToggle_Picture.Length; i++)
        {
            // The copy gives each closure its own index, because a C# for-loop variable is shared
            // by every iteration.
            var temp = i;
            // Clearing first keeps one runtime listener per toggle however often OnEnable runs.
            // Listeners set in the inspector are not removed by this call.
            systemToggle_Picture[temp].onValueChanged.RemoveAllListeners();
            systemToggle_Picture[temp].onValueChanged.AddListener((isOn) =>
            {
                var systemToggle_PictureText = systemToggle_Picture[temp].transform.Find("Label").GetComponent<Text>();
                // Picture writes the quality only for the toggle being switched on. A toggle being
                // switched off just has its label turned white.
                Picture(isOn, temp);
                if (isOn)
                {
                    systemToggle_PictureText.color = Utility.UIColor(Palette.Yellow_Common);
                }
                else
                {
                    systemToggle_PictureText.color = Color.white;
                }
            });
        }
        for (int i = 0; i < systemToggle_Resolution.Length; i++)
        {
            var temp = i;
            systemToggle_Resolution[temp].onValueChanged.RemoveAllListeners();
            systemToggle_Resolution[temp].onValueChanged.AddListener((isOn) =>
            {
                var systemToggle_ResolutionText = systemToggle_Resolution[temp].transform.Find("Label").GetComponent<Text>();
                Resolution(isOn, temp);
                if (isOn)
                {
                    systemToggle_ResolutionText.color = Utility.UIColor(Palette.Yellow_Common);
                }
                else
                {
                    systemToggle_ResolutionText.color = Color.white;
                }
            });
        }
        for (int i = 0; i < speedUpMode.Length; i++)
        {
            int temp = i;
            // Unlike the other loops, the label is found once here and captured, instead of being
            // looked up on every change.
            var speedUpModeText = speedUpMode[temp].transform.Find("Label").GetComponent<Text>();
            speedUpMode[temp].onValueChanged.RemoveAllListeners();
            speedUpMode[temp].onValueChanged.AddListener((isOn) =>
            {
                SpeedUpMode(isOn, temp);
                if (isOn)
                {
                    // Selected speed-up and avoid-mode labels use this fixed colour, while
                    // resolution, picture and control labels use the common yellow.
                    speedUpModeText.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
                }
                else
                {
                    speedUpModeText.color = Color.white;
                }
            });
        }
        // Switching on the stored entry after its listener exists fires that listener, which
        // colours the label and re-saves the value. If the toggle is already on, no event fires
        // and the label keeps whatever colour it had.
        systemToggle_Resolution[(int)PlayerPrefData.Resolution].isOn = true;
        systemToggle_Picture[(int)PlayerPrefData.Quality].isOn = true;
        // Must run after the speed-up listeners are attached so its isOn changes recolour the
        // labels.
        RefreshSpeedUpMode();
        for (int i = 0; i < avoidModeToggle.Length; i++)
        {
            int temp = i;
            avoidModeToggle[temp].onValueChanged.RemoveAllListeners();
            // The stored avoid mode is written only from the isOn branch; switching a toggle off
            // only whitens its label.
            avoidModeToggle[temp].onValueChanged.AddListener((isOn) =>
            {
                var avoidModeText = avoidModeToggle[temp].transform.Find("Label").GetComponent<Text>();
                if (isOn)
                {
                    avoidModeText.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
                    AvoidMode(isOn, temp);
                }
                else
                {
                    avoidModeText.color = Color.white;
                }
            });
        }
        // Placed after the avoid-mode listeners so selecting the stored mode also colours its
        // label.
        RefreshAvoidModeText();
        invertPitchBtns[0].onClick.RemoveAllListeners();
        invertPitchBtns[0].onClick.AddListener(() =>
        {
            invertPitchBtns[0].gameObject.SetActive(false);
            invertPitchBtns[1].gameObject.SetActive(true);
            PlayerPrefData.InvertPitch = 1;
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        invertPitchBtns[1].onClick.RemoveAllListeners();
        invertPitchBtns[1].onClick.AddListener(() =>
        {
            PlayerPrefData.InvertPitch = 0;
            invertPitchBtns[0].gameObject.SetActive(true);
            invertPitchBtns[1].gameObject.SetActive(false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        // Re-registers control-mode listeners on every enable, since OpenControlPage strips them
        // from the selected toggle.
        AddControlModeListeners();
        calibration[0].onClick.RemoveAllListeners();
        calibration[0].onClick.AddListener(() =>
        {
            PlayerPrefData.Gravity = 1;
            calibration[0].gameObject.SetActive(false);
            calibration[1].gameObject.SetActive(true);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        calibration[1].onClick.RemoveAllListeners();
        calibration[1].onClick.AddListener(() =>
        {
            PlayerPrefData.Gravity = 0;
            calibration[0].gameObject.SetActive(true);
            calibration[1].gameObject.SetActive(false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        guidanceBtns[0].onClick.RemoveAllListeners();
        guidanceBtns[0].onClick.AddListener(() =>
        {
            PlayerPrefData.ShowGuidance = 1;
            guidanceBtns[0].gameObject.SetActive(false);
            guidanceBtns[1].gameObject.SetActive(true);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        guidanceBtns[1].onClick.RemoveAllListeners();
        guidanceBtns[1].onClick.AddListener(() =>
        {
            PlayerPrefData.ShowGuidance = 0;
            guidanceBtns[0].gameObject.SetActive(true);
            guidanceBtns[1].gameObject.SetActive(false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        backBtns[0].onClick.RemoveAllListeners();
        backBtns[0].onClick.AddListener(() =>
        {
            PlayerPrefData.AutoDrive = 1;
            backBtns[0].gameObject.SetActive(false);
            backBtns[1].gameObject.SetActive(true);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
        backBtns[1].onClick.RemoveAllListeners();
        backBtns[1].onClick.AddListener(() =>
        {
            PlayerPrefData.AutoDrive = 0;
            backBtns[0].gameObject.SetActive(true);
            backBtns[1].gameObject.SetActive(false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
    }

    /// <summary>
    /// The stored value is truncated to int, so 37.8 is saved as 37 while the label shows 37.8%.
    /// BackgroundMusic, SoundEffet, DynamicLens and FOV follow the same pattern.
    /// </summary>
    private void TouchSensitive(float value)
    {
        touchSensitive_Text.text = value + "%";
        PlayerPrefData.TouchSensitive = (int)value;
    }

    private void DynamicLens(float value)
    {
        dynamicLens_Text.text = value + "%";
        PlayerPrefData.DynamicLens = (int)value;
    }

    private void BackgroundMusic(float value)
    {
        backgroundMusic_Text.text = value + "%";
        PlayerPrefData.BackgroundMusicVolume = (int)value;
    }

    private void SoundEffet(float value)
    {
        soundEffet_Text.text = value + "%";
        PlayerPrefData.SoundEffetVolume = (int)value;
    }

    private void FOV(float value)
    {
        fov_Text.text = value.ToString();
        PlayerPrefData.FOV = (int)value;
    }

    /// <summary>
    /// The toggle index is cast directly to the enum, so toggle order 0..2 must match the enum's
    /// underlying values; Picture relies on the same mapping for QualityLevel.
    /// </summary>
    private void Resolution(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.Resolution = (ResolutionLevel)type;
        }
    }

    private void Picture(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.Quality = (QualityLevel)type;
        }
    }

    /// <summary>
    /// Called both from toggle listeners and directly by RefreshSpeedUpMode, which passes true so
    /// the clamped value is always written back.
    /// </summary>
    private void SpeedUpMode(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.SpeedUpMode = type;
        }
    }

    private void AvoidMode(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.AvoidMode = type;
        }
    }

    private void Gravity(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.InvertPitch = type;
        }
    }

    /// <summary>
    /// Called for both the toggle switched off and the one switched on. Only the latter stores its
    /// index, but both recolour their labels. The two refreshes follow because the avoid-mode
    /// labels depend on ControlMode, and speed-up selection is re-applied after a mode change.
    /// </summary>
    private void ControlMode(bool isOn, int type)
    {
        if (isOn)
        {
            PlayerPrefData.ControlMode = type;
        }
        var controlModeText = controlToggle[type].transform.Find("Label").GetComponent<Text>();
        if (isOn)
        {
            controlModeText.color = Utility.UIColor(Palette.Yellow_Common);
        }
        else
        {
            controlModeText.color = Color.white;
        }
        RefreshSpeedUpMode();
        RefreshAvoidModeText();
    }

    /// <summary>
    /// Shared by OnEnable and OpenControlPage. Each toggle is cleared before a listener is added,
    /// so calling it repeatedly leaves exactly one runtime handler per toggle.
    /// </summary>
    private void AddControlModeListeners()
    {
        for (int i = 0; i < controlToggle.Length; i++)
        {
            var temp = i;
            controlToggle[temp].onValueChanged.RemoveAllListeners();
            controlToggle[temp].onValueChanged.AddListener((isOn) =>
            {
                ControlMode(isOn, temp);
            });
        }
    }

    /// <summary>
    /// Clamps the stored mode to 0 or 1, hides the last toggle and the time-acceleration control,
    /// and selects the stored entry. Example: stored 2 clamps to 1, toggle 1 is switched on, and 1
    /// is written back. The direct SpeedUpMode call saves the clamped value even when toggle 1 was
    /// already on and no event fires.
    /// </summary>
    private void RefreshSpeedUpMode()
    {
        int value = PlayerPrefData.SpeedUpMode;
        value = Mathf.Clamp(value, 0, 1);
        speedUpMode[speedUpMode.Length - 1].gameObject.SetActive(false);
        timeAcceleration.gameObject.SetActive(false);

        // The last toggle is switched off before the chosen one is switched on, so the stored
        // entry ends up selected.
        speedUpMode[speedUpMode.Length - 1].isOn = false;
        speedUpMode[value].isOn = true;
        SpeedUpMode(true, value);
    }

    /// <summary>
    /// ControlMode above 1 selects the "Mobility2"/"Limit2" string keys, otherwise
    /// "Mobility"/"Limit". Toggle 1 always gets the mobility text and toggle 0 the limit text.
    /// </summary>
    private void RefreshAvoidModeText()
    {
        var controlModeText0 = avoidModeToggle[0].transform.Find("Label").GetComponent<Text>();
        var controlModeText1 = avoidModeToggle[1].transform.Find("Label").GetComponent<Text>();
        if (PlayerPrefData.ControlMode > 1)
        {
            controlModeText1.text = StringManager.GetString("Mobility2");
            controlModeText0.text = StringManager.GetString("Limit2");
        }
        else
        {
            controlModeText1.text = StringManager.GetString("Mobility");
            controlModeText0.text = StringManager.GetString("Limit");
        }
        // AvoidMode is not clamped, so the stored value must be 0 or 1 or this indexing throws.
        // The direct AvoidMode call re-saves it even when the toggle was already on.
        avoidModeToggle[PlayerPrefData.AvoidMode].isOn = true;
        AvoidMode(true, PlayerPrefData.AvoidMode);
    }

    public void OpenSystemPage(bool isOn)
    {
        systemPanel.gameObject.SetActive(isOn);
    }

    /// <summary>
    /// Showing the page removes the stored mode's listeners before switching its toggle on, so the
    /// change does not run ControlMode and its refreshes. The label is then coloured by hand and
    /// listeners are restored for all toggles. The stored ControlMode must be a valid toggle index.
    /// </summary>
    public void OpenControlPage(bool isOn)
    {
        bottomPanel.gameObject.SetActive(isOn);
        if (isOn)
        {
            controlToggle[PlayerPrefData.ControlMode].onValueChanged.RemoveAllListeners();
            controlToggle[PlayerPrefData.ControlMode].isOn = true;
            var controlText = controlToggle[PlayerPrefData.ControlMode].transform.Find("Label").GetComponent<Text>();
            controlText.color = Utility.UIColor(Palette.Yellow_Common);
            // For mode 3 the "Bottom" row shifts 442 units left. The shift is relative to the
            // current position and is applied only once.
            if (PlayerPrefData.ControlMode == 3 && !bottomShifted)
            {
                bottomShifted = true;
                var changequalified = bottomPanel.Find("Bottom");
                changequalified.localPosition = new Vector3(changequalified.localPosition.x - 442f, changequalified.localPosition.y, changequalified.localPosition.z);
            }
            AddControlModeListeners();
        }
    }

    public void OpenSeniorPage(bool isOn)
    {
        // Only shows or hides the advanced panel; its widgets are refreshed by OnEnable, not here.
        seniorPanel.gameObject.SetActive(isOn);
    }
}
