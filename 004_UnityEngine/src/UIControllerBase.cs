/*
 * Base behaviour for UI panels: it shows and hides its own game object, then either deactivates or
 * destroys it, and maps child names to paths for lookup. Create must run before Hide, because Hide
 * calls the callback that Create assigns. PreHide queues an action that HideProc runs once after
 * hiding, and GetWidgetFullName fills the map that FindTransform reads.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIControllerBase : MonoBehaviour
{
    public UIPanelData panelInfo;
    private bool isShow;
    protected TweenCallback hideCallBack;

    private Action ShowAction;

    protected Dictionary<string, string> dicWidgetFullName; 

    // Update is called once per frame
    void Update ()
    {
        UpdateChild();
    }

    public virtual void UpdateChild()
    {
        
    }

    public virtual void Create()
    {
        hideCallBack = HideProc;
    }

    public virtual void Hide()
    {
        hideCallBack();
        enabled = false;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
        enabled = true;
        IsShow = true;
    }

    public void PreHide(Action panelShow = null)
    {
        ShowAction = panelShow;
        Hide();
    }

    
    public void HideProc()
    {
        // Cached panels are only deactivated; other panels are handed to UIManager to be
        // destroyed.
        if (panelInfo.bCache)
        {
            gameObject.SetActive(false);
        }
        else
        {
            UIManager.Instance.DestroyUI(panelInfo, gameObject);
        }
        IsShow = false;

        if (null != ShowAction)
        {
            ShowAction();
            // Cleared after running, so a later plain Hide does not run it again.
            ShowAction = null;
        }
    }

    public bool IsShow
    {
        get { return isShow; }
        set { isShow = value; }
    }

    
    /// <summary>
    /// Walks all descendants depth-first. dicWidgetFullName must be assigned before this is called,
    /// and when names repeat, the first path found is kept.
    /// </summary>
    protected void GetWidgetFullName(Transform rootTransform)
    {
        for (int i = 0; i < rootTransform.childCount; i++)
        {
            InsertName(rootTransform.GetChild(i).name, GetFullName(rootTransform.GetChild(i)));
            GetWidgetFullName(rootTransform.GetChild(i));
        }
    }

    private void InsertName(string transName, string transFullName)
    {
        if (!dicWidgetFullName.ContainsKey(transName))
        {
            dicWidgetFullName.Add(transName, transFullName);
        }
    }

    private String GetFullName(Transform trans)
    {
        string nameWould = string.Empty;
        // Climbs up to this transform, adding names to the front; for root/A/B the loop gives "B",
        // then "/B", then "A/B", with no leading slash.
        while (trans != transform)
        {
            nameWould = trans.name + nameWould;
            if (trans.parent != transform)
            {
                nameWould = "/" + nameWould;
            }

            trans = trans.parent;
        }

        return nameWould;
    }
    
    protected Transform FindTransform(string transformName)
    {
        if (dicWidgetFullName.ContainsKey(transformName))
        {
            return transform.Find(dicWidgetFullName[transformName]);
        }
        else
        {
            return null;
        }
    }
}
