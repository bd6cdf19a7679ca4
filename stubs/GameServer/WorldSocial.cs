// Stand-in for the game's servers: the world server's social side: friends, chat, leaderboards, customer-service posts.
using System.Collections.Generic;
using System.Linq;
using Protocols;

partial class WorldServer
{
	readonly List<PostData> m_posts = new List<PostData>();

	void RegisterSocial()
	{
		On<ReqFriendList>(OnFriendList);
		On<ReqProcessFriend>(OnProcessFriend);
		On<ReqChat>(OnChat);
		On<ReqTopRank>(OnTopRank);
		On<ReqListPosts>(OnListPosts);
		On<ReqNewPost>(OnNewPost);
		On<ReqEditPost>(OnEditPost);
		On<ReqDeletePost>(OnDeletePost);
	}

	// ---- friends and chat

	FriendData Friend(long id, long time)
	{
		Player p = Players[id];
		ScoreData Score(ScoreCycle cycle) => p.Detail.score_list.FirstOrDefault(s => s.score_cycle == cycle && s.sub_mode == GameSubMode.ArenaMode);
		return new FriendData { info = p.Info, addTime = time, scoreDataOfWeek = Score(ScoreCycle.ScoreWeek), scoreDataOfSeason = Score(ScoreCycle.ScoreSeason) };
	}

