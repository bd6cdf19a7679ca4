/*
 * Shows a waiting-for-match screen. Show reads the team id from GlobalData, resets both timers,
 * hides the cancel button and starts a coroutine that spins the refresh icon. Each frame, Update
 * advances an elapsed-time label and, while the button is hidden, counts toward showing cancel
 * after three seconds. Pressing cancel asks PlayerManager to stop the match with the id captured
 * at Show time, then plays a sound.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using UnityEngine.Events;
using Protocols;
using UnityEngine.SceneManagement;
using System.IO;
using Google.Protobuf;

public class MatchWaitPanel : UIControllerBase
{
    private Button btn_cancel;
    private Transform mRefreshIcon;
    private Text txt_Time;

    /// <summary>
    /// 计时
    /// </summary>
    private float mTimeCount = 0f;
    /// <summary>
    /// 开始匹配的Key
    /// </summary>
    private string mStartMatchKey;

    /// <summary>
    /// Zero until Show copies GlobalData.TeamID into it; OnCancelClicked sends this stored value,
    /// not a fresh read.
    /// </summary>
    private long mMatchId = 0;

    /// <summary>
    /// 点击显示取消按钮的时间
    /// </summary>
    private readonly float mClickedShowCancelBtnTime = 3.0f;
    /// <summary>
    /// 点击的计时
    /// </summary>
    private float mClickedTimeCount;

    public override void Create()
    {
        base.Create();
        txt_Time = transform.Find("txt_Time").GetComponent<Text>();
        btn_cancel = transform.Find("Btn_Cancel").GetComponent<Button>();
        btn_cancel.onClick.AddListener(OnCancelClicked);
        mRefreshIcon = transform.Find("Img_Refresh");
    }

    public override void Show()
    {
        base.Show();

        StartCoroutine(RenewUGCTeam());

        mMatchId = GlobalData.TeamID;
        mTimeCount = 0f;
        mClickedTimeCount = 0f;
        btn_cancel.gameObject.SetActive(false);
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void Update()
    {
        // The reveal count advances only while the panel is active and the button is hidden; once
        // it passes 3.0 s the button appears and the count goes back to zero.
        if (transform.gameObject.activeSelf && !btn_cancel.gameObject.activeSelf)
        {
            mClickedTimeCount += Time.smoothDeltaTime;
            if (mClickedTimeCount > mClickedShowCancelBtnTime)
            {
                btn_cancel.gameObject.SetActive(true);
                mClickedTimeCount = 0f;
            }
        }
        mTimeCount += Time.smoothDeltaTime;
        // The label is rebuilt every frame from string 201 plus the elapsed time in yellow;
        // mTimeCount restarts only in Show.
        txt_Time.text = StringManager.GetString(201) + Utility.ColorText(Palette.Yellow_Common, Utility.GetTimeStr(mTimeCount, true, true));
    }

    private IEnumerator<object> RenewUGCTeam()
    {
        float mRefreshTime = 0f;

        while (true)
        {
            mRefreshTime += Time.smoothDeltaTime;

            // The icon turns in 30-degree steps each time more than 0.1 s has gathered, so at most
            // about 300 degrees per second.
            if (mRefreshTime > 0.1f)
            {
                Vector3 mRot = mRefreshIcon.transform.localEulerAngles;
                mRot.z += 30f;
                mRefreshIcon.transform.localEulerAngles = mRot;

                mRefreshTime = 0f;
            }

            yield return 0;
        }
    }

    #region AIR
    /// <summary>
    /// 获取组队赛比赛信息
    /// </summary>
    public void GetTeamMatch()
    {
    }

    /// <summary>
    /// 取消匹配按钮点击事件
    /// </summary>
    private void OnCancelClicked()
    {
        PlayerManager.Instance.StopMatch(mMatchId);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
    #endregion
}
