/*
 * Runs the in-battle pause panel. During Create it picks one of two child layouts by game type,
 * hides the other, and wires the buttons under the chosen one. Show pauses the game only in PVE,
 * while every Hide resumes it. Restart closes the panel, Back opens the in-battle settings panel,
 * and Exit loads the main scene. The PVE-only menu button asks the server to start the current
 * campaign and loads the battle scene on success.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Protocols;
using UnityEngineExt;
using UnityEngine.EventSystems;

public class GamePause : UIControllerBase
{
    Button btnBack;
    Button btnMenu;
    Button btnExit;
    Button btnRestart;

    Transform chaofanPause;
    Transform normalMatch;

    /// <summary>
    /// The layout chosen in Create; the three shared button lookups resolve under it, so it must be
    /// set first.
    /// </summary>
    Transform currentChildPause;

    public GamePause() { }

    public override void Create()
    { 
        base.Create();

        normalMatch = transform.Find("Background/NormalMatch");
        chaofanPause = transform.Find("Background/Chaofan");

        // Only PVE and PVP are handled; any other game type leaves currentChildPause null and
        // the Find calls below throw.
        if (GameInfo.gameType == GameType.PVE)
        {
            currentChildPause = chaofanPause;
            btnMenu = currentChildPause.Find("BtnMenu").GetComponent<Button>();
            btnMenu.onClick.AddListener(OnPauseMenu);
            normalMatch.gameObject.SetActive(false);
        }
        else if (GameInfo.gameType == GameType.PVP )
        {
            currentChildPause = normalMatch;
            chaofanPause.gameObject.SetActive(false);
        }

        currentChildPause.gameObject.SetActive(true);

        // Both layouts must contain the same Background/BattlePause path for these lookups to
        // succeed whichever child was picked.
        btnRestart = currentChildPause.Find("Background/BattlePause/BtnRestart").GetComponent<Button>();
        btnBack = currentChildPause.Find("Background/BattlePause/BtnBack").GetComponent<Button>();
        btnExit = currentChildPause.Find("Background/BattlePause/BtnExit").GetComponent<Button>();

        btnRestart.onClick.AddListener(OnPauseEnd);
        btnBack.onClick.AddListener(OnBack);
        btnExit.onClick.AddListener(OnPauseExit);
    }

    public override void Show()
    {
        base.Show();

        if (GameInfo.gameType == GameType.PVE)
        {
            GameMain.OnPauseGame();
        }
    }

    public override void Hide()
    {
        base.Hide();
        // Resume runs on every Hide, including PVP, where Show never paused.
        GameMain.OnResumeGame();
    }

    void OnPauseEnd()
    {
        UIManager.CloseUI(panelInfo, null);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    void OnBack()
    {
        UIManager.ShowUI(UIInfo.InsideSettingPanel, false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Only the GameObject is deactivated here; this method does not call Hide, so it does not
        // resume the game.
        gameObject.SetActive(false);
    }

    void OnPauseExit()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);

        // Tests the bit with value 2 of the player flags, e.g. flags 3 passes (3 & 2 = 2), flags 1
        // fails and takes the guidance branch.
        if ( ( Singleton<PlayerManager>.Instance.PlayerData.flags & 2 ) == 2 )
        {
            if (GameInfo.gameType == GameType.PVP  )
            {
                Singleton<BattleRoom>.Instance.IsBattleEnd = true;
                Singleton<BattleRoom>.Instance.LeaveBattle();
                GlobalData.windowType = WindowType.MainPanel;
            }
            else if (GameInfo.gameType == GameType.PVE)
            {
                Singleton<BattleRoom>.Instance.StopCampaign(false, true);
            }

            SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);
        }
        else
        {
            // Without that bit, exit sends a guidance-finished acknowledgement and loads the main
            // scene without leaving the battle room or stopping the campaign.
            ReqAckGuidance req = new ReqAckGuidance();
            req.guidance_finshed = true;

            Singleton<PlayerManager>.Instance.RequestMessage(req);
            SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Main);
        }
    }

    void OnPauseMenu()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);

        if (GameInfo.gameType != GameType.PVE)
        {
            return;
        }

        ReqSingleGameStart req = new ReqSingleGameStart();
        req.campaign_id = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.ID;

        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSingleGameStart,AckSingleGameStart>(req,(AckSingleGameStart ackMSg) => {
            // Any error code other than Success_Battle leaves the player on this panel with no
            // scene change.
            if (ackMSg.error_code == Protocols.BattleError.Success_Battle)
            {
                SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Battle);
            }
        }, 5f);
    }
}
