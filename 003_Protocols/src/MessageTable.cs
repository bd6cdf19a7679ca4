/*
 * Maps each protocol message type to a MessageDesc carrying a numeric message id and a print
 * level, and builds that map lazily on first request. Get creates the dictionary while it is still
 * null and fills it through Init, which calls Add once per type; every later Get returns that same
 * instance. Types are the keys, and ids are not unique: a request and its acknowledgement share
 * one id (ReqNewPost and AckNewPost are both 1001), so an id alone cannot tell them apart without
 * knowing the direction.
 */
using System;
using System.Collections.Generic;
using SharpServer;

namespace Protocols {

	public static class MessageTable {

		/// <summary>
		/// Null until the first Get, and afterwards holds one entry per registered type.
		/// Dictionary.Add rejects an existing key with ArgumentException, so a type listed twice in
		/// Init would make that first Get throw.
		/// </summary>
		private static Dictionary<System.Type, MessageDesc> map;

		/// <summary>
		/// Fills map in place and expects it to be non-null already. Get assigns the empty
		/// dictionary before calling this, and any other call order would fail on the first Add.
		/// The listing order has no effect on lookups, which is why the 211 and 212 entries can
		/// follow 266.
		/// </summary>
		private static void Init() {
			Add(typeof(ReqNewPost), 1001, 0);
			Add(typeof(AckNewPost), 1001, 0);
			Add(typeof(ReqDeletePost), 1002, 0);
			Add(typeof(AckDeletePost), 1002, 0);
			Add(typeof(ReqEditPost), 1003, 0);
			Add(typeof(AckEditPost), 1003, 0);
			Add(typeof(ReqListPosts), 1004, 0);
			Add(typeof(AckListPosts), 1004, 0);
			Add(typeof(NtfPostHint), 1005, 0);
			// Six entries store printLevel -1 where all others store 0: these two server reports,
			// the heartbeat, NtfLoadReady, NtfPlayerMove and NtfBattleData. This table only
			// records the value and does not act on it.
			Add(typeof(ReportWorldServerInfo), 1, -1);
			Add(typeof(ReportBattleServerInfo), 2, -1);
			Add(typeof(ReqPrepareLogin), 10, 0);
			Add(typeof(AckPrepareLogin), 10, 0);
			Add(typeof(NtfBattleStateToBS), 20, 0);
			Add(typeof(NtfBattleStateToWS), 21, 0);
			Add(typeof(ReqCheckVersion), 50, 0);
			Add(typeof(AckCheckVersion), 50, 0);
			Add(typeof(ReqPreRegister), 101, 0);
			Add(typeof(AckPreRegister), 101, 0);
			Add(typeof(ReqRegister), 102, 0);
			Add(typeof(AckRegister), 102, 0);
			Add(typeof(ReqPreLogin), 103, 0);
			Add(typeof(AckPreLogin), 103, 0);
			Add(typeof(ReqLogin), 104, 0);
			Add(typeof(AckLogin), 104, 0);
			Add(typeof(NtfRepeatLogin), 105, 0);
			Add(typeof(ReqGetVerifycode), 106, 0);
			Add(typeof(AckGetVerifycode), 106, 0);
			Add(typeof(ReqPreAccountUpgrade), 107, 0);
			Add(typeof(AckPreAccountUpgrade), 107, 0);
			Add(typeof(ReqAccountUpgrade), 108, 0);
			Add(typeof(AckAccountUpgrade), 108, 0);
			Add(typeof(ReqPreChangePassword), 109, 0);
			Add(typeof(AckPreChangePassword), 109, 0);
			Add(typeof(ReqChangePassword), 110, 0);
			Add(typeof(AckChangePassword), 110, 0);
			Add(typeof(ReqVerifyWorld), 111, 0);
			Add(typeof(AckVerifyWorld), 111, 0);
			Add(typeof(NtfPlayerInfo), 151, 0);
			Add(typeof(NtfVehicleList), 152, 0);
			Add(typeof(NtfAvatarList), 153, 0);
			Add(typeof(NtfEmojiList), 154, 0);
			Add(typeof(NtfEmojiUsing), 155, 0);
			Add(typeof(NtfScoreList), 156, 0);
			Add(typeof(NtfMedalList), 157, 0);
			Add(typeof(NtfCampaignList), 158, 0);
			Add(typeof(NtfBoxList), 159, 0);
			Add(typeof(NtfWingmanList), 160, 0);
			Add(typeof(NtfRankAwardList), 161, 0);
			Add(typeof(ReqCreateRole), 201, 0);
			Add(typeof(AckCreateRole), 201, 0);
			// One type carries both directions of the heartbeat under id 202, unlike the paired
			// Req/Ack types; ReqAckExitTeam (303) and ReqAckBurnItem (523) follow the same
			// pattern.
			Add(typeof(ReqAckHeartBeat), 202, -1);
			Add(typeof(ReqAckGuidance), 203, 0);
			Add(typeof(ReqPlayerInfo), 221, 0);
			Add(typeof(AckPlayerInfo), 221, 0);
			Add(typeof(ReqFriendList), 222, 0);
			Add(typeof(AckFriendList), 222, 0);
			Add(typeof(ReqProcessFriend), 223, 0);
			Add(typeof(AckProcessFriend), 223, 0);
			Add(typeof(ReqChat), 224, 0);
			Add(typeof(AckChat), 224, 0);
			Add(typeof(NtfFriendNews), 225, 0);
			Add(typeof(ReqTopRank), 241, 0);
			Add(typeof(AckTopRank), 241, 0);
			Add(typeof(ReqBuyItem), 251, 0);
			Add(typeof(AckBuyItem), 251, 0);
			Add(typeof(ReqSetEmojis), 252, 0);
			Add(typeof(AckSetEmojis), 252, 0);
			Add(typeof(ReqSelectVehicle), 253, 0);
			Add(typeof(AckSelectVehicle), 253, 0);
			Add(typeof(ReqSetVehiclePaint), 254, 0);
			Add(typeof(AckSetVehiclePaint), 254, 0);
			Add(typeof(ReqChangeNickAvatar), 255, 0);
			Add(typeof(AckChangeNickAvatar), 255, 0);
			Add(typeof(ReqSetWingman), 256, 0);
			Add(typeof(AckSetWingman), 256, 0);
			Add(typeof(ReqGetAward), 261, 0);
			Add(typeof(AckGetAward), 261, 0);
			Add(typeof(ReqGetMedalAward), 262, 0);
			Add(typeof(AckGetMedalAward), 262, 0);
			Add(typeof(NtfNewMedal), 263, 0);
			Add(typeof(NtfGetRankAward), 264, 0);
			Add(typeof(ReqOrderForm), 265, 0);
			Add(typeof(AckOrderForm), 265, 0);
			Add(typeof(ReqValidatingReceipt), 266, 0);
			Add(typeof(AckValidatingReceipt), 266, 0);
			Add(typeof(ReqSingleGameStart), 211, 0);
			Add(typeof(AckSingleGameStart), 211, 0);
			Add(typeof(ReqSingleGameEnd), 212, 0);
			Add(typeof(AckSingleGameEnd), 212, 0);
			Add(typeof(ReqCreateTeam), 301, 0);
			Add(typeof(AckCreateTeam), 301, 0);
			Add(typeof(ReqJoinTeam), 302, 0);
			Add(typeof(AckJoinTeam), 302, 0);
			Add(typeof(ReqAckExitTeam), 303, 0);
			Add(typeof(ReqInviteFriend), 304, 0);
			Add(typeof(AckInviteFriend), 304, 0);
			Add(typeof(NtfRefuseTeam), 306, 0);
			Add(typeof(NtfChangeBattleInfo), 307, 0);
			Add(typeof(NtfTeamInfoChange), 308, 0);
			Add(typeof(NtfTeamChat), 309, 0);
			Add(typeof(NtfTeamReady), 310, 0);
			Add(typeof(ReqTeamMatch), 311, 0);
			Add(typeof(AckTeamMatch), 311, 0);
			Add(typeof(ReqTeamQuitMatch), 312, 0);
			Add(typeof(NtfQuitMatch), 313, 0);
			Add(typeof(NtfBattleLoad), 314, 0);
			Add(typeof(ReqCreateBattle), 501, 0);
			Add(typeof(AckCreateBattle), 501, 0);
			Add(typeof(ReqJoinBattle), 502, 0);
			Add(typeof(AckJoinBattle), 502, 0);
			Add(typeof(NtfDestroyBattle), 504, 0);
			Add(typeof(ReqVerifyBattle), 511, 0);
			Add(typeof(AckVerifyBattle), 511, 0);
			Add(typeof(NtfLoadReady), 512, -1);
			Add(typeof(NtfBattleStart), 513, 0);
			Add(typeof(NtfLeaveBattle), 515, 0);
			Add(typeof(NtfReconnectBattle), 517, 0);
			Add(typeof(NtfPlayerMove), 521, -1);
			Add(typeof(NtfPickItem), 522, 0);
			Add(typeof(ReqAckBurnItem), 523, 0);
			Add(typeof(NtfStartUseItem), 524, 0);
			Add(typeof(NtfItemResult), 525, 0);
			Add(typeof(NtfItemDisappear), 526, 0);
			Add(typeof(NtfCollision), 527, 0);
			Add(typeof(NtfDoAction), 528, 0);
			Add(typeof(NtfEscape), 529, 0);
			Add(typeof(NtfDeath), 530, 0);
			Add(typeof(NtfRelive), 531, 0);
			Add(typeof(NtfTurbo), 532, 0);
			Add(typeof(NtfFinishLine), 540, 0);
			Add(typeof(NtfBattleEnd), 541, 0);
			Add(typeof(NtfKnockOutInfo), 542, 0);
			Add(typeof(NtfBattleData), 543, -1);
			Add(typeof(NtfChangeAIControl), 545, 0);
		}

		/// <summary>
		/// msgid is a ushort, so any id passed in must fit in 0 to 65535; the largest here is 1005.
		/// Each call creates a fresh MessageDesc, so no two types share a descriptor object.
		/// </summary>
		private static void Add(System.Type type, ushort msgid, int printLevel) {
			map.Add(type, new MessageDesc(){msgid = msgid, printLevel = printLevel});
		}

		/// <summary>
		/// Returns the live shared dictionary rather than a copy, so an entry one caller adds or
		/// removes is seen by every later caller.
		/// </summary>
		public static Dictionary<System.Type, MessageDesc> Get() {
			if (map == null) {
				map = new Dictionary<System.Type, MessageDesc>();
				Init();
			}
			return map;
		}
	}
}
