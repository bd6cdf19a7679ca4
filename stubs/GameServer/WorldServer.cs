// Stand-in for the game's servers: the world server (port from AckLogin, PlayerManager.cs): session, role, lists, lobby, shop, awards.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocols;
using SharpServer;

/// <summary>A role: what NtfPlayerInfo and the Ntf*List messages carry, the friends and the connection.</summary>
class Player
{
	public PlayerInfo Info;
	public PlayerData Data;
	/// <summary>The lists (vehicles, avatars, emoji packs, scores, medals, campaigns, boxes, wingmen, rank awards).</summary>
	public PlayerDetailData Detail = new PlayerDetailData();
	/// <summary>Friends and received friend requests: player id to the time they were added or asked.</summary>
	public Dictionary<long, long> Friends = new Dictionary<long, long>(), Requests = new Dictionary<long, long>();
	/// <summary>Recently played with (filled when a race forms).</summary>
	public HashSet<long> Recent = new HashSet<long>();
	public IPeer Peer;
	public long LastPost;
	public long Id => Info.id;
}

partial class WorldServer
{
	public readonly Host Host;
	public readonly Dictionary<long, Player> Players = new Dictionary<long, Player>();
	readonly AccountServer m_accounts;
	readonly Tables m_tables;
	readonly Random m_random;
	readonly Dictionary<string, (long player, string shopId, TransactionState state)> m_orders = new Dictionary<string, (long, string, TransactionState)>();
	long m_lastTick;
	/// <summary>When each open connection last sent something (Settings.IdleTimeout).</summary>
	readonly Dictionary<IPeer, long> m_lastHeard = new Dictionary<IPeer, long>();

	public WorldServer(AccountServer accounts, Tables tables)
	{
		m_accounts = accounts;
		m_tables = tables;
		m_random = new Random(Host.Settings.RandomSeed);
		accounts.HasRole = Players.ContainsKey;
		Host = new Host("world", Host.Settings.WorldPort, OnPeerEvent);
		Host.On<ReqVerifyWorld>(OnVerifyWorld);
		Host.On<ReqCreateRole>(OnCreateRole);
		// A verified connection beats before it has a role too (the client beats from AckVerifyWorld on).
		Host.On<ReqAckHeartBeat>((peer, req, reqid) => { if (peer.UserData is long) Host.Reply(peer, new ReqAckHeartBeat { ctime = req.ctime, stime = Host.Now }, reqid); });
		On<ReqAckGuidance>(OnGuidance);
		On<ReqSelectVehicle>(OnSelectVehicle);
		On<ReqChangeNickAvatar>(OnChangeNickAvatar);
		On<ReqPlayerInfo>(OnPlayerInfo);
		On<ReqBuyItem>(OnBuyItem);
		On<ReqSetVehiclePaint>(OnSetVehiclePaint);
		On<ReqSetWingman>(OnSetWingman);
		On<ReqSetEmojis>(OnSetEmojis);
		On<ReqGetAward>(OnGetAward);
		On<ReqGetMedalAward>(OnGetMedalAward);
		On<NtfGetRankAward>(OnGetRankAward);
		On<ReqOrderForm>(OnOrderForm);
		On<ReqValidatingReceipt>(OnValidatingReceipt);
		RegisterSocial();
		RegisterBattle();
	}

	/// <summary>Handlers for a verified connection with a role; anything else is dropped.</summary>
	void On<T>(Action<Player, T, ushort> handler) where T : Google.Protobuf.IMessage<T>, new()
	{
		Host.On<T>((peer, message, reqid) =>
		{
			if (peer.UserData is long id && Players.TryGetValue(id, out var player) && player.Peer == peer) handler(player, message, reqid);
			else Host.Log(peer.Address + " not verified or without a role: dropped");
		});
	}

	void OnPeerEvent(PeerEventType type, IPeer peer)
	{
		if (type == PeerEventType.Accept || type == PeerEventType.Receive) m_lastHeard[peer] = Host.Now;
		if (type == PeerEventType.Close) m_lastHeard.Remove(peer);
		if (type != PeerEventType.Close || !(peer.UserData is long id) || !Players.TryGetValue(id, out var player) || player.Peer != peer) return;
		player.Peer = null;
		player.Info.state = PlayerState.Offline;
		player.Info.afk_time = Host.Now;
		if (TeamOf(player) is Team team && team.State != TeamState.Gaming_team) Exit(player, team);
	}

