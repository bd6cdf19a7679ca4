// Stand-in for the game's servers: the battle server (port 20030, BattleRoom.cs): verify, loading, start, battle traffic, finish, end, leave, reconnect.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Protocols;
using SharpServer;

/// <summary>
/// A place in a race: a player or an AI plane (isAI, flown by the client of Owner), what the
/// server holds of its aircraft (hit points, energy and boost level, distance) and what it counted.
/// </summary>
class Seat
{
	public Battle Battle;
	public PlayerBattleInfo Info;
	public string Token;
	public IPeer Peer;
	public long Owner;
	public int Hp, Boost, Distance, Progress, Kills, Deaths, Escapes, Impacts, Rank = -1;
	public double Mp;
	public long FinishTime;
	/// <summary>Verified: connected once. Left: left for good. Reloading: sent the load again after a new log-in.</summary>
	public bool Verified, Left, Reloading, Dead;
	public long Id => Info.id;
	public bool IsAI => Info.isAI;
	public int MaxHp => Info.aircraft_param?.max_hp ?? 0;
	/// <summary>The client's Aircraft.MaxEnergy (boost_power); its charging speed is a hundredth of it.</summary>
	public int MaxMp => Info.aircraft_param?.boost_power ?? 0;
}

/// <summary>One race: the load notice each player got (with its own token), its seats, its times and its items.</summary>
class Battle
{
	public long Id, Created, Launch, FirstFinish, LastTick;
	public NtfBattleLoad Load;
	public List<Seat> Seats = new List<Seat>();
	public int RaceDistance, NextMedKit, KeeperHp;
	public bool Over;
	/// <summary>Power-up slot index to the server time it is back.</summary>
	public Dictionary<int, long> Items = new Dictionary<int, long>();
	/// <summary>The newest move of each mover since the last sync.</summary>
	public Dictionary<long, NtfPlayerMove> Moves = new Dictionary<long, NtfPlayerMove>();
	public Seat Seat(long id) => Seats.FirstOrDefault(s => s.Id == id);

	public NtfBattleLoad LoadFor(Seat s)
	{
		NtfBattleLoad load = Load.Clone();
		load.token = s.Token;
		return load;
	}
}

/// <summary>
/// Races made by the world server's matching. A player connects with the token of its
/// NtfBattleLoad; the race starts (NtfBattleStart, StartWaitTime ahead) once every connected player
/// loaded to 100 or a minute passed. Moves are passed on in NtfBattleData each MoveSyncInterval,
/// to everyone (the mover's own client too) with the energy and boost level the server holds: in
/// PvP the clients charge no energy themselves (Aircraft.ManageEnergy), so the server charges it
/// (EnergyChargePerSecond) and spends it while a plane boosts (NtfTurbo, BoostEnergyConsumPerSecond1/2);
/// a mover past the race's distance (the one the clients report when loading) finishes
/// (NtfFinishLine). Hits are judged here: NtfCollision and NtfItemResult go to everyone with the
/// hit points the server holds (collision damage as the client's own formula with full hurt,
/// item damage SkillConfig.Damage), and a plane at 0 dies (NtfDeath). The race ends
/// (NtfBattleEnd, results settled by the world server) when every seat finished, FinishWaitTime
/// after the first finish, --battle-time after the start, or when no player is connected.
/// </summary>
class BattleServer
{
	/// <summary>The keeper's unit id: apart from the seat ids (0-7 for AI planes, the player ids from 10001).</summary>
	public const long KeeperId = 1000;
	const long LoadTimeout = 60000;
	public readonly Host Host;
	public readonly Dictionary<long, Battle> Battles = new Dictionary<long, Battle>();
	readonly Tables m_tables;
	readonly WorldServer m_world;
	readonly Random m_random = new Random(Host.Settings.RandomSeed);
	long m_nextId = 1, m_lastSync;

