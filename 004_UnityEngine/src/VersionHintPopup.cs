/*
 * Drives a two-button confirmation popup. Awake loads the green and gray button sprites from
 * Resources, wires both click handlers and sets localized labels; GetInfo must be called
 * afterwards to supply the message and callbacks. Accepting only runs the accept callback and
 * leaves the popup open, while refusing runs its callback and then destroys the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VersionHintPopup : MonoBehaviour
{
    Button btnRefuse, btnAccept;
    Text textContent;
    Action acceptAction, refuseAction;
    Image imgAccept, imgRefuse;
    Sprite greenBtnSprite, grayBtnSprite;
    private void Awake()
    {
        grayBtnSprite = Resources.Load<Sprite>("grayBtn"); 
        greenBtnSprite = Resources.Load<Sprite>("greenBtn");

        btnRefuse = transform.Find("group/btnRefuse").GetComponent<Button>();
        btnAccept = transform.Find("group/btnAccept").GetComponent<Button>();

        btnAccept.onClick.AddListener(OnAcceptClick);
        btnRefuse.onClick.AddListener(OnRefuseClick);

        btnAccept.transform.Find("content").GetComponent<Text>().text = StringManager.GetString("VersionHintAccept");
        btnRefuse.transform.Find("content").GetComponent<Text>().text = StringManager.GetString("VersionHintRefuse");

        imgRefuse = btnRefuse.GetComponent<Image>();
        imgAccept = btnAccept.GetComponent<Image>();

        textContent = transform.Find("group/textContent").GetComponent<Text>();
    }

    /// <summary>
    /// Either callback may be null, since both click handlers skip a null action. When
    /// changeBtnColor is true the sprites swap, so refuse shows green and accept shows gray.
    /// </summary>
    public void GetInfo(string str, Action action, Action refuseAction, bool changeBtnColor = false)
    {
        textContent.text = str;
        acceptAction = action;
        this.refuseAction = refuseAction;

        if (changeBtnColor)
        {
            imgAccept.overrideSprite = grayBtnSprite;
            imgRefuse.overrideSprite = greenBtnSprite;
        }
        else
        {
            imgAccept.overrideSprite = greenBtnSprite;
            imgRefuse.overrideSprite = grayBtnSprite;
        }
    }

    void OnAcceptClick()
    {
       if(acceptAction!=null)
            acceptAction();
    }

    void OnRefuseClick()
    {
        if (refuseAction != null)
            refuseAction();
        // Destroy is called after the callback, so the callback still runs while the popup exists.
        Destroy(gameObject);
    }
}