	/// <summary>Once a second: connections idle past IdleTimeout are closed; trial aircraft that ran out are pushed as unusable.</summary>
	public void Tick()
	{
		if (Host.Now - m_lastTick < 1000) return;
		m_lastTick = Host.Now;
		if (Host.Settings.IdleTimeout > 0)
			foreach (IPeer peer in m_lastHeard.Where(e => Host.Now - e.Value > Host.Settings.IdleTimeout * 1000L).Select(e => e.Key).ToList())
			{
				Host.Log(peer.Address + " idle: closed");
				m_lastHeard.Remove(peer);
				peer.Close(false);
			}
		foreach (var p in Players.Values.Where(p => p.Peer != null))
			if (p.Detail.vehicle_list.Any(v => v.usable && v.expire_time != 0 && v.expire_time <= Host.Now)) { PushVehicles(p); PushInfo(p); }
	}

	// ---- session and role

	/// <summary>
	/// The token is the one AckLogin handed out. A second log-in of the same account sends the
	/// first connection NtfRepeatLogin and unbinds it (the client closes it itself). The lists go
	/// before the answer, which reads NtfPlayerInfo; roles is the role's name, empty without one.
	/// </summary>
	void OnVerifyWorld(IPeer peer, ReqVerifyWorld req, ushort reqid)
	{
		if (m_accounts.ByToken(req.id, req.token) == null)
		{
			Host.Reply(peer, new AckVerifyWorld { error_code = ConnectError.ReconnectFail_Connect }, reqid);
			return;
		}
		Players.TryGetValue(req.id, out var player);
		if (player != null && player.Peer != null && player.Peer != peer)
		{
			Host.Push(player.Peer, new NtfRepeatLogin { error_code = ConnectError.RepeatLogin_Connect });
			player.Peer.UserData = null;
		}
		peer.UserData = req.id;
		if (player != null) Bind(player, peer);
		Host.Reply(peer, new AckVerifyWorld { roles = player != null ? player.Info.name : "" }, reqid);
		if (player != null) ResumeBattle(player);
	}

	void Bind(Player player, IPeer peer)
	{
		player.Peer = peer;
		player.Info.state = PlayerState.Online;
		PushAll(player);
		foreach (long id in player.Friends.Keys)
			if (Players.TryGetValue(id, out var friend))
				Host.Push(friend.Peer, new NtfFriendNews { player_id = player.Id, name = player.Info.name, news = FriendNews.OnlineNow });
	}

