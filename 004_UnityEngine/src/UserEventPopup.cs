/*
 * Shows a popup of action buttons aimed at another player: chat, send a friend request, remove a
 * friend, or view their info. Create wires each button to a handler that plays a sound, sends a
 * request or opens another UI, and then closes this popup. GetData must run before use: it stores
 * the target player, shows only the requested buttons and moves the button group to the given
 * position. Friend actions go through ReqFriendOperation, whose reply picks a hint popup or asks
 * the social panel to refresh.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public class UserEventPopup : UIControllerBase
{
	private long halfPlayerId;
	private PlayerInfo m_PlayerInfo;

	private SocialPanel m_socialPanel;

	private Transform btnGroup;

	private Dictionary<UserEventPopupType, Transform> btnDic = new Dictionary<UserEventPopupType, Transform>();

	private List<UserEventPopupType> toggleType;

	public override void Create()
	{
		base.Create();
		btnGroup = transform.Find("BtnGroup");
		// Enum values 0 to 3 map by index to the children named Btn0 to Btn3 under BtnGroup.
		for (int i = 0; i < 4; i++)
		{
			btnDic.Add((UserEventPopupType)i, btnGroup.Find("Btn" + i));
		}
		btnDic[UserEventPopupType.Chat].GetComponent<Button>().onClick.AddListener(delegate
		{
			GameMain.PlaySound(GlobalVar.AudioId.Inside);
			UIManager.ShowUI(UIInfo.SocialChatPanel, true);
			SocialChat component = UIManager.GetController(UIInfo.SocialChatPanel).GetComponent<SocialChat>();
			component.ShowChat(m_PlayerInfo, m_socialPanel);
			UIManager.CloseUI(UIInfo.UserEventPopup, null);
		});
		btnDic[UserEventPopupType.AddFriend].GetComponent<Button>().onClick.AddListener(delegate
		{
			GameMain.PlaySound(GlobalVar.AudioId.Inside);
			ReqFriendOperation(FriendOperation.NewRequest, halfPlayerId);
			UIManager.CloseUI(UIInfo.UserEventPopup, null);
		});
		btnDic[UserEventPopupType.DeleteFriend].GetComponent<Button>().onClick.AddListener(delegate
		{
			GameMain.PlaySound(GlobalVar.AudioId.Inside);
			// Unfriend is sent only if the user confirms the choice popup, but this popup closes
			// at once either way.
			UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("删除好友后彼此都不能查看对方数据"), delegate
			{
				ReqFriendOperation(FriendOperation.Unfriend, halfPlayerId);
			}, null, true);
			UIManager.CloseUI(UIInfo.UserEventPopup, null);
		});
		btnDic[UserEventPopupType.ShowPlayerInfo].GetComponent<Button>().onClick.AddListener(delegate
		{
			GameMain.PlaySound(GlobalVar.AudioId.Appear);
			ReqPlayerInfo queryPlayerInfo = new ReqPlayerInfo();
			queryPlayerInfo.id = halfPlayerId;
			// The reply comes back later in this callback, after the popup has already closed
			// below; a null player_info shows an error hint instead of the info panel.
			Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqPlayerInfo, AckPlayerInfo>(queryPlayerInfo, delegate(AckPlayerInfo ack)
			{
				if (ack.player_info == null)
				{
					UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("服务器数据异常,操作无效"));
				}
				else
				{
					UIManager.ShowUI(UIInfo.UserInfoPanel, true);
					// Takes the panel from m_currentController, relying on ShowUI having just made
					// UserInfoPanel the current controller.
					UserInfoPanel component = UIManager.Instance.m_currentController.GetComponent<UserInfoPanel>();
					component.SetUserInfoPanel(ack.player_info, ack.score_list);
				}
			});
			UIManager.CloseUI(UIInfo.UserEventPopup, null);
		});
		// Clicking the popup's own background also closes it.
		GetComponent<Button>().onClick.AddListener(delegate
		{
			UIManager.CloseUI(UIInfo.UserEventPopup, null);
			GameMain.PlaySound(GlobalVar.AudioId.Inside);
		});
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	private void InitBtnState()
	{
		foreach (KeyValuePair<UserEventPopupType, Transform> item in btnDic)
		{
			item.Value.gameObject.SetActive(false);
		}
		for (int i = 0; i < toggleType.Count; i++)
		{
			btnDic[toggleType[i]].gameObject.SetActive(true);
		}
		// Walks BtnGroup's children from the last down to index 1 and hides the Line of the last
		// active one, so the bottom visible button has no separator; child 0 is never checked.
		int num = base.transform.Find("BtnGroup").childCount - 1;
		while (num > 0)
		{
			GameObject gameObject = base.transform.Find("BtnGroup").GetChild(num).gameObject;
			if (gameObject.activeSelf)
			{
				if ((bool)gameObject.transform.Find("Line"))
				{
					gameObject.transform.Find("Line").gameObject.SetActive(false);
				}
				break;
			}
			num--;
		}
	}

	public void GetData(List<UserEventPopupType> btnIndex, PlayerInfo playerInfo, Vector3 vec, long teamId = 0L, SocialPanel socialPanel = null)
	{
		toggleType = btnIndex;
		// The player's id, not teamId, is what the friend and info requests send.
		halfPlayerId = playerInfo.id;
		m_PlayerInfo = playerInfo;
		InitBtnState();
		btnGroup.position = vec;
		m_socialPanel = socialPanel;
	}

	private void ReqFriendOperation(FriendOperation type, long teamId)
	{
		ReqProcessFriend reqFriend = new ReqProcessFriend();
		reqFriend.operation = type;
		reqFriend.id = teamId;
		// The reply's error code picks the feedback; codes not listed below show nothing.
		Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqProcessFriend, AckProcessFriend>(reqFriend, delegate(AckProcessFriend ack)
		{
			string text = string.Empty;
			Debug.Log("ReqFriendOperation-type:" + type.ToString() + "  erroe:" + ack.error_code.ToString());
			switch (ack.error_code)
			{
			// Friend_Exist shows an empty hint for operations other than NewRequest and AcceptRequst.
			case FriendError.Friend_Exist:
				if (type == FriendOperation.NewRequest)
				{
					text = StringManager.GetString("已发送请求");
				}
				else if (type == FriendOperation.AcceptRequst)
				{
					text = StringManager.GetString("您输入的ID已是好友");
				}
				UIManager.ShowPopup(PopupType.HintPopup, text);
				break;
			case FriendError.Success_Friend:
				// After a successful unfriend, the social panel given to GetData, if any, re-sends
				// its request so its list updates; other successful operations show no hint.
				if ((bool)m_socialPanel && type == FriendOperation.Unfriend)
				{
					m_socialPanel.SendReq();
				}
				break;
			case FriendError.FriendNameNotExist:
				UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("您输入的ID不存在，请重新输入"));
				break;
			case FriendError.InvalidArgument_Friend:
				UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("申请无效,将删除该申请"));
				break;
			}
		});
	}
}
