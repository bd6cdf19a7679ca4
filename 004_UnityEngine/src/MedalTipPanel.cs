/*
 * Shows a pop-up tip, one at a time, for each new medal the local player earns. Medal
 * notifications from the battle room and the player manager are filtered to the local player,
 * turned into configs and queued, and the panel is activated so its per-frame update runs. Each
 * update, when nothing is playing, starts a coroutine for the head of the queue, or hides the
 * panel once the queue is empty. The coroutine slides the panel up by its own height, waits, and
 * slides it back.
 */
using DG.Tweening;
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class MedalTipPanel : UIControllerBase
{
    Text txtName;
    Text txtDescription;
    Image imgIcon;
    Vector3 originPos;
    float height;
    List<MedalConfig> medalConfigsDelay;
    /// <summary>
    /// Set when a tip starts and cleared only by the return tween's completion callback, so no
    /// second tip starts mid-animation.
    /// </summary>
    bool playing;
    public override void Create()
    {
        base.Create();
        imgIcon = transform.Find("icon").GetComponent<Image>();
        txtName = transform.Find("name").GetComponent<Text>();
        txtDescription = transform.Find("Text").GetComponent<Text>();
        UIManager.SetPanelToPop(transform);
        // The resting position; both tweens move relative to this y, so the panel always returns
        // to it.
        originPos = transform.localPosition;
        height = GetComponent<RectTransform>().rect.height;
        medalConfigsDelay = new List<MedalConfig>();
        playing = false;
        Singleton<BattleRoom>.Instance.onNewMedalEvent.AddListener(TipMedal);
        Singleton<PlayerManager>.Instance.onNewMedalEvent.AddListener(TipMedal);
    }
    public void TipMedal(NtfNewMedal medal)
    {
        if (medal.playerID != Singleton<PlayerManager>.Instance.PlayerID) return;
        MedalConfig config = ConfigManager.GetMedalConfig(medal.medal_id);
        medalConfigsDelay.Add(config);
        gameObject.SetActive(true);
    }
    public override void UpdateChild()
    {
        base.UpdateChild();
        if (playing) return;
        if (medalConfigsDelay.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        StartCoroutine(StartPlay(medalConfigsDelay[0]));
    }
    IEnumerator StartPlay(MedalConfig medalConfig)
    {
        playing = true;
        // Only the first matching entry is removed, so a repeated medal stays queued and plays
        // again later.
        medalConfigsDelay.Remove(medalConfig);
        Sprite spr = AtlasManager.LoadSprite(medalConfig.Icon);
        imgIcon.overrideSprite = spr;
        string temp = string.Empty;
        if (StringManager.Language == "zh-tw")
        {
            char[] chars = medalConfig.ShowName.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // For zh-tw, each character is followed by a non-breaking space character.
                temp += chars[i] + "\u00A0";
            }
            txtName.text = temp;
        }
        else
        {
            txtName.text = medalConfig.ShowName;
        }
        transform.DOLocalMoveY(originPos.y + height, 0.5f).SetEase(Ease.InOutCubic);
        // The wait counts from the start of the 0.5 s rise, so the tip rests up for about 2 s, and
        // each tip takes about 3 s in all.
        yield return new WaitForSeconds(2.5f);
        transform.DOLocalMoveY(originPos.y, 0.5f).SetEase(Ease.InOutCubic).OnComplete(delegate { playing = false; });
    }
    public override void Hide()
    {
        base.Hide();
        // Undoes the subscriptions made in Create.
        Singleton<BattleRoom>.Instance.onNewMedalEvent.RemoveListener(TipMedal);
        Singleton<PlayerManager>.Instance.onNewMedalEvent.RemoveListener(TipMedal);
    }
}