	/// <summary>The aircraft must be a default one (AircraftConfig.IsDefault), the avatar a default one (AvatarConfig.Default).</summary>
	void OnCreateRole(IPeer peer, ReqCreateRole req, ushort reqid)
	{
		var ack = new AckCreateRole();
		if (!(peer.UserData is long id)) return;
		var defaultAircraft = m_tables.Rows("AircraftConfig").Where(r => Tables.Number(r, "IsDefault") == 1).Select(r => Tables.Text(r, "ID")).ToList();
		var defaultAvatars = m_tables.Rows("AvatarConfig").Where(r => Tables.Number(r, "Default") == 1).Select(r => Tables.Text(r, "ID")).ToList();
		if (Players.ContainsKey(id)) ack.error_code = RenameError.RoleExist;
		else if (NameError(req.name, null) is string error) { ack.error_code = RenameError.IllegalName; ack.error_result = error; }
		else if (req.avatar == "" || defaultAvatars.Count > 0 && !defaultAvatars.Contains(req.avatar)) ack.error_code = RenameError.NoneAvatar;
		else if (req.vehicle_id == "" || defaultAircraft.Count > 0 && !defaultAircraft.Contains(req.vehicle_id))
		{
			ack.error_code = RenameError.IllegalName;
			ack.error_result = "unknown aircraft " + req.vehicle_id;
		}
		else
		{
			var player = NewPlayer(id, req.name, req.avatar, req.sex, new[] { req.vehicle_id }, defaultAvatars);
			Bind(player, peer);
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>Why a name is refused, or null: empty, longer than 16, or another role's.</summary>
	string NameError(string name, Player self)
	{
		if (string.IsNullOrWhiteSpace(name)) return "empty name";
		if (name.Length > 16) return "name longer than 16";
		if (Players.Values.Any(p => p != self && p.Info.name == name)) return "name taken";
		return null;
	}

	Player NewPlayer(long id, string name, string avatar, int sex, IEnumerable<string> vehicles, IEnumerable<string> avatars)
	{
		var player = new Player
		{
			Info = new PlayerInfo { id = id, name = name, avatar = avatar, sex = sex, level = 1 },
			Data = new PlayerData { gold = Host.Settings.StartGold, diamond = Host.Settings.StartDiamond },
		};
		foreach (string v in vehicles) player.Detail.vehicle_list.Add(NewVehicle(v));
		foreach (string a in avatars.Append(avatar).Distinct()) player.Detail.avatar_list.Add(new AvatarData { id = a });
		foreach (ScoreCycle cycle in ScoreCycles)
			foreach (GameSubMode mode in new[] { GameSubMode.IndividualMode, GameSubMode.TeamMode, GameSubMode.ArenaMode })
				player.Detail.score_list.Add(new ScoreData { score_cycle = cycle, sub_mode = mode, scoreRoundPerDay = (int)m_tables.Const("ScoreRoundPerDay", 0) });
		Players[id] = player;
		Select(player, player.Detail.vehicle_list[0]);
		Host.Log("role " + name + " for player " + id);
		return player;
	}

	static VehicleData NewVehicle(string id)
	{
		var vehicle = new VehicleData { id = id, usable = true };
		vehicle.paint_list.Add(new PaintData());
		return vehicle;
	}

	/// <summary>
	/// test@test.com and friend@test.com, password test1234, with roles Tester (guidance done,
	/// 5000 gold, 500 diamonds, a box, an unclaimed medal) and Wingmate (two aircraft, 40 experience), the season and week then
	/// closed on their scores (CloseRankCycles); ids from the tables where they have rows.
	/// </summary>
	public void SeedTestAccounts()
	{
		var aircraft = m_tables.Rows("AircraftConfig").Where(r => Tables.Number(r, "IsDefault") == 1).Select(r => Tables.Text(r, "ID")).DefaultIfEmpty("SJ-1").Take(1).ToList();
		var avatars = m_tables.Rows("AvatarConfig").Where(r => Tables.Number(r, "Default") == 1).Select(r => Tables.Text(r, "ID")).DefaultIfEmpty("1").ToList();
		var seeds = new[] { ("test@test.com", "Tester", 120, 30), ("friend@test.com", "Wingmate", 80, 10) };
		Player tester = null, wingmate = null;
		foreach (var (mail, name, season, week) in seeds)
		{
			Account account = m_accounts.Create(mail, AccountType.SelreZo, "test1234");
			Player p = NewPlayer(account.Id, name, avatars[0], 0, aircraft, avatars);
			tester = tester ?? p;
			wingmate = p;
			p.Data.flags = (long)PlayerFlags.GuidanceFinshed;
			foreach (var score in p.Detail.score_list)
			{
				score.score = score.score_cycle == ScoreCycle.ScoreSeason ? season : week;
				score.battle_nr = score.score / 10;
			}
		}
		if (Host.Settings.SeedFriends)
			foreach (Player p in Players.Values)
				foreach (Player other in Players.Values.Where(o => o != p)) p.Friends[other.Id] = Host.Now;
		// Both start with the first starter aircraft; Wingmate also holds the next aircraft, so the lobby's arrows have a choice.
		foreach (string extra in m_tables.Ids("AircraftConfig").Except(aircraft).Take(1)) wingmate.Detail.vehicle_list.Add(NewVehicle(extra));
		wingmate.Info.experience = 40;
		tester.Data.gold = 5000;
		tester.Data.diamond = 500;
		foreach (string box in m_tables.Ids("RandItemConfig").Take(1)) tester.Detail.boxID_List.Add(box);
		foreach (string medal in m_tables.Ids("MedalConfig").Take(1)) tester.Detail.medal_list.Add(new MedalData { id = medal, award_time = Host.Now });
		CloseRankCycles();
		foreach (string pack in m_tables.Ids("EmojiPackConfig").Take(1)) tester.Detail.emoji_list.Add(new EmojiData { id = pack });
	}

	// ---- pushes

	void PushAll(Player p)
	{
		PushInfo(p);
		PushVehicles(p);
		Host.Push(p.Peer, new NtfAvatarList { list = { p.Detail.avatar_list } });
		Host.Push(p.Peer, new NtfEmojiList { list = { p.Detail.emoji_list } });
		Host.Push(p.Peer, new NtfEmojiUsing { ids = p.Data.emojis_using });
		Host.Push(p.Peer, new NtfScoreList { list = { p.Detail.score_list } });
		Host.Push(p.Peer, new NtfMedalList { list = { p.Detail.medal_list } });
		Host.Push(p.Peer, new NtfCampaignList { list = { p.Detail.campaign_list } });
		Host.Push(p.Peer, new NtfWingmanList { list = { p.Detail.wingman_List } });
		Host.Push(p.Peer, new NtfBoxList { list = { p.Detail.boxID_List } });
		Host.Push(p.Peer, new NtfRankAwardList { list = { p.Detail.rankAward_list } });
	}

	/// <summary>The counts follow the lists; a run-out trial aircraft stops being usable and, if flown, the first usable one is selected.</summary>
	void PushInfo(Player p)
	{
		foreach (var v in p.Detail.vehicle_list) v.usable = v.expire_time == 0 || v.expire_time > Host.Now;
		var selected = p.Detail.vehicle_list.FirstOrDefault(v => v.id == p.Info.vehicle_id);
		if ((selected == null || !selected.usable) && p.Detail.vehicle_list.FirstOrDefault(v => v.usable) is VehicleData first) Select(p, first);
		p.Info.vehicle_nr = p.Detail.vehicle_list.Count(v => v.usable);
		p.Info.medal_nr = p.Detail.medal_list.Count;
		p.Info.campaignNr = p.Detail.campaign_list.Count;
		Host.Push(p.Peer, new NtfPlayerInfo { info = p.Info, data = p.Data });
	}

	void PushVehicles(Player p)
	{
		foreach (var v in p.Detail.vehicle_list) v.usable = v.expire_time == 0 || v.expire_time > Host.Now;
		Host.Push(p.Peer, new NtfVehicleList { list = { p.Detail.vehicle_list } });
	}

	void Select(Player p, VehicleData v)
	{
		p.Info.vehicle_id = v.id;
		p.Info.vehicle_index = p.Detail.vehicle_list.IndexOf(v);
		PaintData paint = v.paint_list[Math.Min(v.paint_index, v.paint_list.Count - 1)];
		p.Info.paint_id = paint.id;
		p.Info.paint_color = paint.current_color;
	}

	static VehicleData Vehicle(Player p, string id) => p.Detail.vehicle_list.FirstOrDefault(v => v.id == id);

	// ---- lobby and profile

	void OnGuidance(Player p, ReqAckGuidance req, ushort reqid)
	{
		if (req.guidance_finshed) p.Data.flags |= (long)PlayerFlags.GuidanceFinshed;
		PushInfo(p);
		Host.Reply(p.Peer, new ReqAckGuidance { guidance_finshed = (p.Data.flags & (long)PlayerFlags.GuidanceFinshed) != 0 }, reqid);
	}

	void OnSelectVehicle(Player p, ReqSelectVehicle req, ushort reqid)
	{
		VehicleData v = Vehicle(p, req.vehicle_id);
		var ack = new AckSelectVehicle();
		if (v == null) ack.error_code = ItemError.InvalidID;
		else if (!(v.expire_time == 0 || v.expire_time > Host.Now)) ack.error_code = ItemError.InvalidArgument;
		else { Select(p, v); PushInfo(p); }
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>The avatar must be one the player holds; an empty avatar keeps the old one.</summary>
	void OnChangeNickAvatar(Player p, ReqChangeNickAvatar req, ushort reqid)
	{
		var ack = new AckChangeNickAvatar();
		if (NameError(req.name, p) is string error) { ack.error_code = RenameError.IllegalName; ack.error_result = error; }
		else if (req.avatar != "" && !p.Detail.avatar_list.Any(a => a.id == req.avatar)) ack.error_code = RenameError.NoneAvatar;
		else
		{
			if (req.name != p.Info.name) p.Data.rename_time = Host.Now;
			p.Info.name = req.name;
			if (req.avatar != "") p.Info.avatar = req.avatar;
			PushInfo(p);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>Another role's info and scores; player_info stays empty for an unknown id.</summary>
	void OnPlayerInfo(Player p, ReqPlayerInfo req, ushort reqid)
	{
		var ack = new AckPlayerInfo();
		if (Players.TryGetValue(req.id, out var other))
		{
			ack.player_info = other.Info;
			ack.score_list.Add(other.Detail.score_list);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	// ---- hangar and shop

	/// <summary>
	/// Price text as the shop rows write it: a sign and a whole number, $ (or G) gold, ￥ (or D)
	/// diamonds, € real money.
	/// </summary>
	static bool ParsePrice(string text, out int gold, out int diamond, out int currency)
	{
		gold = diamond = currency = 0;
		if (string.IsNullOrEmpty(text) || !int.TryParse(text.Substring(1), out int n)) return false;
		switch (text[0])
		{
			case '$': case 'G': gold = n; return true;
			case '￥': case '¥': case 'D': diamond = n; return true;
			case '€': currency = n; return true;
			default: return false;
		}
	}

	/// <summary>A gold or diamond pack's size: the number after the "$" in its ItemID, as the coin panel reads it.</summary>
	static int PackSize(string itemId) => int.TryParse(itemId.Substring(itemId.IndexOf('$') + 1), out int n) ? n : 0;

	/// <summary>A trial length such as 3d or 12h, in milliseconds.</summary>
	static long TrialLength(string text)
	{
		if (string.IsNullOrEmpty(text) || !long.TryParse(text.Substring(0, text.Length - 1), out long n)) return 86400000;
		return char.ToLower(text[text.Length - 1]) == 'h' ? n * 3600000 : n * 86400000;
	}

	void OnBuyItem(Player p, ReqBuyItem req, ushort reqid)
	{
		var ack = new AckBuyItem { shop_id = req.shop_id, item_type = req.type, error_code = Buy(p, req) };
		ack.gold = p.Data.gold;
		ack.diamond = p.Data.diamond;
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>
	/// The row's price for the package (Price, TrialPrice, SuitPrice) must be the one the client
	/// sent; real-money rows go through ReqOrderForm. Gold and diamond packs count num times,
	/// anything else is bought once and only if not held (a trial aircraft can be bought for good).
	/// A suit adds the aircraft's paints (PaintConfig ids "aircraft_n"), a paint goes to its aircraft.
	/// </summary>
	ItemError Buy(Player p, ReqBuyItem req)
	{
		var row = m_tables.Row("ShopConfig", req.shop_id);
		if (row == null) return ItemError.InvalidID;
		string item = Tables.Text(row, "ItemID");
		bool trial = req.item_package == ItemPackage.Trial, suit = req.item_package == ItemPackage.Suit;
		string priceText = Tables.Text(row, trial ? "TrialPrice" : suit ? "SuitPrice" : "Price");
		bool pack = req.type == ItemType.Gold || req.type == ItemType.Diamond;
		if (Tables.Number(row, "Type") != (long)req.type || req.num <= 0 || !pack && req.num != 1) return ItemError.InvalidArgument;
		if (!ParsePrice(priceText, out int gold, out int diamond, out int currency) || currency > 0) return ItemError.InvalidArgument;
		if (req.gold_price != gold || req.diamond_price != diamond || req.currency_price != currency) return ItemError.PriceNotMatch;
		Action grant;
		VehicleData vehicle = Vehicle(p, req.type == ItemType.Paint && item.Contains('_') ? item.Substring(0, item.LastIndexOf('_')) : item);
		switch (req.type)
		{
			case ItemType.Gold:
			case ItemType.Diamond:
				int amount = PackSize(item) * req.num;
				if (amount <= 0) return ItemError.InvalidArgument;
				grant = () => { if (req.type == ItemType.Gold) p.Data.gold += amount; else p.Data.diamond += amount; };
				break;
			case ItemType.Vehicle:
				if (vehicle != null && (vehicle.expire_time == 0 || trial && vehicle.usable)) return ItemError.InvalidArgument;
				grant = () =>
				{
					if (vehicle == null) p.Detail.vehicle_list.Add(vehicle = NewVehicle(item));
					vehicle.expire_time = trial ? Host.Now + TrialLength(Tables.Text(row, "TrialTime")) : 0;
					if (suit)
						foreach (string paint in m_tables.Ids("PaintConfig").Where(id => id.StartsWith(item + "_") && !vehicle.paint_list.Any(x => x.id == id)))
							vehicle.paint_list.Add(new PaintData { id = paint });
					PushVehicles(p);
				};
				break;
			case ItemType.Paint:
				if (vehicle == null || vehicle.expire_time != 0 && vehicle.expire_time <= Host.Now || vehicle.paint_list.Any(x => x.id == item)) return ItemError.InvalidArgument;
				grant = () => { vehicle.paint_list.Add(new PaintData { id = item }); PushVehicles(p); };
				break;
			case ItemType.Emoji:
				if (p.Detail.emoji_list.Any(e => e.id == item)) return ItemError.InvalidArgument;
				grant = () => { p.Detail.emoji_list.Add(new EmojiData { id = item }); Host.Push(p.Peer, new NtfEmojiList { list = { p.Detail.emoji_list } }); };
				break;
			case ItemType.Wingman:
				if (p.Detail.wingman_List.Any(w => w.id == item)) return ItemError.InvalidArgument;
				grant = () => { p.Detail.wingman_List.Add(new WingmanData { id = item }); Host.Push(p.Peer, new NtfWingmanList { list = { p.Detail.wingman_List } }); };
				break;
			default:
				return ItemError.InvalidArgument;
		}
		if (p.Data.gold < (long)gold * req.num) return ItemError.LackOfGold;
		if (p.Data.diamond < (long)diamond * req.num) return ItemError.LackOfDiamond;
		p.Data.gold -= gold * req.num;
		p.Data.diamond -= diamond * req.num;
		grant();
		PushInfo(p);
		return ItemError.Success;
	}

	/// <summary>The paint must be one of the aircraft's (the empty id is its own paint); its colours are kept and it becomes the worn one.</summary>
	void OnSetVehiclePaint(Player p, ReqSetVehiclePaint req, ushort reqid)
	{
		VehicleData v = Vehicle(p, req.vehicle_id);
		PaintData paint = v == null || req.paintData == null ? null : v.paint_list.FirstOrDefault(x => x.id == req.paintData.id);
		var ack = new AckSetVehiclePaint();
		if (paint == null) ack.error_code = ItemError.InvalidID;
		else
		{
			paint.current_color = req.paintData.current_color;
			paint.perset_color0 = req.paintData.perset_color0;
			paint.perset_color1 = req.paintData.perset_color1;
			v.paint_index = v.paint_list.IndexOf(paint);
			PushVehicles(p);
			if (p.Info.vehicle_id == v.id) { Select(p, v); PushInfo(p); }
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>An empty wingman takes the aircraft's wingman off.</summary>
	void OnSetWingman(Player p, ReqSetWingman req, ushort reqid)
	{
		VehicleData v = Vehicle(p, req.vehicle_id);
		var ack = new AckSetWingman();
		if (v == null || req.wingman_id != "" && !p.Detail.wingman_List.Any(w => w.id == req.wingman_id)) ack.error_code = ItemError.InvalidID;
		else { v.wingmanID = req.wingman_id; PushVehicles(p); }
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>The loadout is "a|b|..." of emoji ids ("pack_n"); each one set must be of a pack held.</summary>
	void OnSetEmojis(Player p, ReqSetEmojis req, ushort reqid)
	{
		var ack = new AckSetEmojis();
		if (req.emoji_ids.Split('|').Any(e => e != "" && !p.Detail.emoji_list.Any(pack => e.StartsWith(pack.id + "_")))) ack.error_code = ItemError.InvalidID;
		else
		{
			p.Data.emojis_using = req.emoji_ids;
			Host.Push(p.Peer, new NtfEmojiUsing { ids = p.Data.emojis_using });
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	// ---- boxes, medals, rank awards

	/// <summary>
	/// Opens a held box: its RandItemConfig row's weights pick paint (AircraftSkinB/A/S), trial
	/// aircraft (AircraftTrialA/S) or emoji pack, among the kinds the shop has rows for; the award
	/// names a shop row not held yet, else a held one that comes as 100 gold. The tables give paints
	/// and aircraft no grade, so B, A and S draw from the same ones.
	/// </summary>
	void OnGetAward(Player p, ReqGetAward req, ushort reqid)
	{
		var ack = new AckGetAward();
		var row = m_tables.Row("RandItemConfig", req.award_id);
		if (!p.Detail.boxID_List.Contains(req.award_id) || row == null)
		{
			ack.error_code = ItemError.InvalidID;
			Host.Reply(p.Peer, ack, reqid);
			return;
		}
		p.Detail.boxID_List.Remove(req.award_id);
		// Each kind draws from the shop's rows of its type (the award names the shop row, as the client reads it); a paint only for an aircraft flown.
		long TypeOf(string kind) => (long)(kind.StartsWith("AircraftSkin") ? ItemType.Paint : kind.StartsWith("AircraftTrial") ? ItemType.Vehicle : ItemType.Emoji);
		string AircraftOf(string paint) => paint.Contains('_') ? paint.Substring(0, paint.LastIndexOf('_')) : "";
		var shop = m_tables.Rows("ShopConfig");
		List<Dictionary<string, string>> Candidates(string kind) => shop.Where(r => Tables.Number(r, "Type") == TypeOf(kind)
			&& (TypeOf(kind) != (long)ItemType.Paint || Vehicle(p, AircraftOf(Tables.Text(r, "ItemID"))) is VehicleData v && v.usable)).ToList();
		bool Held(Dictionary<string, string> r)
		{
			string id = Tables.Text(r, "ItemID");
			long type = Tables.Number(r, "Type");
			return type == (long)ItemType.Paint ? Vehicle(p, AircraftOf(id)).paint_list.Any(x => x.id == id)
				: type == (long)ItemType.Vehicle ? Vehicle(p, id) is VehicleData v && v.usable : p.Detail.emoji_list.Any(e => e.id == id);
		}
		string[] kinds = new[] { "AircraftSkinB", "AircraftSkinA", "AircraftSkinS", "AircraftTrialA", "AircraftTrialS", "EmojiPack" }.Where(k => Candidates(k).Count > 0).ToArray();
		long roll = m_random.NextInt64(Math.Max(1, kinds.Sum(k => Tables.Number(row, k))));
		string kind = kinds.FirstOrDefault(k => (roll -= Tables.Number(row, k)) < 0) ?? "";
		var choices = kind == "" ? new List<Dictionary<string, string>>() : Candidates(kind);
		// One not held yet if there is one; an item held already comes as 100 gold instead.
		var fresh = choices.Where(r => !Held(r)).ToList();
		var pick = fresh.Count > 0 ? fresh[m_random.Next(fresh.Count)] : choices.Count > 0 ? choices[m_random.Next(choices.Count)] : null;
		string item = Tables.Text(pick, "ItemID");
		var award = new AwardItem { item_id = Tables.Text(pick, "ID"), item_num = 1 };
		if (pick == null || Held(pick))
		{
			ack.gold = 100;
			p.Data.gold += 100;
		}
		else if (kind.StartsWith("AircraftSkin"))
		{
			Vehicle(p, AircraftOf(item)).paint_list.Add(new PaintData { id = item });
			PushVehicles(p);
		}
		else if (kind.StartsWith("AircraftTrial"))
		{
			award.trialTime = Tables.Text(pick, "TrialTime") != "" ? Tables.Text(pick, "TrialTime") : "1d";
			VehicleData v = Vehicle(p, item);
			if (v == null) p.Detail.vehicle_list.Add(v = NewVehicle(item));
			v.expire_time = Host.Now + TrialLength(award.trialTime);
			PushVehicles(p);
		}
		else
		{
			p.Detail.emoji_list.Add(new EmojiData { id = item });
			Host.Push(p.Peer, new NtfEmojiList { list = { p.Detail.emoji_list } });
		}
		if (pick != null) ack.award_list.Add(award);
		Host.Push(p.Peer, new NtfBoxList { list = { p.Detail.boxID_List } });
		PushInfo(p);
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>Once per medal held: MedalConfig.Award gold.</summary>
	void OnGetMedalAward(Player p, ReqGetMedalAward req, ushort reqid)
	{
		MedalData medal = p.Detail.medal_list.FirstOrDefault(m => m.id == req.medal_id);
		var ack = new AckGetMedalAward();
		if (medal == null) ack.error_code = ItemError.InvalidID;
		else if (medal.received) ack.error_code = ItemError.InvalidArgument;
		else
		{
			medal.received = true;
			p.Data.gold += (int)Tables.Number(m_tables.Row("MedalConfig", medal.id), "Award");
			Host.Push(p.Peer, new NtfMedalList { list = { p.Detail.medal_list } });
			PushInfo(p);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>A claim (no answer): a held rank award gives its RankAwardConfig gold and avatar.</summary>
	void OnGetRankAward(Player p, NtfGetRankAward ntf, ushort reqid)
	{
		RankAwardData award = p.Detail.rankAward_list.FirstOrDefault(a => a.id == ntf.configID);
		if (award == null) return;
		p.Detail.rankAward_list.Remove(award);
		var row = m_tables.Row("RankAwardConfig", award.id);
		p.Data.gold += (int)Tables.Number(row, "Gold");
		string avatar = Tables.Text(row, "Avatar");
		if (avatar != "" && !p.Detail.avatar_list.Any(a => a.id == avatar))
		{
			p.Detail.avatar_list.Add(new AvatarData { id = avatar });
			Host.Push(p.Peer, new NtfAvatarList { list = { p.Detail.avatar_list } });
		}
		Host.Push(p.Peer, new NtfRankAwardList { list = { p.Detail.rankAward_list } });
		PushInfo(p);
	}

	/// <summary>
	/// Closes the season and the week: the roles ranked by their individual score of the cycle,
	/// each one's share of the ranking (place / roles) picks the RankAwardConfig row of the cycle
	/// (season ids "98...", week ids "RA...") with the smallest Percent at or above it, an
	/// unclaimed award whose rating is the share in billionths (Utility.GetPercent's scale).
	/// </summary>
	void CloseRankCycles()
	{
		foreach (var (cycle, prefix) in new[] { (ScoreCycle.ScoreSeason, "98"), (ScoreCycle.ScoreWeek, "RA") })
		{
			var ranked = Players.Values.OrderByDescending(p => Score(p, GameSubMode.IndividualMode, cycle).score).ToList();
			for (int i = 0; i < ranked.Count; i++)
			{
				double share = (i + 1) / (double)ranked.Count;
				var row = m_tables.Rows("RankAwardConfig").Where(r => Tables.Text(r, "ID").StartsWith(prefix) && Tables.Number(r, "Percent") >= share * 100)
					.OrderBy(r => Tables.Number(r, "Percent")).FirstOrDefault();
				if (row != null) ranked[i].Detail.rankAward_list.Add(new RankAwardData { id = Tables.Text(row, "ID"), rating = (int)(share * 1e9) });
			}
		}
	}

	// ---- real-money diamonds

	/// <summary>An order for a diamond pack (ShopConfig Type 0); the store purchase follows on the client.</summary>
	void OnOrderForm(Player p, ReqOrderForm req, ushort reqid)
	{
		var row = m_tables.Row("ShopConfig", req.shopID);
		var ack = new AckOrderForm { transactionState = TransactionState.Parameter_transaction };
		if (row != null && Tables.Number(row, "Type") == (long)ItemType.Diamond)
		{
			ack.orderFormID_client = "order-" + (m_orders.Count + 1);
			ack.transactionState = TransactionState.New_transaction;
			ack.safe = true;
			m_orders[ack.orderFormID_client] = (p.Id, req.shopID, TransactionState.New_transaction);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>
	/// The billing stand-in pays nothing, so every receipt is refused: the order fails. An order
	/// that is unknown or another player's is Parameter.
	/// </summary>
	void OnValidatingReceipt(Player p, ReqValidatingReceipt req, ushort reqid)
	{
		var ack = new AckValidatingReceipt();
		if (!m_orders.TryGetValue(req.orderFormID_client, out var order) || order.player != p.Id) ack.transactionState = TransactionState.Parameter_transaction;
		else
		{
			ack.transactionState = TransactionState.Fail_transaction;
			m_orders[req.orderFormID_client] = (order.player, order.shopId, TransactionState.Fail_transaction);
		}
		Host.Reply(p.Peer, ack, reqid);
	}
}
