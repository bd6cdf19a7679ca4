/*
 * Drives a loading screen. A slider is tweened toward progress values pushed through
 * UIManager.Instance.loadingProgress, and a label shows the percentage on each tween step. A
 * random tip is shown on enable, on each button click and every five seconds. Disabling the panel
 * unsubscribes from progress and resets the slider and label.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour
{
    Slider mSlider;
    Transform mTran;

    Text TipTxt;

    float timer = 0f;

    public void Awake()
    {
        mSlider = transform.Find("Loading").GetComponent<Slider>();
        mTran = transform.Find("RetryBtn");
        TipTxt = transform.Find("TipTxt").GetComponent<Text>();
        mTran.GetComponent<Button>().onClick.AddListener(GetTips);
    }

    public void OnEnable()
    {

        GetTips();
        UIManager.Instance.loadingProgress.AddListener(ChangeSlider);
    }

    public void OnDisable()
    {
        UIManager.Instance.loadingProgress.RemoveListener(ChangeSlider);
        mSlider.value = 0;
        TipTxt.text = "";
    }

    public void Update()
    {
        timer += Time.deltaTime;
        // Fires once 5 s of frame time has built up, then restarts the count.
        if (timer - 5 >= 0)
        {
            GetTips();
            timer = 0;
        }
    }

    private void ChangeSlider(float a,float time)
    {
        Debug.Log(a+"进度");
        mSlider.DOValue(a, time).OnUpdate(ShowPerCent);

        // The comparison is exact, so only a progress of exactly 1f starts the close.
        if (a == 1f)
        {
            StartCoroutine(DelayClosePanel(time));
        }
    }

    IEnumerator DelayClosePanel(float waitTime)
    {
        // The extra 0.1 s lets the slider tween of length waitTime finish before hiding, and
        // hiding runs OnDisable.
        yield return new WaitForSeconds(waitTime + 0.1f);
        gameObject.SetActive(false);
    }

    private void GetTips()
    {
        string[] ids = ConfigManager.GetTipsIds();

        int _randomIndex = UnityEngine.Random.Range(0, ids.Length);
        string  _txt = ConfigManager.GetTipsConfig(ids[_randomIndex]).Desc;
        // The tip goes into the Text child of RetryBtn; TipTxt holds the percentage instead.
        mTran.transform.Find("Text").GetComponent<Text>().text = _txt;
    }

    private void ShowPerCent()
    {
        TipTxt.text = (int)(mSlider.value * 100) + "%";
    }
}