	void OnFriendList(Player p, ReqFriendList req, ushort reqid)
	{
		var ack = new AckFriendList { list_type = req.list_type };
		var ids = req.list_type == FriendListType.Friend_List ? p.Friends
			: req.list_type == FriendListType.Friend_ApplyList ? p.Requests
			: p.Recent.Where(Players.ContainsKey).ToDictionary(id => id, id => 0L);
		ack.friend_list.Add(ids.Select(pair => Friend(pair.Key, pair.Value)));
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>
	/// Request, accept, refuse, unfriend between roles the server holds. Self or an unknown id, or
	/// accepting/refusing a request that was not made, or unfriending a non-friend, is
	/// InvalidArgument; the other role hears of it by NtfFriendNews (FriendChange).
	/// </summary>
	void OnProcessFriend(Player p, ReqProcessFriend req, ushort reqid)
	{
		var ack = new AckProcessFriend();
		Players.TryGetValue(req.id, out var other);
		int max = Host.Settings.MaxFriends;
		if (other == null || other == p) ack.error_code = FriendError.InvalidArgument_Friend;
		else if (req.operation == FriendOperation.NewRequest || req.operation == FriendOperation.AcceptRequst)
		{
			if (p.Friends.ContainsKey(other.Id)) ack.error_code = FriendError.Friend_Exist;
			else if (req.operation == FriendOperation.AcceptRequst && !p.Requests.ContainsKey(other.Id)) ack.error_code = FriendError.InvalidArgument_Friend;
			else if (p.Friends.Count >= max) ack.error_code = FriendError.SelfFriendList_Full;
			else if (other.Friends.Count >= max) ack.error_code = FriendError.TargetFriendList_Full;
			else if (req.operation == FriendOperation.NewRequest) other.Requests[p.Id] = Host.Now;
			else
			{
				p.Requests.Remove(other.Id);
				other.Requests.Remove(p.Id);
				p.Friends[other.Id] = other.Friends[p.Id] = Host.Now;
			}
		}
		else if (req.operation == FriendOperation.RefuseRequest ? !p.Requests.Remove(other.Id) : !p.Friends.Remove(other.Id) || !other.Friends.Remove(p.Id))
			ack.error_code = FriendError.InvalidArgument_Friend;
		if (other != null && ack.error_code == FriendError.Success_Friend)
			Host.Push(other.Peer, new NtfFriendNews { player_id = p.Id, name = p.Info.name, news = FriendNews.FriendChange, friend_operation = req.operation });
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>To a friend only: chat news to the friend (keyed by the sender) and back to the sender (keyed by the friend, with the sender's name); success when the friend is online.</summary>
	void OnChat(Player p, ReqChat req, ushort reqid)
	{
		bool ok = p.Friends.ContainsKey(req.player_id) && req.message != "" && Players[req.player_id].Peer != null;
		if (ok)
		{
			Host.Push(Players[req.player_id].Peer, new NtfFriendNews { player_id = p.Id, name = p.Info.name, news = FriendNews.Chat, message = req.message });
			Host.Push(p.Peer, new NtfFriendNews { player_id = req.player_id, name = p.Info.name, news = FriendNews.Chat, message = req.message });
		}
		Host.Reply(p.Peer, new AckChat { success = ok }, reqid);
	}

	/// <summary>The top 100 roles by their score in that mode and cycle.</summary>
	void OnTopRank(Player p, ReqTopRank req, ushort reqid)
	{
		var ack = new AckTopRank { rank_type = req.rank_type };
		ack.list.Add(Players.Values
			.Select(other => (other, score: other.Detail.score_list.FirstOrDefault(s => s.sub_mode == req.rank_type && s.score_cycle == req.scoreType)))
			.Where(x => x.score != null)
			.OrderByDescending(x => x.score.score).ThenBy(x => x.other.Id).Take(100)
			.Select(x => new TopRankInfo { player_info = x.other.Info, score = x.score.score, updateTime = Host.Now }));
		Host.Reply(p.Peer, ack, reqid);
	}

	// ---- customer-service posts

	/// <summary>Topics (topicID -1 or 0) of this player in the section, newest first, filtered by type, state and time; else the posts of one topic in order; paged.</summary>
	void OnListPosts(Player p, ReqListPosts req, ushort reqid)
	{
		var ack = new AckListPosts();
		IEnumerable<PostData> posts;
		if (req.topicID <= 0)
		{
			long since = req.timeFrame switch
			{
				TimeFrame.Today => Host.Now - 86400000L,
				TimeFrame.BeforeYesterday => Host.Now - 3 * 86400000L,
				TimeFrame.OneWeek => Host.Now - 7 * 86400000L,
				_ => 0,
			};
			posts = m_posts.Where(x => x.postID == x.topicID && x.section == req.section && x.posterID == p.Id
					&& (req.postType == PostType.All_question || x.postType == req.postType)
					&& (req.topicState == PostState.None || x.topicState == req.topicState)
					&& (req.timeFrame == TimeFrame.AWeekAge ? x.updateTime < Host.Now - 7 * 86400000L : x.updateTime >= since))
				.OrderByDescending(x => x.updateTime);
		}
		else posts = m_posts.Where(x => x.topicID == req.topicID).OrderBy(x => x.replayIndex);
		posts = posts.Skip(req.pageStart);
		ack.list.Add(req.pageCount > 0 ? posts.Take(req.pageCount) : posts);
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>Why a post is refused, or SuccessPost: no title, title over 64, content over 1000, sooner than --post-interval seconds after the last.</summary>
	PostError Check(Player p, PostData post)
	{
		if (post == null || string.IsNullOrWhiteSpace(post.title)) return PostError.NoTitle;
		if (post.title.Length > 64) return PostError.TitleTooLong;
		if (post.brief.Length > 1000) return PostError.ContentTooLong;
		if (Host.Now - p.LastPost < Host.Settings.PostInterval * 1000L) return PostError.TooOften;
		return PostError.SuccessPost;
	}

	/// <summary>
	/// A new topic (topicID -1 or 0) or a reply to a held topic (else IllegalContent); a reply
	/// sets the topic's state and hints the topic's owner (and replyPlayerID) with NtfPostHint.
	/// </summary>
	void OnNewPost(Player p, ReqNewPost req, ushort reqid)
	{
		var ack = new AckNewPost { errorCode = Check(p, req.post) };
		PostData topic = req.post == null || req.post.topicID <= 0 ? null : m_posts.FirstOrDefault(x => x.postID == req.post.topicID && x.topicID == x.postID);
		if (ack.errorCode == PostError.SuccessPost && req.post.topicID > 0 && topic == null) ack.errorCode = PostError.IllegalContent;
		if (ack.errorCode == PostError.SuccessPost)
		{
			PostData post = req.post.Clone();
			post.postID = m_posts.Count == 0 ? 1 : m_posts.Max(x => x.postID) + 1;
			post.posterID = p.Id;
			post.posterName = p.Info.name;
			post.createTime = post.updateTime = p.LastPost = Host.Now;
			post.topicID = topic?.postID ?? post.postID;
			post.replyToID = topic?.postID ?? 0;
			post.replayIndex = m_posts.Count(x => x.topicID == post.topicID);
			post.topicState = post.postState;
			m_posts.Add(post);
			if (topic != null)
			{
				topic.topicState = post.postState;
				topic.updateTime = post.createTime;
				foreach (long id in new[] { topic.posterID, req.replyPlayerID }.Distinct())
					if (id != p.Id && Players.TryGetValue(id, out var owner))
						Host.Push(owner.Peer, new NtfPostHint { sections = { post.section }, topicIDs = { post.topicID } });
			}
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>Own posts only (else IllegalContent): title, content and type.</summary>
	void OnEditPost(Player p, ReqEditPost req, ushort reqid)
	{
		PostData post = req.post == null ? null : m_posts.FirstOrDefault(x => x.postID == req.post.postID && x.posterID == p.Id);
		var ack = new AckEditPost { errorCode = post == null ? PostError.IllegalContent : Check(p, req.post) };
		if (ack.errorCode == PostError.SuccessPost)
		{
			post.title = req.post.title;
			post.brief = req.post.brief;
			post.postType = req.post.postType;
			post.updateTime = p.LastPost = Host.Now;
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>Own posts only (else IllegalContent); a topic goes with its replies.</summary>
	void OnDeletePost(Player p, ReqDeletePost req, ushort reqid)
	{
		PostData post = m_posts.FirstOrDefault(x => x.postID == req.postID && x.posterID == p.Id);
		if (post != null) m_posts.RemoveAll(x => x == post || post.postID == post.topicID && x.topicID == post.postID);
		Host.Reply(p.Peer, new AckDeletePost { errorCode = post == null ? PostError.IllegalContent : PostError.SuccessPost }, reqid);
	}
}
