/*
 * Drives a loading screen. On enable it resets the progress bar and percentage text, shows a
 * random tip and subscribes to UIManager's loadingProgress event. If the previous scene was Main
 * or Login, it shows the bar and the map's display name. Otherwise it hides the bar and shows the
 * map's planet background. Each progress report tweens the slider and percentage over the given
 * duration, and at progress 1 a coroutine hides the panel and destroys the old planet object.
 */
using DG.Tweening;
using Protocols;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class LoadingPanelForPve : MonoBehaviour
{
    Slider m_slider;
    Transform m_btnClose;
    Text m_textTips;
    Text m_textShowName;
    float currentValue;
    float elapsedTime;
    Image m_bg;

    public void Awake()
    {
        m_slider = transform.Find("loadingProgressBar").GetComponent<Slider>();
        m_btnClose = transform.Find("btnClose");
        m_textTips = transform.Find("textTips").GetComponent<Text>();
        m_textShowName = transform.Find("textShowName").GetComponent<Text>();
        m_btnClose.GetComponent<Button>().onClick.AddListener(OnCloseClick);
        m_bg = transform.Find("bg_panel/jsyj_beijing").GetComponent<Image>();
    }

    public void OnEnable()
    {
        // Shows a fresh random tip each time the panel opens; the close button does the same.
        OnCloseClick();
        m_slider.value = 0;
        currentValue = 0f;
        m_textTips.text = "";
        m_textShowName.text = string.Empty;

        // Added here and removed in OnDisable, so only an active panel receives progress
        // callbacks.
        UIManager.Instance.loadingProgress.AddListener(OnLoadingChanged);

        if (MySceneManager.Inst().m_lastType == SceneType.Main || MySceneManager.Inst().m_lastType == SceneType.Login)
        {
            m_slider.gameObject.SetActive(true);
            m_textTips.gameObject.SetActive(true);
            m_textShowName.text = ConfigManager.GetMapConfig(MySceneManager.Instance.mapID).ShowName;
            return;
        }

        m_textTips.gameObject.SetActive(false);
        m_slider.gameObject.SetActive(false);

        if (string.IsNullOrEmpty(MySceneManager.Instance.mapID))
        {
            return;
        }
        MapConfig mc = null;
        mc = ConfigManager.GetMapConfig(MySceneManager.Instance.mapID);
        if (mc != null)
        {
            // The background image is swapped only when a map config is found, but the background
            // is shown either way.
            m_bg.overrideSprite = AssetManager.Load<Sprite>(mc.PlanetBackground);
        }
        m_bg.gameObject.SetActive(true);
    }

    public void OnDisable()
    {
        UIManager.Instance.loadingProgress.RemoveListener(OnLoadingChanged);
        m_bg.gameObject.SetActive(false);
    }

    //进入战斗或者退出登录 取消老星球
    IEnumerator FadOffPlanet(float waitTime)
    {
        // The extra 0.1s lets a slider tween of the same duration finish before the panel is
        // hidden.
        yield return new WaitForSeconds(waitTime + 0.1f);

        gameObject.SetActive(false);

        if (SingletonTemplate<MySceneManager>.Instance.m_planetGameobject)
        {
            UnityEngine.Object.Destroy(SingletonTemplate<MySceneManager>.Instance.m_planetGameobject);
        }
    }

    void OnCloseClick()
    {
        string[] tipsIds = ConfigManager.GetTipsIds();
        // The integer overload excludes the upper bound, so the index falls in 0..Length-1.
        int index = UnityEngine.Random.Range(0, tipsIds.Length);
        var tipsConfig = ConfigManager.GetTipsConfig(tipsIds[index]);

        string tips = tipsConfig.Desc;

        m_btnClose.transform.Find("textTips").GetComponent<Text>().text = tips;
    }

    public void Update()
    {
        elapsedTime += Time.deltaTime;
        // Elapsed time is reset to zero, not reduced by five, so the tip changes about every five
        // seconds.
        if ((elapsedTime-5f)>=0)
        {
            OnCloseClick();
            elapsedTime=0;
        }
    }

    void OnLoadingChanged(float progress, float during)
    {
        Debug.Log(progress + " progress");

        m_slider.DOValue(progress, during);

        // A separate tween of currentValue drives the text; for example, 0.456 is shown as "45%".
        DOTween.To(() => currentValue, x => currentValue = x, progress, during).OnUpdate(() =>
        {
            m_textTips.text = (int)(currentValue * 100) + "%";
        });

        // This is an exact float comparison, so the last report must pass exactly 1.
        if (progress == 1)
        {
            // On a return from Battle to Main, the panel closes after only 0.1s instead of waiting
            // for the tween.
            if (MySceneManager.Instance.m_lastType == SceneType.Battle && MySceneManager.Instance.m_currentSceneType == SceneType.Main)
            {
                StartCoroutine(FadOffPlanet(0f));
            }
            else
            {
                StartCoroutine(FadOffPlanet(during));
            }
        }
    }
}
