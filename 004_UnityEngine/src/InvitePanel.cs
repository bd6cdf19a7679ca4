/*
 * Runs a team-invite panel: it lists online or matching friends with invite buttons, marks the
 * ones already in the current team, and sends a typed numeric code to the server as a friend
 * request. GetTeamData, or a team-change notice while the panel is shown, stores the team id and
 * member list. InitFriendsData then asks the server for the friend list, and BindData rebuilds
 * pooled rows from the reply. Invite state is shared through GlobalData: dicFriendItemInvitePanel
 * maps player ids to rows, and ltFriendId and ltTimer are appended together as parallel lists.
 * Create must run before GetTeamData, because the listeners and the binding use the fields it
 * looks up.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using UnityEngineExt;

public class InvitePanel : UIControllerBase {
	private Transform mTransFriendItem;
	private Button mCloseDelBtn;
	private GameObject mFriendItem;
	private Button mInvitePanelClostBtn;
	private Transform mTransCode;
	private Button mBtnOK;
	private InputField mInputCode;
	private Button mBtnCopyCode;
	private Text mTextCurrentRoomCode;
	private Button mBtnCopyRoomCode;

	private bool m_bJoinRoom;
	/// <summary>
	/// Holds the current team members; BindData and CheckFriendItemState compare friend ids against
	/// it, so it must be set before a friend-list reply arrives.
	/// </summary>
	private RepeatedField<PlayerBattleInfo> friendList;
	/// <summary>
	/// Rows reused across refreshes; rows beyond the current eligible count are hidden rather than
	/// destroyed.
	/// </summary>
	private List<GameObject> mFriendItemList = new List<GameObject>();
	private long mTeamId;

	public override void Create ()
	{
		base.Create ();
		mTransCode = transform.Find("TransCode");
		mBtnCopyCode = mTransCode.Find("BtnCopyCode").GetComponent<Button> ();
		mInvitePanelClostBtn = transform.Find("InvitePanel/BtnCloseInvite").GetComponent<Button>();
		// The prefab is loaded once here and cloned by BindData as the pool grows.
		mFriendItem = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "InvitePanelItem");
		mTransFriendItem = transform.Find("InvitePanel/Text/InvitePanelListBg/ScrollView/InvitePanelList");
		mCloseDelBtn = transform.Find("InvitePanel/InvitePanelListBg/BtnCopyRoomCode").GetComponent<Button>();
		mInputCode = mTransCode.Find("InputField").GetComponent<InputField>();
		mBtnOK = mTransCode.Find("BtnOK").GetComponent<Button>();

		mTextCurrentRoomCode = mTransCode.Find("invite_txt").GetComponent<Text> ();
		// This looks up the same "BtnCopyCode" child as mBtnCopyCode, so AddListener attaches both
		// CopyCofanCode and OnJoinRoom to one button.
		mBtnCopyRoomCode = mTransCode.Find ("BtnCopyCode").GetComponent<Button> ();
	}

	private void AddListener()
	{
		// Clearing first keeps repeated GetTeamData calls from stacking duplicate handlers on the
		// same buttons.
		mCloseDelBtn.onClick.RemoveAllListeners ();
		mBtnCopyCode.onClick.RemoveAllListeners ();
		mBtnOK.onClick.RemoveAllListeners ();
		mInvitePanelClostBtn.onClick.RemoveAllListeners ();
		mBtnCopyRoomCode.onClick.RemoveAllListeners ();

		mInvitePanelClostBtn.onClick.AddListener (() => {
			DeepLink.Instance.TeamInvite();
		});

		mBtnCopyRoomCode.onClick.AddListener (CopyCofanCode);


		mBtnOK.onClick.AddListener (() => {
			InitCode();
		});

		mBtnCopyCode.onClick.AddListener (OnJoinRoom);

		mCloseDelBtn.onClick.AddListener(OnInvitePanelCloseBtnClick);
	}

	public override void Show ()
	{
		base.Show ();
		// These subscriptions are undone in Hide; the pairs must stay matched or a reopened panel
		// would handle each notification more than once.
		Singleton<PlayerManager>.Instance.onTeamInfoChanged.AddListener (PlayerManager_OnTeamInfoChanged);
		Singleton<PlayerManager>.Instance.onRefuseTeam.AddListener (PlayerManager_OnRefuseTeam);
	}

	public override void Hide ()
	{
		base.Hide ();
		Singleton<PlayerManager>.Instance.onTeamInfoChanged.RemoveListener (PlayerManager_OnTeamInfoChanged);
		Singleton<PlayerManager>.Instance.onRefuseTeam.RemoveListener (PlayerManager_OnRefuseTeam);
	}

	private void PlayerManager_OnRefuseTeam(NtfRefuseTeam obj){
		UIManager.ShowPopup (PopupType.HintPopup, obj.name + "拒绝了您的组队邀请");
	}

	/// <summary>
	/// Takes the new team id and members, then refetches the friend list so rows show who has
	/// joined.
	/// </summary>
	private void PlayerManager_OnTeamInfoChanged(NtfTeamInfoChange obj){
		mTeamId = obj.teamID;
		friendList = obj.battle_info;
		InitFriendsData ();
	}

	/// <summary>
	/// Stores team state, wires the buttons and starts the asynchronous friend-list fetch; rows
	/// change only when FriendListCallback runs.
	/// </summary>
	public void GetTeamData(long teamId, RepeatedField<PlayerBattleInfo> playerBattleInfoList){
		mTeamId = teamId;
		friendList = playerBattleInfoList;
		AddListener ();
		InitFriendsData ();
	}

	/// <summary>
	/// For each registered row whose player is in the team, shows the green joined label and hides
	/// the invite button, then drops that player from ltFriendId and ltTimer at the same index,
	/// since the click handler appends to both together.
	/// </summary>
	void CheckFriendItemState()
	{
		foreach (var id in GlobalData.instance.dicFriendItemInvitePanel.Keys)
		{

			for (int j = 0; j < friendList.Count; j++)
			{
				if (friendList[j].id == id)
				{
					GlobalData.instance.dicFriendItemInvitePanel[id].transform.Find("txt_invite").GetComponent<Text>().color = new Color(0, 181 / 255.0f, 85 / 255.0f);
					GlobalData.instance.dicFriendItemInvitePanel[id].transform.Find("txt_invite").GetComponent<Text>().text = "已加入";
					GlobalData.instance.dicFriendItemInvitePanel[id].transform.Find("imgBg").gameObject.SetActive(false);
					for (int i = 0; i < GlobalData.instance.ltFriendId.Count; i++)
					{
						if (GlobalData.instance.ltFriendId[i].id == id)
						{
							GlobalData.instance.ltFriendId.Remove(GlobalData.instance.ltFriendId[i]);
							GlobalData.instance.ltTimer.Remove(GlobalData.instance.ltTimer[i]);
						}
					}
				}
			}
		}
	}

	private void InitFriendsData()
	{
		ReqFriendList req = new ReqFriendList ();
		req.list_type = FriendListType.Friend_List;
		Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqFriendList,AckFriendList> (req, FriendListCallback);
	}

	void InitCode()
	{
		string inputCode = mInputCode.text;
		if (inputCode.Length > 0)
		{
			for(int i =0;i<inputCode.Length;i++)
			{
				// Accepts only the characters '0' to '9' (codes 48 to 57); for "12a4" the check
				// stops at 'a' and shows the hint without sending anything.
				if(inputCode[i]<48 || inputCode[i]>57)
				{
					mTextCurrentRoomCode.text = "★请输入10位数字!";
					return;
				}
			}
			// The digits are parsed as a player id; a digit string too large for a long makes
			// long.Parse throw an OverflowException.
			long id0 = long.Parse(inputCode);
			ProcessFriendRoom(id0);
			// The code panel closes right after the request is sent, before any reply.
			if(mTransCode.gameObject.activeSelf)
				mTransCode.gameObject.SetActive(false);
		}
		else
		{
			mTextCurrentRoomCode.text = "★请输入10位数字!";
			Debug.LogError("WRONG CODE!");
		}
	}

	private void ProcessFriendRoom(long playerId)
	{
		ReqProcessFriend req = new ReqProcessFriend ();
		req.id = playerId;
		req.operation = FriendOperation.NewRequest;
		Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqProcessFriend, AckProcessFriend> (req, AckProcessFriendRoomCallBack);
	}

	private void AckProcessFriendRoomCallBack(AckProcessFriend ack)
	{
		// Success refetches the friend list; an error code not listed here gives no feedback.
		switch (ack.error_code)
		{
		case FriendError.Success_Friend:
			InitFriendsData ();
			break;
		case FriendError.Friend_Exist:
			UIManager.ShowPopup(PopupType.HintPopup, "对方已经是您的好友");
			break;
		case FriendError.FriendNameNotExist:
			UIManager.ShowPopup(PopupType.HintPopup, "错误的战队码");
			break;
		case FriendError.InvalidArgument_Friend:
			UIManager.ShowPopup(PopupType.HintPopup, "不可以添加自己");
			break;
		}
	}

	private void FriendListCallback(AckFriendList ack) {
		// Replies for other list types are ignored.
		if (ack.list_type == FriendListType.Friend_List) {
			BindData(ack.friend_list);
		}
	}

	void OnInvitePanelCloseBtnClick()
	{
		UIManager.CloseUI (panelInfo);
		GameMain.PlaySound(GlobalVar.AudioId.Inside);

	}

	/// <summary>
	/// Clears the code field and hint and hides the code panel; this runs on the same button as
	/// CopyCofanCode.
	/// </summary>
	void OnJoinRoom()
	{
		mTextCurrentRoomCode.text = "";
		mInputCode.text = "";
		mTransCode.gameObject.SetActive(false);
	}

	private void BindData(RepeatedField<global::Protocols.FriendData> friend_list)
	{
		int i = 0;
		int cnt_effective = 0;//合法的可以邀请组队的人数
		// The first pass only counts eligible friends, so the pool can be sized before any row is
		// filled.
		for (int ii = 0; ii < friend_list.Count; ii++)
		{
			if (friend_list[ii].info.state == PlayerState.Online
				|| friend_list[ii].info.state == PlayerState.Matching)
				cnt_effective++;
		}

		// Example: with 5 friends, 3 of them online or matching, and a pool of 1, two rows are
		// added; with a pool of 4, row index 3 is hidden by the next loop.
		while (mFriendItemList.Count < cnt_effective)//列表太短，需要补充
		{
			GameObject _go = GameObject.Instantiate(mFriendItem);
			_go.transform.SetParent(mTransFriendItem, false);
			_go.transform.localScale = new Vector3(1, 1, 1);
			mFriendItemList.Add(_go);
		}

		for (int j = cnt_effective; j < mFriendItemList.Count; j++)
		{
			mFriendItemList[j].gameObject.SetActive(false);//过长的需要隐藏
		}

		// In this pass ii walks the reply and i walks the pool, advancing only for eligible
		// friends, so rows fill in reply order without gaps.
		for (int ii = 0; ii < friend_list.Count; ii++)
		{
			var playerInfo = friend_list[ii].info;
			if (playerInfo.state == PlayerState.Online
				|| playerInfo.state == PlayerState.Matching)
			{
				mFriendItemList[i].gameObject.SetActive(true);

				GameObject friendItem = mFriendItemList[i];

				i++;

				Image avatar = friendItem.transform.Find("Avatar").GetComponent<Image>();
				Text textName = friendItem.transform.Find("TextName").GetComponent<Text>();
				Text textLV = friendItem.transform.Find("TextLV").GetComponent<Text>();
				Text txt_title_en = friendItem.transform.Find("text_title/TopLevel").GetComponent<Text>();
				int rating = friend_list[ii].scoreDataOfSeason.rating;
				// A percentage of exactly 100 hides the title badge; any other value shows it,
				// with text and color from Utility.
				if (Utility.GetPercent(rating) == 100)
				{
					txt_title_en.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					txt_title_en.transform.parent.gameObject.SetActive(true);
					Utility.SetTOPTextColor(txt_title_en, Utility.GetPercent(rating), Utility.GetRankString(rating));
				}

				Text textInvite = friendItem.transform.Find("txt_invite").GetComponent<Text>();
				AvatarConfig playerIcon = ConfigManager.GetAvatarConfig(playerInfo.avatar);

				avatar.overrideSprite = AtlasManager.LoadSprite(playerIcon.IcoPath);
				textName.text = playerInfo.name;
				textLV.text = playerInfo.level.ToString();

				GameObject btn_invite = friendItem.transform.Find("imgBg").gameObject;

				// A friend already in ltFriendId gets the yellow sent label and no button;
				// otherwise the row is reset, because pooled rows keep text from earlier bindings.
				if (GlobalData.instance.ltFriendId.Contains(playerInfo))
				{
					textInvite.text = Utility.ColorText(Palette.Yellow_Common, "已发送");
					btn_invite.SetActive(false);
				}
				else
				{
					textInvite.text = "";
					btn_invite.SetActive(true);
				}

				// Team membership is checked after the sent state, so a friend who has joined ends
				// with the green joined label and no button.
				for (int jj = 0; jj < friendList.Count; jj++)
				{
					long id1 = friendList[jj].id;
					if (id1 == playerInfo.id)
					{
						textInvite.color = new Color(0, 181 / 255.0f, 85 / 255.0f);
						textInvite.text = "已加入";
						btn_invite.SetActive(false);
					}
				}

				// Copied into a local for each row, so each click handler sends the id of its own
				// friend.
				long playerId = playerInfo.id;
				// Rows are reused, so old click handlers are cleared before the new one is added.
				btn_invite.GetComponent<Button>().onClick.RemoveAllListeners();
				btn_invite.GetComponent<Button>().onClick.AddListener(() =>
				{
					GameMain.PlaySound(GlobalVar.AudioId.Inside);

					ReqInviteFriend req = new ReqInviteFriend();
					req.team_id = mTeamId;
					req.player_id = playerId;
					// On success, joined state is checked again; for an offline friend or a full
					// team, a hint is shown and the list is refreshed.
					Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqInviteFriend, AckInviteFriend>(req, ack =>
												{
													if (ack.msg == TeamError.Success_Team)
													{
														CheckFriendItemState();
													}
													else if (ack.msg == TeamError.NoPlayer_Team)
													{
														UIManager.ShowPopup(PopupType.HintPopup, "好友不在线");
														InitFriendsData();
													}
													else if (ack.msg == TeamError.Full_Team)
													{
														UIManager.ShowPopup(PopupType.HintPopup, "您的战队已满员");
														InitFriendsData();
													}
												});


					// The row is marked as sent at once, without waiting for the reply; the entry
					// for playerId is registered below during binding.
					if (GlobalData.instance.dicFriendItemInvitePanel.Count > 0)
					{
						Text inviteText = GlobalData.instance.dicFriendItemInvitePanel[playerId].transform.Find("txt_invite").GetComponent<Text>();
						inviteText.color = new Color(12f / 255, 186f / 255, 248f / 255);
						inviteText.text = "已发送";
						GlobalData.instance.dicFriendItemInvitePanel[playerId].GetComponent<Button>().interactable = false;
					}
					// The timer and the friend are appended together so both lists stay
					// index-aligned, which CheckFriendItemState relies on.
					GlobalData.instance.ltTimer.Add(GlobalData.instance.timer);
					GlobalData.instance.ltFriendId.Add(playerInfo);
					btn_invite.SetActive(false);
				});
				// The first row bound to a player id stays registered; later bindings of the same
				// id keep that row.
				if (!GlobalData.instance.dicFriendItemInvitePanel.ContainsKey(playerId))
				{
					GlobalData.instance.dicFriendItemInvitePanel.Add(playerId, friendItem);
				}
			}
		}
	}

	/// <summary>
	/// Plays the click sound, then starts the same team-invite deep link as the close-invite
	/// button.
	/// </summary>
	void CopyCofanCode(){
		GameMain.PlaySound(GlobalVar.AudioId.Inside);
		DeepLink.Instance.TeamInvite();
	}
}
