using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chat with one friend, the screen at UIInfo.SocialChatPanel. The history shown is the chat news
/// PlayerManager keeps for that friend (up to 50); a sent line comes back from the server as chat
/// news too, so the list is redrawn from PlayerManager whenever chat news for this friend arrives.
/// </summary>
public class SocialChat : UIControllerBase
{
	private Text m_nameText;
	private Transform m_content;
	private GameObject m_messageItem;
	private InputField m_input;

	private PlayerInfo m_friend;
	private SocialPanel m_socialPanel;

	// Pooled message rows; extra rows are hidden, never destroyed.
	private List<GameObject> m_items = new List<GameObject>();

	public override void Create()
	{
		base.Create();
		m_nameText = transform.Find("Title/Name").GetComponent<Text>();
		m_content = transform.Find("ChatList/Viewport/Content");
		m_messageItem = m_content.Find("MessageItem").gameObject;
		m_messageItem.SetActive(false);
		m_input = transform.Find("Bottom/InputField").GetComponent<InputField>();
		transform.Find("Bottom/SendBtn").GetComponent<Button>().onClick.AddListener(OnSendClicked);
		transform.Find("Title/CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseClicked);
	}

	public override void Show()
	{
		base.Show();
		Singleton<PlayerManager>.Instance.onFriendNews.AddListener(OnFriendNews);
	}

	public override void Hide()
	{
		base.Hide();
		Singleton<PlayerManager>.Instance.onFriendNews.RemoveListener(OnFriendNews);
	}

	/// <summary>
	/// Opens the chat with info; socialPanel, when given, is refreshed on close so its unread
	/// counts match.
	/// </summary>
	public void ShowChat(PlayerInfo info, SocialPanel socialPanel)
	{
		m_friend = info;
		m_socialPanel = socialPanel;
		m_nameText.text = info.name;
		m_input.text = string.Empty;
		RefreshMessages();
	}

	private void RefreshMessages()
	{
		// Everything shown counts as read.
		Singleton<PlayerManager>.Instance.MessageCount.Remove(m_friend.id);

		List<NtfFriendNews> messages;
		if (!Singleton<PlayerManager>.Instance.ChatData.TryGetValue(m_friend.id, out messages))
		{
			messages = new List<NtfFriendNews>();
		}
		while (m_items.Count < messages.Count)
		{
			GameObject item = Instantiate(m_messageItem);
			item.transform.SetParent(m_content, false);
			m_items.Add(item);
		}
		for (int i = 0; i < m_items.Count; i++)
		{
			m_items[i].SetActive(i < messages.Count);
			if (i < messages.Count)
			{
				m_items[i].transform.Find("Name").GetComponent<Text>().text = messages[i].name;
				m_items[i].transform.Find("Text").GetComponent<Text>().text = messages[i].message;
			}
		}
	}

	private void OnFriendNews(NtfFriendNews ntf)
	{
		if (ntf.news == FriendNews.Chat && m_friend != null && ntf.player_id == m_friend.id)
		{
			RefreshMessages();
		}
	}

	private void OnSendClicked()
	{
		GameMain.PlaySound(GlobalVar.AudioId.Inside);
		if (m_friend == null || string.IsNullOrEmpty(m_input.text))
		{
			return;
		}
		ReqChat req = new ReqChat();
		req.player_id = m_friend.id;
		req.message = m_input.text;
		m_input.text = string.Empty;
		Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqChat, AckChat>(req, ack =>
		{
			if (!ack.success)
			{
				UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("Social_ChatFailed"));
			}
		}, 5f);
	}

	private void OnCloseClicked()
	{
		GameMain.PlaySound(GlobalVar.AudioId.Inside);
		UIManager.CloseUI(panelInfo);
		if (m_socialPanel != null)
		{
			m_socialPanel.RefreshFriendPanel();
		}
	}
}
