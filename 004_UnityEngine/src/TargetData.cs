/*
 * Holds one lock-on target with its state, timer and UI icons; each destroy method kills the
 * icon's DOTween tweens before destroying it and nulls the field, so repeat calls do nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TargetData
{
    public Entity target;
    public NPCTargetState state;
    public float lockTime;
    public GameObject markIcon;
    public GameObject lockIcon;
    public GameObject AimDiffuseIcon;

    public FXBase fxBase;

    public void DestroyMarkIcon()
    {
        if (markIcon)
        {
            markIcon.transform.DOKill();
            GameObject.Destroy(markIcon);
            markIcon = null;
        }
    }
    
    public void DestroyLockIcon()
    {
        if (lockIcon)
        {
            lockIcon.transform.DOKill();
            GameObject.Destroy(lockIcon);
            lockIcon = null;
        }
    }
}