	public BattleServer(Tables tables, WorldServer world)
	{
		m_tables = tables;
		m_world = world;
		world.Battles = this;
		Host = new Host("battle", Host.Settings.BattlePort, OnPeerEvent);
		Host.On<ReqVerifyBattle>(OnVerify);
		Host.On<ReqAckHeartBeat>((peer, req, reqid) => Host.Reply(peer, new ReqAckHeartBeat { ctime = req.ctime, stime = Host.Now }, reqid));
		On<NtfLoadReady>(OnLoadReady);
		On<NtfPlayerMove>(OnMove);
		On<NtfPickItem>(OnPickItem);
		On<NtfCollision>(OnCollision);
		On<NtfItemResult>(OnItemResult);
		On<NtfEscape>(OnEscape);
		On<NtfTurbo>((b, s, ntf) => { if (b.Seat(ntf.playerID) is Seat plane && plane.Mp > 0) plane.Boost = ntf.speedUpLeave; });
		On<NtfDeath>((b, s, ntf) => Die(b, b.Seat(ntf.idfrom), null, ntf.DeathType));
		On<NtfRelive>(OnRelive);
		On<ReqAckBurnItem>((b, s, ntf) => Send(b, ntf, null));
		On<NtfStartUseItem>((b, s, ntf) => Send(b, ntf, s));
		On<NtfItemDisappear>((b, s, ntf) => Send(b, ntf, s));
		On<NtfDoAction>((b, s, ntf) => Send(b, ntf, s));
		On<NtfLeaveBattle>((b, s, ntf) => Leave(s, true));
	}

	/// <summary>Handlers for a verified connection of a running race; anything else is dropped.</summary>
	void On<T>(Action<Battle, Seat, T> handler) where T : IMessage<T>, new()
	{
		Host.On<T>((peer, message, reqid) =>
		{
			if (peer.UserData is Seat s && s.Peer == peer && !s.Battle.Over) handler(s.Battle, s, message);
		});
	}

	/// <summary>To every connected player of the race but one.</summary>
	void Send<T>(Battle b, T message, Seat except) where T : IMessage
	{
		foreach (Seat s in b.Seats)
			if (s != except && s.Peer != null) Host.Push(s.Peer, message);
	}

	/// <summary>A race for these seats (players first, AI planes after, each with OwnerAIPlanes on its owner); each player gets a token.</summary>
	public Battle Create(GameSubMode mode, string map, int distance, int aiLevel, IList<PlayerBattleInfo> seats)
	{
		var b = new Battle { Id = m_nextId++, Created = Host.Now, RaceDistance = distance, KeeperHp = (int)m_tables.Const("KeeperBossHP", 5000) };
		b.Load = new NtfBattleLoad
		{
			gameSubMode = mode, map_id = map, distance = distance, server_time = (int)(Host.Now / 1000), battle_id = b.Id,
			battlesvr_ip = Host.Settings.Host, battlesvr_port = Host.Settings.BattlePort, AILevel = aiLevel, player_list = { seats },
		};
		foreach (PlayerBattleInfo info in seats)
			b.Seats.Add(new Seat
			{
				Battle = b, Info = info, Token = info.isAI ? null : Guid.NewGuid().ToString("N"), Hp = info.aircraft_param?.max_hp ?? 0,
				Owner = info.isAI ? seats.First(o => o.OwnerAIPlanes.Contains(info.id)).id : info.id,
			});
		Battles[b.Id] = b;
		Host.Log("battle " + b.Id + " on " + map + " (" + mode + "): " + string.Join(", ", seats.Select(i => i.id + (i.isAI ? " AI" : ""))));
		return b;
	}

	public Seat SeatOf(long playerId) => Battles.Values.SelectMany(b => b.Seats).FirstOrDefault(s => !s.IsAI && s.Id == playerId);

	void OnPeerEvent(PeerEventType type, IPeer peer)
	{
		if (type == PeerEventType.Close && peer.UserData is Seat s && s.Peer == peer)
		{
			s.Peer = null;
			if (!s.Battle.Over && !s.Left) Leave(s, false);
		}
	}

