/*
 * Shows the end-of-guidance panel and leads the player to the main scene. Create resets the self
 * aircraft's overload factor to 1 and starts a one-second coroutine that reveals the time text.
 * The proceed button works at once, while a click anywhere on the panel works only after that text
 * appears. Proceeding plays a sound and either loads the main scene directly or first reports the
 * guidance as finished and loads it when the reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Protocols;

public class GuidanceOverPanel : UIControllerBase, IPointerClickHandler
{
    //Constructor
    public GuidanceOverPanel() : base() { }

    //Variables
    private Button m_btnProceed;
    private Text m_textProceedTime;

    public override void Create()
    {
        base.Create();
        m_btnProceed = transform.Find("AdvPara/Panel/BtnProceed").GetComponent<Button>();
        m_textProceedTime = transform.Find("AdvPara/Panel/TextTime").GetComponent<Text>();
        m_btnProceed.onClick.AddListener(OnClickBtnProceed);
        m_textProceedTime.gameObject.SetActive(false);
        Aircraft.Self.OverloadFactor = 1.0f;
        StartCoroutine(ReloadScene());
    }

    private IEnumerator ReloadScene()
    {
        yield return new WaitForSeconds(1);
        m_textProceedTime.gameObject.SetActive(true);
    }

    //Interface
    public void OnPointerClick(PointerEventData eventData)
    {
        // The visible time text gates panel-wide clicks, so such a click does nothing during the
        // first second after Create.
        if (m_textProceedTime.gameObject.activeSelf)
        {
            OnClickBtnProceed();
        }
    }

    private void OnClickBtnProceed()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // With bit 2 of the player flags set, no request is sent and the main scene loads at once.
        if ((Singleton<PlayerManager>.Instance.PlayerData.flags & 2L) == 2L)
        {
            SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Main);
            return;
        }
        ReqAckGuidance p = new ReqAckGuidance();
        p.guidance_finshed = true;
        // The main scene loads only inside this reply callback, so if no reply comes the panel
        // stays open.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqAckGuidance, ReqAckGuidance>(p, delegate(ReqAckGuidance gObj)
        {
            SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Main);
        }, 5f);
    }
}
