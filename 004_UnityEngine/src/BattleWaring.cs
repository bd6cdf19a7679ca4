/*
 * Runs a battle overlay that turns game events into on-screen messages, result banners and alarms.
 * OnEnable subscribes handlers to the player's aircraft, to every aircraft in the room, to the
 * keeper and to the room countdown, and OnDisable removes the same set. Message rows are cloned
 * from two templates and scheduled with an accumulated delay. DOTween sequences fade the rows in
 * and out, while mNewsList caps how many stay and shifts the older ones by one row height.
 * Countdown and end-of-battle banners reuse three stacked texts under "win" and a stats panel, and
 * the handlers rely on the scene references that Start resolves.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class BattleWaring : MonoBehaviour
{
    /// <summary>
    /// Elude rows are the only ones DrawControversial rewrites in place after they are shown;
    /// Normal rows keep their text.
    /// </summary>
    private enum NewsType
    {
        Normal,
        Elude
    }

    /// <summary>
    /// Chooses which styling branch ShowResult applies to the shared banner texts.
    /// </summary>
    private enum ResultType
    {
        Finish,
        Failed,
        Countdown
    }

    /// <summary>
    /// Entry kept in mNewsList. As a struct it is compared by field values in Contains and Remove,
    /// and each entry holds its own freshly instantiated object, so no two entries compare equal.
    /// </summary>
    private struct NewsInfoInstance
    {
        public NewsType newsType;
        public string newsString;
        public GameObject newsObject;
    }

    /// <summary>
    /// Template for plain text rows made by ShowNews; mGreenNews is the template for winner and
    /// kill rows. Clones copy whatever the template holds at the moment they are instantiated.
    /// </summary>
    private GameObject mRedNews;
    private GameObject mGreenNews;

    /// <summary>
    /// Rows currently on screen, oldest first. ShowNewsDelayed appends and trims the list, and the
    /// completion callback in PlayNews removes a row when it fades out.
    /// </summary>
    private List<NewsInfoInstance> mNewsList = new List<NewsInfoInstance>();

    /// <summary>
    /// 记录当前血战环数
    /// </summary>
    private int mLapCount = 0;

    /// <summary>
    /// The "win" object whose CanvasGroup alpha and local position carry the countdown and result
    /// banners.
    /// </summary>
    private Transform mwin;

    /// <summary>
    /// Three stacked layers named Text0 to Text2. Every ShowResult branch writes the same message
    /// to all three; layer 0 gets the gradient and layer 1 a translucent tint.
    /// </summary>
    private Text[] mChatInfoList = new Text[3];
    private Text mKOInfoText;
    private float mNewsMoveStep;

    /// <summary>
    /// Row cap equals the knockout round time in whole seconds, since the constant is divided by
    /// 1000 as milliseconds; for example, 10000 gives 10 rows, and the int cast turns 10500 into 10
    /// as well.
    /// </summary>
    private int mMaxNewsCount = (int) (GlobalVar.Const.KnockoutRoundTime / 1000);
    /// <summary>
    /// Pending stagger for queued rows. Each show adds mNewsInterval and schedules its row at the
    /// value before the add, and Update counts it back to zero. With mNewsInterval left at 0 as
    /// initialised, rows are scheduled with no delay.
    /// </summary>
    private float mNewsDelay = 0;
    private float mNewsInterval = 0;

    /// <summary>
    /// Allows one Elude row per missile lock; mAlarmShown allows one approach warning per lock.
    /// Both are cleared when a tracking update reports distance -1.
    /// </summary>
    private bool mWeaponLock;
    private bool mAlarmShown;
    /// <summary>
    /// Created once in Start; PlayCountdownText appends to it, so the countdown tweens play one
    /// after another, not together.
    /// </summary>
    private Sequence mSeq;

    /// <summary>
    /// Maps a skill id to its mini-icon sprite path; it is filled in Start and indexed without a
    /// check, so a skill id missing from the config throws KeyNotFoundException when its kill row
    /// is built.
    /// </summary>
    private Dictionary<string, string> _skill2mini = new Dictionary<string, string>();

    /// <summary>
    /// Kills by the player since the player's last death. It is reset whenever the player dies,
    /// with or without a killer.
    /// </summary>
    private int mKillStreak = 0;

    /// <summary>
    /// Ids of units that have killed the player. Killing one of them shows a streak message and
    /// removes that id, so each recorded kill triggers the message once.
    /// </summary>
    private List<long> multiKillArr = new List<long>();

    private Transform mStreakInfo;
    /// <summary>
    /// Copy of the streak text placed behind it, which PlayStreakEffect scales and fades as a
    /// pulse.
    /// </summary>
    private Transform mStreakEffect;
    /// <summary>
    /// Set again whenever someone else takes the lead, so the player's leader message fires once
    /// for each time they regain first place.
    /// </summary>
    private bool mCanShowLead;
    private long mLeaderId;
    /// <summary>
    /// Seconds left before Update starts polling CheckLeader. It starts at the wait time plus 10,
    /// and each leader message pauses polling for 5 seconds.
    /// </summary>
    private float mTimer;
    private bool mNearEndShown;
    /// <summary>
    /// Fade that hides the knockout text. It is killed before a new one is made, so only the most
    /// recent update schedules the hide.
    /// </summary>
    private Tween mKOFadeTween;
    /// <summary>
    /// Stats panel that shows the player's kills, deaths, escapes and impacts when a Finish result
    /// is shown.
    /// </summary>
    private Transform mResultInfo;
    private Text killsText;
    private Text deathText;
    private Text escapeText;
    private Text impactText;
    /// <summary>
    /// Full-screen "END" image kept red; only its alpha and active state change with the tracking
    /// alarm.
    /// </summary>
    private Image endImage;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Must run before any kill row is built, because ShowKillNews and ShowKeeperKillNews read
        // the skill-icon map it fills.
        InitSkillIconPath();

        mSeq = DOTween.Sequence();
        mRedNews = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "redbox");
        mGreenNews = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "whitebox");
        // Each new row moves the listed ones one row height on.
        mNewsMoveStep = mRedNews.GetComponent<RectTransform>().rect.height;
        // Every lookup below uses a fixed hierarchy path relative to the parent; a renamed or
        // missing child makes the chained GetComponent call throw NullReferenceException here.
        mwin = transform.parent.Find("win");
        mKOInfoText = transform.parent.parent.Find("ChatContent_Template").GetComponent<Text>();

        for (int i = 0; i < mChatInfoList.Length; i++)
        {
            mChatInfoList[i] = mwin.Find("Text" + i).GetComponent<Text>();
        }

        mStreakInfo = transform.parent.Find("conectionlost");
        // The clone is moved to first sibling so UI ordering draws it behind the original text.
        mStreakEffect = Object.Instantiate(mStreakInfo);
        mStreakEffect.SetParent(mStreakInfo.parent, false);
        mStreakEffect.SetAsFirstSibling();

        mResultInfo = transform.parent.Find("JSTS");
        killsText = mResultInfo.Find("XHS/Text").GetComponent<Text>();
        deathText = mResultInfo.Find("SWS/Text").GetComponent<Text>();
        escapeText = mResultInfo.Find("DPS/Text").GetComponent<Text>();
        impactText = mResultInfo.Find("KO/Text").GetComponent<Text>();
        killsText.text = "";
        deathText.text = "";
        escapeText.text = "";
        impactText.text = "";

        // Converts the start wait from milliseconds to seconds and adds 10; for example, 3000
        // becomes 3 + 10 = 13 seconds before the first leader check.
        mTimer = GlobalVar.Const.StartWaitTime / 1000L + 10L;
        // -1 matches no aircraft id, so the first CheckLeader call always records the current
        // leader.
        mLeaderId = -1;
        mCanShowLead = true;

        ResetNewsTemplates();
        mNearEndShown = false;

        endImage = transform.parent.Find("END").GetComponent<Image>();
        // The image starts as fully transparent red and inactive; CurrentAircraft_onTrackAlarm
        // activates it.
        Color mColor = Color.red;
        mColor.a = 0;
        endImage.color = mColor;
        endImage.gameObject.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetNewsTemplates()
    {
        // Writes each aircraft's name into the same green template text in turn, so after the loop
        // the template holds only the last aircraft's name.
        for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
        {
            mGreenNews.transform.Find("ChatContent").GetComponent<Text>().text = Singleton<BattleRoom>.Instance.m_aircrafts[i].Name;
        }

        mRedNews.transform.Find("ChatContent").GetComponent<Text>().text = string.Empty;
        mKOInfoText.text = string.Empty;
        mKOInfoText.text = string.Empty;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnEnable()
    {
        // Every AddListener here has a matching RemoveListener in OnDisable. The aircraft list is
        // read at enable time, so an aircraft added afterwards is not subscribed.
        Aircraft.Self.onGeneralEvent.AddListener(CurrentAircraft_onGeneralEvent);
        Aircraft.Self.onTracked.AddListener(CurrentAircraft_onTracked);
        Aircraft.Self.onTrackAlarm.AddListener(CurrentAircraft_onTrackAlarm);

        for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
        {
            Aircraft target = Singleton<BattleRoom>.Instance.m_aircrafts[i];
            target.onStateChanged.AddListener(OnTargetStateChanged);
            target.onKilled.AddListener(OnSelfOrTargetBeKilled);
        }

        Keeper keeper = Singleton<BattleRoom>.Instance.GetUnitByID(Singleton<BattleRoom>.Instance.KeeperId) as Keeper;
        // Unity's bool conversion is false for both null and a destroyed object, so a room without
        // a keeper simply skips this subscription.
        if (keeper)
        {
            keeper.onKilled.AddListener(OnKeeperKilled);
        }

        // StartCountdown is registered in every mode; knockout mode also registers
        // OnKnockoutCountdown on the same event.
        Singleton<BattleRoom>.Instance.onCountDown.AddListener(StartCountdown);

        if (GameInfo.subMode == GameSubMode.KnockOutMode)
        {
            Singleton<BattleRoom>.Instance.onCountDown.AddListener(OnKnockoutCountdown);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnDisable()
    {
        // Mirrors OnEnable. CloseBattleInfo deactivates this object, and that call also lands
        // here.
        Aircraft.Self.onGeneralEvent.RemoveListener(CurrentAircraft_onGeneralEvent);
        Aircraft.Self.onTracked.RemoveListener(CurrentAircraft_onTracked);
        Aircraft.Self.onTrackAlarm.RemoveListener(CurrentAircraft_onTrackAlarm);

        for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
        {
            Aircraft target = Singleton<BattleRoom>.Instance.m_aircrafts[i];
            target.onKilled.RemoveListener(OnSelfOrTargetBeKilled);
            target.onStateChanged.RemoveListener(OnTargetStateChanged);
        }

        Keeper keeper = Singleton<BattleRoom>.Instance.GetUnitByID(Singleton<BattleRoom>.Instance.KeeperId) as Keeper;
        if (keeper)
        {
            keeper.onKilled.RemoveListener(OnKeeperKilled);
        }

        Singleton<BattleRoom>.Instance.onCountDown.RemoveListener(StartCountdown);

        if (GameInfo.subMode == GameSubMode.KnockOutMode)
        {
            Singleton<BattleRoom>.Instance.onCountDown.RemoveListener(OnKnockoutCountdown);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // While mTimer is positive it counts down; after that, CheckLeader runs every frame. Its
        // own early returns keep that cheap.
        if (mTimer > 0)
        {
            mTimer -= Time.smoothDeltaTime;
        }
        else
        {
            CheckLeader();
        }

        // Clamps the row stagger at zero so a long idle gap does not bank negative delay for the
        // next message.
        if (mNewsDelay > 0)
        {
            mNewsDelay -= Time.smoothDeltaTime;
        }
        else
        {
            mNewsDelay = 0;
        }

        UpdateLapCount();

        // The near-end message appears once, within 1000 distance units of the round distance. In
        // Strafe and Contest the method returns without setting the flag, so the check repeats
        // each frame and never shows.
        if (Aircraft.Self.Distance > (SingletonTemplate<MySceneManager>.Instance.roundDistance - 1000))
        {
            if (mNearEndShown)
            {
                return;
            }

            if (GameInfo.subMode == GameSubMode.StrafeMode || GameInfo.subMode == GameSubMode.Contest)
            {
                return;
            }

            ShowNews(Utility.ColorText(Palette.White, StringManager.GetString("booster.time")), NewsType.Normal);
            mNearEndShown = true;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckLeader()
    {
        if (GameInfo.subMode == GameSubMode.Contest)
        {
            return;
        }

        if (GameInfo.StrafeMode)
        {
            return;
        }

        // Treats the first aircraft in the room list as the leader, so an empty list would throw
        // here. The method only acts when that leader changes.
        if (mLeaderId == Singleton<BattleRoom>.Instance.m_aircrafts[0].IdentID)
        {
            return;
        }

        mLeaderId = Singleton<BattleRoom>.Instance.m_aircrafts[0].IdentID;

        // Trace: if another aircraft takes first place, the flag is re-armed. If the player then
        // takes first place, the message shows, polling pauses for 5 seconds and the flag is
        // cleared until the player loses the lead again.
        if (mLeaderId != Singleton<PlayerManager>.Instance.PlayerID)
        {
            mCanShowLead = true;
            return;
        }

        if (!mCanShowLead)
        {
            return;
        }

        mTimer = 5;
        mCanShowLead = false;
        ShowNews(Utility.ColorText(Palette.White, StringManager.GetString("matchend.entersafemode")), NewsType.Normal);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AnnounceFinish(Aircraft act)
    {
        // Walks the whole list but acts only on the entry equal to act, so at most one
        // announcement is made for each call.
        for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
        {
            Aircraft item = Singleton<BattleRoom>.Instance.m_aircrafts[i];

            if (item != act)
            {
                continue;
            }

            // Rank is compared as zero-based, so ranks 0, 1 and 2 (the top three) are announced
            // and the rest are skipped.
            if (item.Rank + 1 > 3)
            {
                continue;
            }

            // Non-team modes always use red. In team mode the player's own team is shown in blue
            // and opponents in red.
            if (GameInfo.teamType != TeamType.Team)
            {
                ShowWinnerNews(Utility.ColorText(Palette.lightRad_Battle, act.name) + Utility.ColorText(Palette.White, StringManager.GetString("friend.more")), item);
            }
            else if (item.TeamID == Aircraft.Self.TeamID)
            {
                ShowWinnerNews(Utility.ColorText(Palette.Lightblue_Battle, act.name) + Utility.ColorText(Palette.White, StringManager.GetString("friend.more")), item);
            }
            else
            {
                ShowWinnerNews(Utility.ColorText(Palette.lightRad_Battle, act.name) + Utility.ColorText(Palette.White, StringManager.GetString("friend.more")), item);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AnnounceKnockout(Aircraft victim)
    {
        // The player's own knockout is handled by OnTargetStateChanged, so only other aircraft are
        // announced here.
        if (victim == Aircraft.Self)
        {
            return;
        }

        // Only aircraft with zero-based rank 2 or lower (third place onwards) are announced.
        if (victim.Rank > 1)
        {
            ShowNews(Utility.ColorText(Palette.lightRad_Battle, victim.name) + Utility.ColorText(Palette.White, StringManager.GetString("attention.please")), NewsType.Normal);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTargetStateChanged(Aircraft act, BattleState pre, BattleState cur)
    {
        // Listens on every aircraft. The player's own Finish, NotFinish or Knockout shows a result
        // banner and closes the panel; for other aircraft, only finishing and knockouts are
        // announced, depending on the mode.
        if (act == Aircraft.Self)
        {
            if (cur == BattleState.Finish)
            {
                if (GameInfo.subMode == GameSubMode.KnockOutMode || GameInfo.subMode == GameSubMode.Skuxu150M || GameInfo.subMode == GameSubMode.Contest)
                {
                    ShowResult(ResultType.Finish, StringManager.GetString("battle.end"));
                }
                else
                {
                    // Outside the listed modes the key carries the one-based rank; for example,
                    // Rank 0 builds the key "notwin.for1".
                    ShowResult(ResultType.Finish, StringManager.GetString("notwin.for" + (Aircraft.Self.Rank + 1).ToString()));
                }

                // After the player finishes, StartCountdown no longer receives countdown updates,
                // so the knockout text stops changing.
                Singleton<BattleRoom>.Instance.onCountDown.RemoveListener(StartCountdown);
                Debug.Log("Self finished");
                StartCoroutine(FadeOutPanel());
                CloseBattleInfo();
            }
            else if (cur == BattleState.NotFinish || cur == BattleState.Knockout)
            {
                if (GameInfo.subMode == GameSubMode.KnockOutMode)
                {
                    ShowResult(ResultType.Failed, StringManager.GetString("knockout.fail"));
                    Debug.Log("Self knocked out");
                }
                else if (GameInfo.subMode == GameSubMode.Skuxu150M)
                {
                    ShowResult(ResultType.Failed, StringManager.GetString("chancetowin"));
                    Debug.Log("Self out of time");
                }
                else
                {
                    ShowResult(ResultType.Failed, StringManager.GetString("battle.fail"));
                    Debug.Log("Self not finished");
                }

                StartCoroutine(FadeOutPanel());
                CloseBattleInfo();
            }
        }
        else if (cur == BattleState.Finish)
        {
            // Other aircraft finishing is announced in every mode except Practice and
            // KnockOutMode.
            if (GameInfo.subMode != GameSubMode.Practice && GameInfo.subMode != GameSubMode.KnockOutMode)
            {
                AnnounceFinish(act);
            }
        }
        else if (cur == BattleState.Knockout)
        {
            if (GameInfo.subMode == GameSubMode.KnockOutMode)
            {
                AnnounceKnockout(act);
            }
        }
    }

    private IEnumerator FadeOutPanel()
    {
        // Waits so that the 0.5 second fade ends at FinishAnimationSeconds. WaitForSeconds uses
        // scaled time, while SetUpdate(true) makes the fade itself ignore Time.timeScale.
        yield return new WaitForSeconds(GlobalVar.FinishAnimationSeconds - 0.5f);

        transform.parent.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetUpdate(true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CloseBattleInfo()
    {
        // Deactivating this object runs OnDisable, which removes the regular subscriptions.
        transform.gameObject.SetActive(false);
        mKOInfoText.gameObject.SetActive(false);

        for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
        {
            Aircraft target = Singleton<BattleRoom>.Instance.m_aircrafts[i];
            // RemoveAllListeners clears every listener on each aircraft's onKilled, including any
            // that other components added.
            target.onKilled.RemoveAllListeners();
        }

        // Stops any running streak tweens first so they do not override the closing fade.
        mStreakInfo.DOKill();
        mStreakInfo.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetUpdate(true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateLapCount()
    {
        // Copies the player's lap count only when it changes.
        if (mLapCount == Aircraft.Self.LapCount)
        {
            return;
        }

        mLapCount = Aircraft.Self.LapCount;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void StartCountdown(BattleState state, int countdown)
    {
        // In PreStart a positive count shows the number, zero shows the start text and hides the
        // banner 1 second later, and a negative count changes nothing but the banner alpha.
        if (state == BattleState.PreStart)
        {
            mwin.GetComponent<CanvasGroup>().alpha = 1;

            if (countdown > 0)
            {
                ShowResult(ResultType.Countdown, countdown.ToString());
            }
            else if (countdown == 0)
            {
                ShowResult(ResultType.Countdown, StringManager.GetString("startbattle.start"));
                StartCoroutine(HideWinDelayed());
            }
        }
        else if (state == BattleState.Finish)
        {
            // In the Finish state, each non-negative count is formatted into the knockout text and
            // plays the warning sound.
            if (countdown >= 0)
            {
                mKOInfoText.text = string.Format(StringManager.GetString("contest.begin"), countdown);
                GameMain.PlaySound(ConfigManager.GetSoundConfig().KnockoutWarning, false);
            }
        }
    }

    private IEnumerator HideWinDelayed()
    {
        // Hides the banner after one second of scaled time, which leaves the start text visible
        // briefly.
        yield return new WaitForSeconds(1f);

        mwin.GetComponent<CanvasGroup>().alpha = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowResult(ResultType type, string info)
    {
        // All three branches write the same message at font size 150 to every layer; they differ
        // only in colours and animation.
        switch (type)
        {
            case ResultType.Finish:
            {
                PlayResultAnimation();

                // PlayResultAnimation has just set the stats panel alpha to 1; in StrafeMode it
                // runs first and is then overridden here, so both the banner and the stats stay
                // hidden.
                if (GameInfo.subMode == GameSubMode.StrafeMode)
                {
                    mwin.GetComponent<CanvasGroup>().alpha = 0;
                    mResultInfo.GetComponent<CanvasGroup>().alpha = 0;
                }
                else
                {
                    mwin.GetComponent<CanvasGroup>().alpha = 1;
                    mResultInfo.GetComponent<CanvasGroup>().alpha = 1;
                }

                mChatInfoList[0].GetComponent<UnityEngine.UI.Gradient>().enabled = true;
                UnityEngine.UI.Gradient textGradient = mChatInfoList[0].GetComponent<UnityEngine.UI.Gradient>();
                UnityEngine.Gradient effectGradient = new UnityEngine.Gradient();
                effectGradient.colorKeys = new GradientColorKey[]
                {
                    new GradientColorKey(new Color(0.99215686f, 0.6901961f, 0.047058824f), 0f),
                    new GradientColorKey(new Color(0.99215686f, 0.93333334f, 0.3254902f), 1f)
                };
                textGradient.EffectGradient = effectGradient;
                mChatInfoList[1].color = new Color(0.7411765f, 0.3764706f, 0.21960784f, 0.47058824f);

                for (int i = 0; i < mChatInfoList.Length; i++)
                {
                    mChatInfoList[i].text = info;
                    mChatInfoList[i].fontSize = 150;
                }

                killsText.text = Aircraft.Self.Kills.ToString();
                deathText.text = Aircraft.Self.Deaths.ToString();
                escapeText.text = Aircraft.Self.Escape.ToString();
                impactText.text = Aircraft.Self.Impact.ToString();
                break;
            }
            // The gradient is disabled so the plain text colour set next is what shows. The stats
            // panel is left untouched for a failure.
            case ResultType.Failed:
            {
                PlayResultAnimation();

                mwin.GetComponent<CanvasGroup>().alpha = 1;
                mChatInfoList[0].GetComponent<UnityEngine.UI.Gradient>().enabled = false;
                mChatInfoList[0].color = new Color(0.8745098f, 0.8745098f, 0.8745098f, 1f);
                mChatInfoList[1].color = new Color(0.30588236f, 0.30588236f, 0.30588236f, 0.47058824f);

                for (int i = 0; i < mChatInfoList.Length; i++)
                {
                    mChatInfoList[i].text = info;
                    mChatInfoList[i].fontSize = 150;
                }

                break;
            }
            case ResultType.Countdown:
            {
                // Moves the banner back to x = 0, since a previous result animation may have left
                // it off to the side.
                mwin.transform.localPosition = new Vector3(0f, mwin.localPosition.y, mwin.localPosition.z);

                mChatInfoList[0].GetComponent<UnityEngine.UI.Gradient>().enabled = true;
                UnityEngine.UI.Gradient textGradient = mChatInfoList[0].GetComponent<UnityEngine.UI.Gradient>();
                UnityEngine.Gradient effectGradient = new UnityEngine.Gradient();
                effectGradient.colorKeys = new GradientColorKey[]
                {
                    new GradientColorKey(new Color(1f, 0.96862745f, 0.8784314f), 0f),
                    new GradientColorKey(Color.white, 1f)
                };
                textGradient.EffectGradient = effectGradient;
                mChatInfoList[1].color = new Color(0.38039216f, 0.38039216f, 0.38039216f, 0.47058824f);

                for (int i = 0; i < mChatInfoList.Length; i++)
                {
                    mChatInfoList[i].text = info;
                    mChatInfoList[i].fontSize = 150;
                    PlayCountdownText(mChatInfoList[i]);
                }

                break;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PlayResultAnimation()
    {
        // The whole result animation takes 1.4 × FinishAnimationSeconds. For example, 2 seconds
        // gives 2.8 seconds: about 2.52 seconds of slide-in and 0.28 seconds of slide-out.
        float animTime = GlobalVar.FinishAnimationSeconds;
        animTime = animTime * 1.4f;

        mwin.localPosition = new Vector3(0f, 50f, 0f);
        Vector3 winPos = mwin.localPosition;
        // The banner starts 1586.5 units to the right of (0, 50) and eases back to x = 0. The
        // completion callback then sends it to x = -1500 in the last tenth of the time.
        mwin.localPosition = winPos + new Vector3(1586.5f, 0f, 0f);
        mwin.DOLocalMoveX(winPos.x, animTime * 0.9f).SetUpdate(true).SetEase(Ease.OutExpo).OnComplete(() =>
        {
            mwin.DOLocalMoveX(-1500f, animTime * 0.1f).SetEase(Ease.InExpo).SetUpdate(true);
        });

        mResultInfo.GetComponent<CanvasGroup>().alpha = 1;
        // The stats panel stays visible until the slide-in ends, then fades out over the same last
        // tenth as the banner.
        mResultInfo.GetComponent<CanvasGroup>().DOFade(0f, animTime * 0.1f).SetUpdate(true).SetDelay(animTime * 0.9f).SetEase(Ease.InExpo);

        Image background = mResultInfo.Find("Background").GetComponent<Image>();
        Image title = mResultInfo.Find("Title").GetComponent<Image>();

        background.DOFade(1f, animTime * 0.9f).SetUpdate(true).SetEase(Ease.OutExpo);
        title.DOFade(1f, animTime * 0.9f).SetUpdate(true).SetEase(Ease.OutExpo);

        float width = title.rectTransform.rect.width;

        // Each title child starts half the title's width to the left and slides back, taking 0.9 −
        // 0.2·i seconds. That gives 0.9, 0.7, 0.5, 0.3 and 0.1 seconds; a sixth child or later
        // would get zero or less.
        for (int i = 0; i < title.transform.childCount; i++)
        {
            Transform child = title.transform.GetChild(i);
            Vector3 childPos = child.localPosition;
            child.localPosition += new Vector3(-width / 2f, 0f, 0f);
            child.DOLocalMoveX(childPos.x, 0.9f - 0.2f * i).SetUpdate(true).SetEase(Ease.OutExpo);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PlayCountdownText(Text text)
    {
        mwin.GetComponent<CanvasGroup>().alpha = 1;

        // From() animates the font size from 300 down to its current value (150, as set in
        // ShowResult). Because one layer's tweens are appended after the previous layer's, the
        // three layers pulse one after another.
        mSeq.Append(DOTween.To(() => text.fontSize, x => text.fontSize = x, 300, 0.4f).From().SetEase(Ease.OutBack));
        mSeq.Append(mwin.GetComponent<CanvasGroup>().DOFade(1f, 0.4f).From());
        mSeq.Append(mwin.GetComponent<CanvasGroup>().DOFade(0f, 0.3f).SetDelay(0.7f));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowWinnerNews(string info, Aircraft aircraft)
    {
        // Uses the same delay arithmetic as ShowNews, but on the green template with the kill
        // section hidden.
        mNewsDelay += mNewsInterval;

        NewsInfoInstance news = default;
        GameObject newsObject = Object.Instantiate(mGreenNews);
        newsObject.transform.SetParent(transform, false);
        newsObject.transform.Find("KillContent").gameObject.SetActive(false);

        Transform content = newsObject.transform.Find("ChatContent");
        content.GetComponent<Text>().text = info;

        Image icon = content.Find("Icon").GetComponent<Image>();
        Image subIcon = content.Find("SubIcon").GetComponent<Image>();

        // The title decides whether a winner icon is set; a row with no sprite hides the icon, and
        // the sub-icon is always hidden.
        aircraft.AirplaneTitle.WinFirework(icon);

        if (icon.sprite == null)
        {
            icon.enabled = false;
        }

        subIcon.enabled = false;

        news.newsType = NewsType.Normal;
        news.newsString = info;
        news.newsObject = newsObject;

        // StartCoroutine cannot start on an inactive object, so the row is scheduled only while
        // this panel is active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ShowNewsDelayed(news, mNewsDelay - mNewsInterval));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ShowNews(string info, NewsType newsType)
    {
        // Trace with an interval of 0.5: starting from 0, the first call raises the delay to 0.5
        // and schedules at 0; a second call in the same frame raises it to 1.0 and schedules at
        // 0.5.
        mNewsDelay += mNewsInterval;

        NewsInfoInstance news = default;
        GameObject sNew = Object.Instantiate(mRedNews);
        sNew.transform.SetParent(transform, false);
        sNew.transform.Find("ChatContent").GetComponent<Text>().text = info;
        news.newsType = newsType;
        news.newsString = info;
        news.newsObject = sNew;

        StartCoroutine(ShowNewsDelayed(news, mNewsDelay - mNewsInterval));
    }

    private IEnumerator ShowNewsDelayed(NewsInfoInstance newsInfo, float delaytime)
    {
        yield return new WaitForSeconds(delaytime);

        // PlayNews shifts the rows already listed before the new one is added, so the new row
        // stays in place while older rows move by one step.
        PlayNews(newsInfo);
        mNewsList.Add(newsInfo);

        // Only one row is trimmed per addition, and the oldest goes first. Its own fade callback
        // later finds it gone from the list and skips the Destroy.
        if (mNewsList.Count > mMaxNewsCount)
        {
            var firstNews = mNewsList[0];
            Object.Destroy(firstNews.newsObject);
            mNewsList.Remove(mNewsList[0]);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void PlayNews(NewsInfoInstance newsInfo)
    {
        // The sequence waits 0.2 seconds, fades the row in over 0.2 seconds, and starts a 0.2
        // second fade-out at 2.5 seconds into the sequence, so a row stays about 2.9 seconds after
        // it is played.
        Sequence seq = DOTween.Sequence();

        seq.Append(newsInfo.newsObject.transform.GetComponent<CanvasGroup>().DOFade(1, 0.2f))
            .SetDelay(0.2f)
            .Insert(2.5f, newsInfo.newsObject.transform.GetComponent<CanvasGroup>().DOFade(0, 0.2f).OnStart(() =>
            {
                // Outlines are turned off when the fade-out starts, so only the fading text is
                // drawn and not its outline.
                Text[] textArray = newsInfo.newsObject.transform.GetComponentsInChildren<Text>();

                for (int i = 0; i < textArray.Length; i++)
                {
                    Text currentInfoText = textArray[i];
                    Outline mOutline = currentInfoText.GetComponent<Outline>();
                    if (mOutline != null)
                    {
                        mOutline.enabled = false;
                    }
                }
            }))
            .OnComplete(() =>
            {
                // The Contains check skips rows that ShowNewsDelayed has already trimmed and
                // destroyed.
                if (mNewsList.Contains(newsInfo))
                {
                    Object.Destroy(newsInfo.newsObject);
                    mNewsList.Remove(newsInfo);
                }
            });

        for (int i = 0; i < mNewsList.Count; i++)
        {
            MoveNewsUp(mNewsList[i].newsObject.transform);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void MoveNewsUp(Transform row)
    {
        // Lowers the row's local y by one template height over 0.2 seconds, so repeated calls
        // stack older rows further down.
        row.DOLocalMoveY(row.localPosition.y - mNewsMoveStep, 0.2f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnSelfOrTargetBeKilled(Aircraft victim, Unit killer, string skill, Protocols.DeathType deadType)
    {
        // Registered on every aircraft. A row is listed only when the player is the killer or the
        // victim; otherwise both names stay empty and nothing is shown.
        string killerName = string.Empty;
        string victimName = string.Empty;

        if (killer != null)
        {
            if (GameInfo.StrafeMode)
            {
                return;
            }

            if (killer.IdentID == Aircraft.Self.IdentID)
            {
                mKillStreak++;
                killerName = killer.name;
                victimName = Utility.ColorText(Palette.DarkRad_Battle, victim.name);

                // Several streak messages can fire on one kill; each ShowStreakInfo call replaces
                // the text, so the last one shown wins.
                if (GlobalData.instance.firstBlood)
                {
                    ShowStreakInfo(StringManager.GetString("first.blood"));
                }

                if (multiKillArr.Contains(victim.IdentID))
                {
                    ShowStreakInfo(StringManager.GetString("restaurent.icecream"));
                    multiKillArr.Remove(victim.IdentID);
                }

                // From the fourth consecutive kill onwards, each kill shows the streak count
                // formatted into the message.
                if (mKillStreak >= 4)
                {
                    ShowStreakInfo(string.Format(StringManager.GetString("be.killed.by"), mKillStreak));
                }
            }

            if (victim.IdentID == Aircraft.Self.IdentID)
            {
                mKillStreak = 0;

                if (killer is Keeper)
                {
                    killerName = Utility.ColorText(Palette.Purple, killer.Name);
                }
                else
                {
                    killerName = Utility.ColorText(Palette.DarkRad_Battle, killer.name);
                }

                victimName = victim.name;

                // Remembers this killer so the player's next kill of that unit triggers the
                // message above.
                if (!multiKillArr.Contains(killer.IdentID))
                {
                    multiKillArr.Add(killer.IdentID);
                }
            }

            if (!string.IsNullOrEmpty(killerName) || !string.IsNullOrEmpty(victimName))
            {
                ShowKillNews(killerName, victimName, victim, killer, skill);
            }
        }
        else
        {
            if (victim.IdentID != Aircraft.Self.IdentID)
            {
                return;
            }

            mKillStreak = 0;

            // The key suffix depends on whether the death type is Suicide; deaths of other
            // aircraft without a killer were already filtered out above.
            string deathInfo = Utility.ColorText(Palette.DarkRad_Battle, StringManager.GetString("my.task2" + (deadType == DeathType.Suicide ? "venator.nosuicide" : "venator.die")));

            if (!string.IsNullOrEmpty(deathInfo))
            {
                ShowNews(deathInfo, NewsType.Normal);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnKeeperKilled(Aircraft killer, string skill, Keeper keeper)
    {
        // Only the player's own keeper kills are listed.
        if (killer == null)
        {
            return;
        }

        if (killer != Aircraft.Self)
        {
            return;
        }

        string keeperName = Utility.ColorText(Palette.Purple, keeper.name);
        ShowKeeperKillNews(keeperName, skill);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowStreakInfo(string info)
    {
        // Shows the text with a pulse, and each call starts its own fade, which runs 2 seconds
        // later.
        mStreakInfo.GetComponent<Text>().text = info;
        PlayStreakEffect();
        StartCoroutine(HideStreakInfoDelayed(info, 2f));
    }

    private IEnumerator HideStreakInfoDelayed(string info, float delaytime)
    {
        yield return new WaitForSeconds(delaytime);

        // Fades and grows the text to 1.5 times its size over 0.5 seconds. PlayStreakEffect resets
        // the scale and alpha before the next show.
        mStreakInfo.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
        mStreakInfo.DOScale(1.5f, 0.5f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PlayStreakEffect()
    {
        // DOKill stops any hide tweens still running, so a new streak message appears at full size
        // and opacity.
        mStreakInfo.DOKill();
        mStreakInfo.transform.localScale = Vector3.one;
        mStreakInfo.GetComponent<CanvasGroup>().alpha = 1;

        // The echo copy grows to 1.5 times its size over 0.6 seconds while fading from 0.5 to
        // transparent after 0.2 seconds.
        mStreakEffect.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.6f);
        mStreakEffect.GetComponent<CanvasGroup>().alpha = 0.5f;
        mStreakEffect.GetComponent<CanvasGroup>().DOFade(0, 0.2f).SetDelay(0.2f).OnComplete(() => { });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ShowKillNews(string killerInfo, string victimInfo, Aircraft victim, Unit killer, string skill = "")
    {
        // Uses the same delay arithmetic as ShowNews; the row uses the kill section of the green
        // template and hides its text section.
        mNewsDelay += mNewsInterval;

        NewsInfoInstance newsInfo = default;

        GameObject news = Object.Instantiate(mGreenNews);
        news.transform.SetParent(transform, false);
        news.transform.Find("ChatContent").gameObject.SetActive(false);

        Transform content = news.transform.Find("KillContent");
        Image icon = content.GetComponent<Image>();

        // Icon choice: a skill id uses its mapped mini icon, no skill with a killer uses the
        // impact icon, and no killer uses the suicide icon.
        if (!string.IsNullOrEmpty(skill))
        {
            icon.overrideSprite = AtlasManager.LoadSprite(_skill2mini[skill]);
        }
        else if (killer != null)
        {
            // 判断是撞死还是被击落的
            icon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.impactUIMini);
        }
        else
        {
            icon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.suicide);
        }

        content.Find("Text/mine").GetComponent<Text>().text = killerInfo;
        content.Find("Text").GetComponent<Text>().text = victimInfo;

        Image icon1 = content.Find("ChatSpacer1/ICON (1)").GetComponent<Image>();
        Image icon2 = content.Find("ChatSpacer1/ICON (2)").GetComponent<Image>();

        // Reads killer.IdentID directly; the only caller passes a non-null killer. The killer-side
        // icon is set only when the killer is an Aircraft, so a keeper kill leaves it unset.
        victim.AirplaneTitle.DieFirewaork(icon2, killer.IdentID);

        if (killer is Aircraft)
        {
            ((Aircraft) killer).AirplaneTitle.KillFirewaork(victim.IdentID, icon1);
        }

        // The titles leave the sprites unset when they have nothing to show, and empty icon slots
        // are disabled rather than drawn blank.
        if (icon1.sprite == null)
        {
            icon1.enabled = false;
        }

        if (icon2.sprite == null)
        {
            icon2.enabled = false;
        }

        newsInfo.newsType = NewsType.Normal;
        newsInfo.newsString = killerInfo + victimInfo;
        newsInfo.newsObject = news;

        StartCoroutine(ShowNewsDelayed(newsInfo, mNewsDelay - mNewsInterval));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ShowKeeperKillNews(string keeperInfo, string skill)
    {
        mNewsDelay += mNewsInterval;

        NewsInfoInstance newsInfo = default;

        GameObject news = Object.Instantiate(mGreenNews);
        news.transform.SetParent(transform, false);
        news.transform.Find("ChatContent").gameObject.SetActive(false);

        Transform content = news.transform.Find("KillContent");
        Image icon = content.GetComponent<Image>();

        // No skill means a collision kill and uses the impact icon; otherwise the mapped skill
        // icon is used, and a missing id throws as in ShowKillNews.
        if (string.IsNullOrEmpty(skill))
        {
            icon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.impactUIMini);
        }
        else
        {
            icon.overrideSprite = AtlasManager.LoadSprite(_skill2mini[skill]);
        }

        content.Find("Text/mine").GetComponent<Text>().text = Aircraft.Self.name;
        content.Find("Text").GetComponent<Text>().text = keeperInfo;

        Image icon1 = content.Find("ChatSpacer1/ICON (1)").GetComponent<Image>();
        Image icon2 = content.Find("ChatSpacer1/ICON (2)").GetComponent<Image>();

        // Passes -1 as the id where ShowKillNews passes the victim's id; the victim-side icon is
        // always hidden for keeper kills.
        Aircraft.Self.AirplaneTitle.KillFirewaork(-1, icon1);

        if (icon1.sprite == null)
        {
            icon1.enabled = false;
        }

        icon2.enabled = false;

        newsInfo.newsType = NewsType.Normal;
        newsInfo.newsString = keeperInfo;
        newsInfo.newsObject = news;

        StartCoroutine(ShowNewsDelayed(newsInfo, mNewsDelay - mNewsInterval));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CurrentAircraft_onGeneralEvent(GeneralEventType type)
    {
        // Only these two event types produce a row; any other type is ignored.
        switch (type)
        {
            case GeneralEventType.EnterWarning:
                ShowNews(Utility.ColorText(Palette.DarkRad_Battle, StringManager.GetString("be.hit.by.missile")), NewsType.Normal);
                break;
            case GeneralEventType.NotEnoughEnergy:
                ShowNews(Utility.ColorText(Palette.DarkRad_Battle, StringManager.GetString("not.enough.energy")), NewsType.Normal);
                break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CurrentAircraft_onTracked(Aircraft current, TrackState mState, float distance, FXBase mFxClass)
    {
        // The distance argument doubles as a signal. A non-negative value is a live lock, -1 ends
        // the lock, -2 with Intercepted means an escape, and -3 with Locked means an approach
        // warning.
        if (GameInfo.StrafeMode)
        {
            return;
        }

        // The first live update of a lock shows one Elude row naming the owner of the tracking
        // effect; further updates are absorbed by mWeaponLock.
        if (!mWeaponLock && distance >= 0.0f)
        {
            mWeaponLock = true;
            ShowNews(string.Format(StringManager.GetString("evade.contro"), Utility.ColorText(Palette.DarkRad_Battle, mFxClass.owner.name)), NewsType.Elude);
        }

        if (distance == -1)
        {
            mWeaponLock = false;
            mAlarmShown = false;

            // When a lock ends as Hit, Elude or Miss, the alarm image fades out; other end states
            // leave it as it is.
            if (mState == TrackState.Hit || mState == TrackState.Elude || mState == TrackState.Miss)
            {
                FadeOutController();
            }
        }

        if (distance == -2 && mState == TrackState.Intercepted)
        {
            DrawControversial(mState, StringManager.GetString("escape"), false);
            FadeOutController();
        }

        if (distance == -3 && mState == TrackState.Locked && !mAlarmShown)
        {
            ShowNews(Utility.ColorText(Palette.DarkRad_Battle, StringManager.GetString("close.to.destination")), NewsType.Normal);
            mAlarmShown = true;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void DrawControversial(TrackState mState, string chatInfo, bool updated)
    {
        // A Hit outcome leaves existing rows and adds no new one.
        if (mState == TrackState.Hit)
        {
            return;
        }

        // Rewrites every listed Elude row with the new text, but only while the player is flying.
        for (int i = 0; i < mNewsList.Count; ++i)
        {
            if (mNewsList[i].newsType != NewsType.Elude)
            {
                continue;
            }

            if (Aircraft.Self.State != BattleState.Fly)
            {
                continue;
            }

            mNewsList[i].newsObject.transform.Find("ChatContent").GetComponent<Text>().text = Utility.ColorText(Palette.White, chatInfo);
            updated = true;
        }

        // A new row is added only when nothing was rewritten and the player is still flying, so an
        // escape message never appears twice.
        if (updated)
        {
            return;
        }

        if (Aircraft.Self.State != BattleState.Fly)
        {
            return;
        }

        ShowNews(Utility.ColorText(Palette.White, chatInfo), NewsType.Normal);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CurrentAircraft_onTrackAlarm(bool _bTrackAlarm)
    {
        // True fades the image to opaque red in 0.2 seconds after killing any running tweens;
        // false fades to red first, then ResetedEndImg fades it out to transparent.
        endImage.gameObject.SetActive(true);

        if (_bTrackAlarm)
        {
            endImage.DOKill();
            endImage.DOColor(Color.red, 0.2f);
        }
        else
        {
            endImage.DOColor(Color.red, 0.2f).OnComplete(ResetedEndImg);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FadeOutController()
    {
        // Goes fully red over 0.5 seconds and then deactivates the image, unlike ResetedEndImg,
        // which leaves it active but transparent.
        endImage.DOKill();
        endImage.DOColor(Color.red, 0.5f).OnComplete(HideEndImage);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnKnockoutCountdown(BattleState state, int count)
    {
        // Acts only on countdown ticks sent while the state is Fly.
        if (state != BattleState.Fly)
        {
            return;
        }

        var text = string.Format(StringManager.GetString("startbattle"), count);
        // Zero-duration fade, so the text becomes visible at once.
        mKOInfoText.GetComponent<CanvasGroup>().DOFade(1, 0f);

        // Text changes only within the final round time, and otherwise keeps its last value but
        // still fades. The count is compared in seconds with the constant divided by 1000.
        if (count <= GlobalVar.Const.KnockoutRoundTime / 1000f)
        {
            bool isKnockout = false;

            // Scans from the end, skipping aircraft already knocked out; the first remaining one
            // is the next to go. For example, with [A, B, Self, D(knocked out)], D is skipped and
            // Self is found, so the warning shows.
            for (int idx = Singleton<BattleRoom>.Instance.m_aircrafts.Count - 1; idx >= 0; --idx)
            {
                if (Singleton<BattleRoom>.Instance.m_aircrafts[idx].State == BattleState.Knockout)
                {
                    continue;
                }

                if (Singleton<BattleRoom>.Instance.m_aircrafts[idx].IdentID == Singleton<PlayerManager>.Instance.PlayerID)
                {
                    isKnockout = true;
                }

                break;
            }

            if (isKnockout)
            {
                mKOInfoText.text = Utility.ColorText(Palette.lightRad_Battle, text);
                GameMain.PlaySound(GlobalVar.AudioId.KnockoutWarning, false);
            }
            else
            {
                mKOInfoText.text = Utility.ColorText(Palette.White, text);
            }
        }

        // Kills the previous hide so that a tick arriving within one second keeps the text
        // visible.
        if (mKOFadeTween != null)
        {
            mKOFadeTween.Kill();
        }

        mKOFadeTween = mKOInfoText.GetComponent<CanvasGroup>().DOFade(0, 0.2f).SetDelay(1f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InitSkillIconPath()
    {
        string[] skillArr = ConfigManager.GetSkillIds();

        for (int i = 0; i < skillArr.Length; i++)
        {
            // The indexer overwrites repeated skill ids instead of throwing as Add would.
            _skill2mini[skillArr[i]] = ConfigManager.GetSkillConfig(skillArr[i]).MiniIcon;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetedEndImg()
    {
        // Fades to transparent red in 0.2 seconds but leaves the image active.
        Color mColor = Color.red;
        mColor.a = 0;
        endImage.DOColor(mColor, 0.2f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HideEndImage()
    {
        // Used as the completion of FadeOutController; the next alarm reactivates the image.
        endImage.gameObject.SetActive(false);
    }
}