	/// <summary>
	/// The token of the player's NtfBattleLoad. A first connection is Success_Battle; a seat that
	/// was connected before is Reconnect_Success (still in the race scene) or, after a new log-in
	/// sent it the load again, Success_Battle; the others hear NtfReconnectBattle. A wrong token, a
	/// seat that left or a race that is over is Reconnect_Fail.
	/// </summary>
	void OnVerify(IPeer peer, ReqVerifyBattle req, ushort reqid)
	{
		Battles.TryGetValue(req.battle_id, out var b);
		Seat s = b?.Seat(req.player_id);
		var ack = new AckVerifyBattle();
		if (s == null || s.IsAI || s.Token != req.token || s.Left) ack.error_code = BattleError.Reconnect_Fail;
		else
		{
			if (s.Peer != null && s.Peer != peer) s.Peer.UserData = null;
			s.Peer = peer;
			peer.UserData = s;
			if (s.Verified)
			{
				ack.error_code = s.Reloading ? BattleError.Success_Battle : BattleError.Reconnect_Success;
				if (s.Reloading) s.Progress = 0;
				Send(b, new NtfReconnectBattle { player_id = s.Id, battle_id = b.Id, battleBeginTime = b.Launch, keeper_id = KeeperId }, s.Reloading ? s : null);
			}
			s.Verified = true;
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>Progress goes to everyone; a player who loaded the race again after a new log-in is sent into the running race.</summary>
	void OnLoadReady(Battle b, Seat s, NtfLoadReady ntf)
	{
		ntf.id = s.Id;
		s.Progress = ntf.progress;
		if (ntf.distance > 0) b.RaceDistance = ntf.distance;
		Send(b, ntf, null);
		if (s.Reloading && s.Progress >= 100 && b.Launch != 0)
		{
			s.Reloading = false;
			Host.Push(s.Peer, new NtfReconnectBattle { player_id = s.Id, battle_id = b.Id, battleBeginTime = b.Launch, keeper_id = KeeperId });
		}
	}

	void OnMove(Battle b, Seat s, NtfPlayerMove move)
	{
		Seat mover = b.Seat(move.mover);
		if (mover == null) return;
		mover.Distance = move.distance;
		b.Moves[mover.Id] = move;
		if (b.Launch != 0 && mover.Rank < 0 && b.RaceDistance > 0 && move.distance >= b.RaceDistance)
		{
			mover.Rank = b.Seats.Count(x => x.Rank >= 0);
			mover.FinishTime = Host.Now - b.Launch;
			if (b.FirstFinish == 0) b.FirstFinish = Host.Now;
			Send(b, new NtfFinishLine { idfrom = mover.Id, distance = b.RaceDistance, total_time = (int)mover.FinishTime, rank = mover.Rank }, null);
		}
	}

	/// <summary>
	/// A regular item is drawn from PowerUpRandConfig by the eater's place (R1 for the leader); the
	/// armour is given as asked and never comes back. A slot already taken is dropped.
	/// </summary>
	void OnPickItem(Battle b, Seat s, NtfPickItem ntf)
	{
		Seat eater = b.Seat(ntf.idfrom);
		if (eater == null || b.Items.TryGetValue(ntf.index, out long back) && back > Host.Now) return;
		bool armour = ntf.item_id == "I_item_powerup_armour";
		if (!armour)
		{
			string column = "R" + (Math.Min(b.Seats.Count(x => x.Distance > eater.Distance), 7) + 1);
			var weights = m_tables.Rows("PowerUpRandConfig").Select(r => (skill: Tables.Text(r, "SkillID"), weight: Tables.Number(r, column))).Where(x => x.weight > 0).ToList();
			long roll = m_random.NextInt64(Math.Max(1, weights.Sum(x => x.weight)));
			ntf.item_id = weights.FirstOrDefault(x => (roll -= x.weight) < 0).skill ?? ntf.item_id;
		}
		ntf.refreshtime = armour ? long.MaxValue : Host.Now + m_tables.Const("ItemRefreshGap", 10000);
		b.Items[ntf.index] = ntf.refreshtime;
		Send(b, ntf, null);
	}

	/// <summary>
	/// Damage Max{Collision,Rubbing,CollisionVehicle}Damage × strength / 1000 and the matching
	/// energy charge, by collitype (the client's CollisionDamageType order); a vehicle collision
	/// counts an impact for the other plane.
	/// </summary>
	void OnCollision(Battle b, Seat s, NtfCollision ntf)
	{
		Seat to = ntf.idto == null ? null : b.Seat(ntf.idto.object_guid), from = b.Seat(ntf.idfrom);
		if (to == null || to.Dead) return;
		int kind = Math.Clamp(ntf.collitype, 0, 2);
		string[] damage = { "MaxCollisionDamage", "MaxRubbingDamage", "MaxCollisionVehicleDamage" };
		string[] charge = { "MaxCollisionEnergyCharge", "MaxRubbingEnergyCharge", "MaxCollisionVehicleEngergyCharge" };
		to.Hp -= (int)(m_tables.Const(damage[kind], 0) * ntf.strength / 1000);
		to.Mp += (int)(m_tables.Const(charge[kind], 0) * ntf.strength / 1000);
		if (from != null && kind == 2) from.Impacts++;
		Fill(ntf.idto, to);
		Send(b, ntf, null);
		if (to.Hp <= 0) Die(b, to, from, DeathType.Normal_Death);
	}

	/// <summary>Each target hit on its own plane loses the skill's Damage (EMASK_DAMAGE) and TargetEnergyLose (EMASK_MP_CONSUME); the keeper from KeeperBossHP.</summary>
	void OnItemResult(Battle b, Seat s, NtfItemResult ntf)
	{
		var skill = m_tables.Row("SkillConfig", ntf.itemID);
		int hurt = (ntf.result_mask & EResultMask.EMASK_DAMAGE) != 0 ? (int)Tables.Number(skill, "Damage") : 0;
		int drain = (ntf.result_mask & EResultMask.EMASK_MP_CONSUME) != 0 ? (int)Tables.Number(skill, "TargetEnergyLose") : 0;
		var dead = new List<Seat>();
		bool keeperDown = false;
		foreach (PlayerResult r in ntf.idto)
		{
			Seat to = b.Seat(r.object_guid);
			if (r.object_guid == KeeperId)
			{
				r.hp = b.KeeperHp = Math.Max(0, b.KeeperHp - hurt);
				keeperDown = b.KeeperHp == 0;
			}
			if (to == null || to.Dead || r.wingmanIndex != -1) continue;
			to.Hp -= hurt;
			to.Mp = Math.Max(0, to.Mp - drain);
			Fill(r, to);
			if (to.Hp <= 0) dead.Add(to);
		}
		Send(b, ntf, null);
		foreach (Seat to in dead) Die(b, to, b.Seat(ntf.idfrom), DeathType.Normal_Death);
		if (keeperDown)
		{
			Send(b, new NtfDeath { idfrom = KeeperId, time = Host.Now, medKitID = --b.NextMedKit }, null);
			b.KeeperHp = (int)m_tables.Const("KeeperBossHP", 5000);
		}
	}

	static void Fill(PlayerResult r, Seat s)
	{
		r.hp = Math.Max(0, s.Hp);
		r.mp = (int)s.Mp;
		r.shield = 0;
	}

	/// <summary>Everyone hears of a death (with an armour pack id for the wreck, negative: the client numbers the map's power-ups from 1); the plane loses its boost and DeadEnergyLose, as on its client; its own client brings it back (NtfRelive).</summary>
	void Die(Battle b, Seat s, Seat killer, DeathType type)
	{
		if (s == null || s.Dead) return;
		s.Dead = true;
		s.Hp = 0;
		s.Boost = 0;
		s.Mp = Math.Max(0, s.Mp - m_tables.Const("DeadEnergyLose", 0));
		s.Deaths++;
		if (killer != null && killer != s) killer.Kills++;
		Send(b, new NtfDeath { idfrom = s.Id, time = Host.Now, medKitID = --b.NextMedKit, DeathType = type }, null);
	}

	void OnRelive(Battle b, Seat s, NtfRelive ntf)
	{
		Seat plane = b.Seat(ntf.idfrom);
		if (plane == null) return;
		plane.Dead = false;
		plane.Hp = plane.MaxHp;
		Send(b, ntf, s);
	}

	/// <summary>An escape costs EscapeEnergyConsum of the energy the plane's moves report; without it the escape fails.</summary>
	void OnEscape(Battle b, Seat s, NtfEscape ntf)
	{
		Seat plane = b.Seat(ntf.playerID);
		int cost = (int)m_tables.Const("EscapeEnergyConsum", 0);
		ntf.result = plane != null && plane.Mp >= cost;
		if (ntf.result)
		{
			plane.Mp -= cost;
			plane.Escapes++;
		}
		Send(b, ntf, null);
	}

	/// <summary>
	/// Everyone (the player too) hears NtfLeaveBattle. A player who left for good hands its plane
	/// and its AI planes to the first player still connected (NtfChangeAIControl to that one); a
	/// lost connection only hides the plane until the player comes back.
	/// </summary>
	void Leave(Seat s, bool forGood)
	{
		Battle b = s.Battle;
		Send(b, new NtfLeaveBattle { player_id = s.Id, battle_id = b.Id, onLoad = b.Launch == 0 }, null);
		if (!forGood) return;
		s.Left = true;
		if (s.Peer != null) s.Peer.UserData = null;
		s.Peer = null;
		m_world.LeftBattle(s.Id);
		Seat heir = b.Seats.FirstOrDefault(x => !x.IsAI && x.Peer != null);
		if (heir == null) return;
		var planes = b.Seats.Where(x => x.Owner == s.Id).ToList();
		foreach (Seat plane in planes) plane.Owner = heir.Id;
		Host.Push(heir.Peer, new NtfChangeAIControl { oldControler = s.Id, AIAirplaneID = { planes.Select(x => x.Id) } });
	}

	/// <summary>Each frame: the move sync, the start, the end.</summary>
	public void Tick()
	{
		long now = Host.Now;
		bool sync = now - m_lastSync >= m_tables.Const("MoveSyncInterval", 100);
		if (sync) m_lastSync = now;
		foreach (Battle b in Battles.Values.ToList())
		{
			if (b.Launch != 0 && now > b.Launch)
				foreach (Seat s in b.Seats.Where(x => !x.Dead && x.Rank < 0))
				{
					double seconds = (now - Math.Max(b.LastTick, b.Launch)) / 1000.0;
					s.Mp += s.Boost == 0 ? seconds * s.MaxMp / 100.0 * m_tables.Const("EnergyChargePerSecond", 0) : -seconds * m_tables.Const("BoostEnergyConsumPerSecond" + s.Boost, 0);
					if (s.Mp <= 0) s.Boost = 0;
					s.Mp = Math.Clamp(s.Mp, 0, s.MaxMp);
				}
			b.LastTick = now;
			if (sync && b.Moves.Count > 0)
			{
				foreach (NtfPlayerMove move in b.Moves.Values)
				{
					Seat mover = b.Seat(move.mover);
					move.mp = (int)mover.Mp;
					move.boost = mover.Boost;
				}
				Send(b, new NtfBattleData { moveList = { b.Moves.Values } }, null);
				b.Moves.Clear();
			}
			var connected = b.Seats.Where(x => !x.IsAI && x.Peer != null).ToList();
			if (b.Launch == 0 && (connected.Count > 0 && connected.All(x => x.Progress >= 100) || now - b.Created > LoadTimeout))
			{
				b.Launch = now + m_tables.Const("StartWaitTime", 3000);
				Send(b, new NtfBattleStart { launch_time = b.Launch, keeper_id = KeeperId }, null);
			}
			if (connected.Count == 0 && now - b.Created > LoadTimeout
				|| b.Launch != 0 && (b.Seats.All(x => x.Rank >= 0)
					|| b.FirstFinish != 0 && now - b.FirstFinish >= m_tables.Const("FinishWaitTime", 10000)
					|| now - b.Launch >= Host.Settings.BattleTime * 1000L))
				End(b);
		}
	}

	/// <summary>
	/// Places: the finishers in finish order, then the others by distance. The world server turns
	/// them into awards; every connected player gets the results and the awards.
	/// </summary>
	void End(Battle b)
	{
		b.Over = true;
		Battles.Remove(b.Id);
		var results = b.Seats.OrderBy(x => x.Rank < 0).ThenBy(x => x.Rank).ThenByDescending(x => x.Distance)
			.Select((x, i) => new BattleResult
			{
				id = x.Id, rank = i, camp = x.Info.camp, total_time = x.Rank >= 0 ? (int)x.FinishTime : 0, distance = x.Distance,
				kill = x.Kills, death = x.Deaths, impact = x.Impacts, escape = x.Escapes,
			}).ToList();
		var end = new NtfBattleEnd { launch_time = b.Launch, result = { results }, award = { m_world.SettleBattle(b, results) } };
		Host.Log("battle " + b.Id + " over");
		Send(b, end, null);
	}
}
