// Stand-in for the game's servers: the world server's battle side: teams, invites, matching, race settlement, campaign levels.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocols;

/// <summary>A team: its members in join order, the owner (always ready), the ready members, its state and its match.</summary>
class Team
{
	public long Id, Owner, MatchSince;
	public GameSubMode SubMode;
	public TeamState State;
	public string MapId = "";
	public List<long> Members = new List<long>();
	public HashSet<long> Ready = new HashSet<long>();
}

partial class WorldServer
{
	/// <summary>The team panel shows three places.</summary>
	const int TeamSize = 3;
	/// <summary>The score cycles a role keeps per sub mode, which a race adds to.</summary>
	static readonly ScoreCycle[] ScoreCycles = { ScoreCycle.ScoreSeason, ScoreCycle.ScoreWeek, ScoreCycle.Day };
	public BattleServer Battles;
	readonly Dictionary<long, Team> m_teams = new Dictionary<long, Team>();
	long m_nextTeamId = 1;

	void RegisterBattle()
	{
		On<ReqCreateTeam>(OnCreateTeam);
		On<ReqInviteFriend>(OnInviteFriend);
		On<ReqJoinTeam>(OnJoinTeam);
		On<NtfRefuseTeam>(OnRefuseTeam);
		On<NtfTeamReady>(OnTeamReady);
		On<NtfTeamChat>(OnTeamChat);
		On<NtfChangeBattleInfo>((p, ntf, reqid) => { if (TeamOf(p) is Team t && t.Id == ntf.teamID) PushTeam(t, null); });
		On<ReqTeamMatch>(OnTeamMatch);
		On<ReqTeamQuitMatch>(OnTeamQuitMatch);
		On<ReqAckExitTeam>(OnExitTeam);
		On<ReqSingleGameStart>(OnSingleGameStart);
		On<ReqSingleGameEnd>(OnSingleGameEnd);
	}

	Team TeamOf(Player p) => m_teams.Values.FirstOrDefault(t => t.Members.Contains(p.Id));

	/// <summary>The entry of that mode and cycle, added when missing.</summary>
	ScoreData Score(Player p, GameSubMode mode, ScoreCycle cycle)
	{
		ScoreData score = p.Detail.score_list.FirstOrDefault(s => s.sub_mode == mode && s.score_cycle == cycle);
		if (score == null) p.Detail.score_list.Add(score = new ScoreData { sub_mode = mode, score_cycle = cycle, scoreRoundPerDay = (int)m_tables.Const("ScoreRoundPerDay", 0) });
		return score;
	}

	/// <summary>AircraftAttrConfig "id_LVlevel" as the client's PlayerManager.GetAircraftParam reads it.</summary>
	AircraftParam Param(string aircraft, int level)
	{
		var row = m_tables.Row("AircraftAttrConfig", aircraft + "_LV" + level);
		int N(string field) => (int)Tables.Number(row, field);
		return new AircraftParam
		{
			max_hp = N("MaxHP"), max_speed = N("MaxSpeed"), max_acceleration = N("MaxAcceleration"), maneuverability = N("Maneuverability"),
			attack_speed = N("AttackSpeed"), boost_use = N("BoostUse"), aim_range = N("AimRange"), aim_lockTime = N("AimLockTime"),
			boost_power = N("BoostPower"), stability = N("Stability"), attack = N("Attack"),
		};
	}

	/// <summary>A member as the team panel and the race show it: the flown aircraft and paint, the season score of the team's mode, the emoji loadout (the others' AircraftTitle plays from it).</summary>
	PlayerBattleInfo BattleInfo(Player p, Team t) => new PlayerBattleInfo
	{
		id = p.Id, name = p.Info.name, avatar = p.Info.avatar, level = p.Info.level, score = Score(p, t.SubMode, ScoreCycle.ScoreSeason).score,
		isReady = p.Id == t.Owner || t.Ready.Contains(p.Id), teamPlayersCount = t.Members.Count, fightsOfTaday = p.Data.fightsOfTaday, canGetScore = true,
		aircraft_info = new AircraftInfo { aircraft_id = p.Info.vehicle_id, paint = p.Info.paint_id, color = p.Info.paint_color, wingman = Vehicle(p, p.Info.vehicle_id)?.wingmanID ?? "" },
		aircraft_param = Param(p.Info.vehicle_id, 0), firework = p.Data.emojis_using,
	};

	IEnumerable<PlayerBattleInfo> BattleInfos(Team t) => t.Members.Select(id => BattleInfo(Players[id], t));

	void PushTeam(Team t, Player except)
	{
		var ntf = new NtfTeamInfoChange { teamID = t.Id, owner = t.Owner, teamState = t.State, gameSubMode = t.SubMode, battle_info = { BattleInfos(t) } };
		foreach (long id in t.Members)
			if (id != except?.Id) Host.Push(Players[id].Peer, ntf);
	}

	void SetState(Player p) => p.Info.state = p.Peer == null ? PlayerState.Offline : TeamOf(p) is Team t ? (t.State == TeamState.Matching_team ? PlayerState.Matching : PlayerState.InTeam) : PlayerState.Online;

	// ---- teams

	/// <summary>A player in a team leaves it first.</summary>
	void OnCreateTeam(Player p, ReqCreateTeam req, ushort reqid)
	{
		if (TeamOf(p) is Team old) Exit(p, old);
		var t = new Team { Id = m_nextTeamId++, Owner = p.Id, SubMode = req.gameSubMode, Members = { p.Id } };
		m_teams[t.Id] = t;
		SetState(p);
		Host.Reply(p.Peer, new AckCreateTeam { teamID = t.Id, owner = t.Owner, battle_info = { BattleInfos(t) } }, reqid);
	}

	/// <summary>The invite reaches an online player as NtfFriendNews InviteGame with the team id.</summary>
	void OnInviteFriend(Player p, ReqInviteFriend req, ushort reqid)
	{
		m_teams.TryGetValue(req.team_id, out var t);
		Players.TryGetValue(req.player_id, out var other);
		var ack = new AckInviteFriend();
		if (t == null || !t.Members.Contains(p.Id)) ack.msg = TeamError.NoTeam_Team;
		else if (t.State != TeamState.Idle_Team) ack.msg = TeamError.StartGame_Team;
		else if (t.Members.Count >= TeamSize) ack.msg = TeamError.Full_Team;
		else if (other == null || other.Peer == null || t.Members.Contains(other.Id)) ack.msg = TeamError.NoPlayer_Team;
		else Host.Push(other.Peer, new NtfFriendNews { player_id = p.Id, name = p.Info.name, news = FriendNews.InviteGame, team_id = t.Id });
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>By invite or by the shared team code; a player in another team leaves it. The others hear NtfTeamInfoChange.</summary>
	void OnJoinTeam(Player p, ReqJoinTeam req, ushort reqid)
	{
		m_teams.TryGetValue(req.teamID, out var t);
		var ack = new AckJoinTeam { teamID = req.teamID };
		if (t == null) ack.msg = TeamError.NoTeam_Team;
		else if (t.State != TeamState.Idle_Team) ack.msg = TeamError.StartGame_Team;
		else if (!t.Members.Contains(p.Id) && t.Members.Count >= TeamSize) ack.msg = TeamError.Full_Team;
		else
		{
			if (TeamOf(p) is Team old && old != t) Exit(p, old);
			if (!t.Members.Contains(p.Id)) t.Members.Add(p.Id);
			SetState(p);
			ack.owner = t.Owner;
			ack.gameSubMode = t.SubMode;
			ack.battle_info.Add(BattleInfos(t));
			PushTeam(t, p);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	void OnRefuseTeam(Player p, NtfRefuseTeam ntf, ushort reqid)
	{
		if (!m_teams.TryGetValue(ntf.teamID, out var t)) return;
		foreach (long id in t.Members) Host.Push(Players[id].Peer, new NtfRefuseTeam { teamID = t.Id, name = p.Info.name });
	}

	void OnTeamReady(Player p, NtfTeamReady ntf, ushort reqid)
	{
		if (!(TeamOf(p) is Team t) || t.Id != ntf.team_id || t.State != TeamState.Idle_Team) return;
		if (ntf.confirmed) t.Ready.Add(p.Id);
		else t.Ready.Remove(p.Id);
		PushTeam(t, null);
	}

	/// <summary>To every member, the sender too (its own bubble comes from the echo).</summary>
	void OnTeamChat(Player p, NtfTeamChat ntf, ushort reqid)
	{
		if (!(TeamOf(p) is Team t) || t.Id != ntf.team_id) return;
		foreach (long id in t.Members) Host.Push(Players[id].Peer, new NtfTeamChat { team_id = t.Id, player_id = p.Id, msg = ntf.msg });
	}

	/// <summary>The owner starts matching when every member is ready; every member gets AckTeamMatch with the wait (--match-wait).</summary>
	void OnTeamMatch(Player p, ReqTeamMatch req, ushort reqid)
	{
		m_teams.TryGetValue(req.team_id, out var t);
		var ack = new AckTeamMatch();
		if (t == null || !t.Members.Contains(p.Id)) ack.error_code = TeamError.NoTeam_Team;
		else if (t.Owner != p.Id) ack.error_code = TeamError.NotOwner;
		else if (t.State == TeamState.Matching_team) ack.error_code = TeamError.InMatching;
		else if (t.State == TeamState.Gaming_team) ack.error_code = TeamError.StartGame_Team;
		else if (t.Members.Any(id => id != t.Owner && !t.Ready.Contains(id))) ack.error_code = TeamError.NotAllReady;
		else
		{
			t.State = TeamState.Matching_team;
			t.MatchSince = Host.Now;
			t.SubMode = req.gameSubMode;
			t.MapId = req.map_id;
			ack.wait_seconds = Host.Settings.MatchWait;
			foreach (long id in t.Members.Where(id => id != p.Id))
			{
				SetState(Players[id]);
				Host.Push(Players[id].Peer, ack);
			}
			SetState(p);
		}
		Host.Reply(p.Peer, ack, reqid);
	}

	void OnTeamQuitMatch(Player p, ReqTeamQuitMatch req, ushort reqid)
	{
		if (TeamOf(p) is Team t && t.Id == req.team_id && t.State == TeamState.Matching_team) StopMatch(t, MatchError.Quit);
	}

	void StopMatch(Team t, MatchError reason)
	{
		t.State = TeamState.Idle_Team;
		foreach (long id in t.Members)
		{
			SetState(Players[id]);
			Host.Push(Players[id].Peer, new NtfQuitMatch { failError = reason });
		}
	}

	void OnExitTeam(Player p, ReqAckExitTeam req, ushort reqid)
	{
		if (TeamOf(p) is Team t && t.Id == req.teamID) Exit(p, t);
		Host.Reply(p.Peer, new ReqAckExitTeam { teamID = req.teamID }, reqid);
	}

	/// <summary>A member leaving stops a running match (MemberLeave); the owner leaving closes the team (Close_team to the rest).</summary>
	void Exit(Player p, Team t)
	{
		if (t.State == TeamState.Matching_team) StopMatch(t, MatchError.MemberLeave);
		t.Members.Remove(p.Id);
		t.Ready.Remove(p.Id);
		if (p.Id == t.Owner || t.Members.Count == 0)
		{
			t.State = TeamState.Close_team;
			m_teams.Remove(t.Id);
		}
		PushTeam(t, null);
		foreach (long id in t.Members.Append(p.Id)) SetState(Players[id]);
		if (t.State == TeamState.Close_team) t.Members.Clear();
	}

	// ---- matching and races

	/// <summary>
	/// Each frame: teams that waited --match-wait seconds form races, oldest first, with the waiting
	/// teams of the same mode and map that fit; AI planes fill the race to ConstConfig.MaxPlayerWithAI
	/// (at most the client's 8 start places), each flown by a player's client in turn.
	/// </summary>
	public void TickTeams()
	{
		var waiting = m_teams.Values.Where(t => t.State == TeamState.Matching_team && Host.Now - t.MatchSince >= Host.Settings.MatchWait * 1000L)
			.OrderBy(t => t.MatchSince).ToList();
		int size = (int)Math.Clamp(m_tables.Const("MaxPlayerWithAI", 8), 1, 8);
		while (waiting.Count > 0)
		{
			Team first = waiting[0];
			var group = new List<Team>();
			foreach (Team t in waiting.Where(t => t.SubMode == first.SubMode && (t.MapId == "" || first.MapId == "" || t.MapId == first.MapId)))
				if (group.Sum(g => g.Members.Count) + t.Members.Count <= size || group.Count == 0) group.Add(t);
			waiting.RemoveAll(group.Contains);
			StartRace(group, size);
		}
	}

	void StartRace(List<Team> teams, int size)
	{
		GameSubMode mode = teams[0].SubMode;
		var maps = m_tables.Rows("MapConfig").Where(r => Tables.Number(r, "Enable") != 0).ToList();
		var mapRow = teams.Select(t => m_tables.Row("MapConfig", t.MapId)).FirstOrDefault(r => r != null) ?? (maps.Count > 0 ? maps[m_random.Next(maps.Count)] : null);
		var seats = new List<PlayerBattleInfo>();
		for (int i = 0; i < teams.Count; i++)
			foreach (long id in teams[i].Members)
			{
				PlayerBattleInfo info = BattleInfo(Players[id], teams[i]);
				info.camp = mode == GameSubMode.TeamMode ? i : seats.Count;
				seats.Add(info);
			}
		int players = seats.Count;
		var aircraft = m_tables.Ids("AircraftConfig").ToList();
		var avatars = m_tables.Ids("AvatarConfig").ToList();
		for (int i = players; i < size; i++)
		{
			PlayerBattleInfo owner = seats[(i - players) % players];
			string plane = aircraft.Count > 0 ? aircraft[m_random.Next(aircraft.Count)] : owner.aircraft_info.aircraft_id;
			owner.OwnerAIPlanes.Add(i);
			seats.Add(new PlayerBattleInfo
			{
				id = i, isAI = true, isReady = true, name = Tables.Text(m_tables.Row("AircraftConfig", plane), "ShowName"), level = owner.level,
				avatar = avatars.Count > 0 ? avatars[m_random.Next(avatars.Count)] : owner.avatar, camp = mode == GameSubMode.TeamMode ? owner.camp : i,
				aircraft_info = new AircraftInfo { aircraft_id = plane }, aircraft_param = Param(plane, 0),
			});
		}
		int distance = (int)(m_tables.Const("BaseSpeed", 10) * (mapRow != null && double.TryParse(Tables.Text(mapRow, "AvgTime"), out double avg) ? avg : 150));
		int aiLevel = (int)Math.Min(10, seats.Take(players).Average(s => s.level));
		Battle b = Battles.Create(mode, Tables.Text(mapRow, "ID"), distance, aiLevel, seats);
		foreach (Team t in teams)
		{
			t.State = TeamState.Gaming_team;
			t.Ready.Clear();
		}
		foreach (Seat s in b.Seats.Where(s => !s.IsAI))
		{
			Player p = Players[s.Id];
			p.Info.state = PlayerState.PvpGaming;
			p.Recent.UnionWith(b.Seats.Where(x => !x.IsAI && x.Id != p.Id).Select(x => x.Id));
			Host.Push(p.Peer, b.LoadFor(s));
		}
	}

	/// <summary>After a new log-in during the player's race, the load notice again (the battle server then brings it back in).</summary>
	void ResumeBattle(Player p)
	{
		if (Battles?.SeatOf(p.Id) is Seat s && !s.Left && !s.Battle.Over)
		{
			s.Reloading = true;
			p.Info.state = PlayerState.PvpGaming;
			Host.Push(p.Peer, s.Battle.LoadFor(s));
		}
	}

	public void LeftBattle(long id)
	{
		if (Players.TryGetValue(id, out var p)) SetState(p);
	}

	/// <summary>
	/// Awards by place from BattleAwardConfig "BattleAward{place}" (Gold, Exp, Score; ScoreInMatch
	/// as the result's point), without the row 10 gold and experience and 1 score per plane beaten;
	/// only finishers get them, players who left get none. The mode's season and week scores, the
	/// day's fights, wins and medals follow; the teams are idle again.
	/// </summary>
	public List<BattleAward> SettleBattle(Battle b, IList<BattleResult> results)
	{
		var awards = new List<BattleAward>();
		GameSubMode mode = b.Load.gameSubMode;
		foreach (BattleResult r in results)
		{
			var row = m_tables.Row("BattleAwardConfig", "BattleAward" + (r.rank + 1));
			int beaten = results.Count - 1 - r.rank;
			r.point = (int)Tables.Number(row, "ScoreInMatch");
			Seat s = b.Seat(r.id);
			if (s.IsAI || s.Left || !Players.TryGetValue(r.id, out var p)) continue;
			bool finished = r.total_time > 0;
			var award = new BattleAward { id = p.Id, rank = r.rank, win_team = (int)results[0].camp };
			if (finished)
			{
				award.gold = row != null ? (int)Tables.Number(row, "Gold") : 10 * beaten;
				award.exp = row != null ? (int)Tables.Number(row, "Exp") : 10 * beaten;
				award.score = row != null ? (int)Tables.Number(row, "Score") : beaten;
				if (row != null) award.prizes.Add(Tables.Text(row, "ID"));
				// A day's scoring rounds (ScoreRoundPerDay): once used up, a race gives no score. The day's entry shows them too.
				ScoreData season = Score(p, mode, ScoreCycle.ScoreSeason);
				if (season.scoreRoundPerDayUsed < season.scoreRoundPerDay) season.scoreRoundPerDayUsed++;
				else award.score = 0;
				Score(p, mode, ScoreCycle.Day).scoreRoundPerDayUsed = season.scoreRoundPerDayUsed;
			}
			p.Data.gold += award.gold;
			AddExperience(p, award.exp);
			p.Data.fightsOfTaday++;
			award.fightsOfTaday = p.Data.fightsOfTaday;
			foreach (ScoreCycle cycle in ScoreCycles)
			{
				ScoreData score = Score(p, mode, cycle);
				score.score += award.score;
				score.battle_nr++;
				score.play_time += r.total_time / 1000;
			}
			p.Info.play_time += r.total_time / 1000;
			if (r.rank == 0) p.Info.firstNr++;
			if (mode == GameSubMode.TeamMode && r.camp == results[0].camp) p.Info.teamVictoryNr++;
			award.medals.Add(NewMedals(p, r.kill));
			Host.Push(p.Peer, new NtfScoreList { list = { p.Detail.score_list } });
			PushInfo(p);
			awards.Add(award);
		}
		foreach (Team t in m_teams.Values.Where(t => t.State == TeamState.Gaming_team && t.Members.Any(id => b.Seat(id) != null)).ToList())
		{
			t.State = TeamState.Idle_Team;
			PushTeam(t, null);
		}
		foreach (Seat s in b.Seats.Where(s => !s.IsAI && Players.ContainsKey(s.Id))) SetState(Players[s.Id]);
		return awards;
	}

	/// <summary>Experience fills the level's LevelConfig "EXP_n" UpExp, then the next level starts (while there is one).</summary>
	void AddExperience(Player p, int exp)
	{
		p.Info.experience += exp;
		for (var row = m_tables.Row("LevelConfig", "EXP_" + p.Info.level);
			row != null && Tables.Number(row, "UpExp") > 0 && p.Info.experience >= Tables.Number(row, "UpExp") && m_tables.Row("LevelConfig", "EXP_" + (p.Info.level + 1)) != null;
			row = m_tables.Row("LevelConfig", "EXP_" + p.Info.level))
		{
			p.Info.experience -= (int)Tables.Number(row, "UpExp");
			p.Info.level++;
		}
	}

	/// <summary>
	/// Enabled MedalConfig rows not held whose count reaches Value: Common counts wins (first
	/// places), PVE campaign levels with stars, Finish races flown (season battles), Kill this
	/// battle's kills; other types are not counted here. Each new one is announced (NtfNewMedal).
	/// </summary>
	List<string> NewMedals(Player p, int kills)
	{
		var won = new List<string>();
		foreach (var row in m_tables.Rows("MedalConfig"))
		{
			string id = Tables.Text(row, "ID");
			if (Tables.Number(row, "Enable") == 0 || p.Detail.medal_list.Any(m => m.id == id)) continue;
			long count = (MedalType)Tables.Number(row, "MedalType") switch
			{
				MedalType.Common => p.Info.firstNr,
				MedalType.PVE => p.Detail.campaign_list.Count(c => c.basic_stars > 0),
				MedalType.Finish => p.Detail.score_list.Where(s => s.score_cycle == ScoreCycle.ScoreSeason).Sum(s => s.battle_nr),
				MedalType.Kill => kills,
				_ => -1,
			};
			if (count < Math.Max(1, Tables.Number(row, "Value"))) continue;
			p.Detail.medal_list.Add(new MedalData { id = id, award_time = Host.Now });
			Host.Push(p.Peer, new NtfNewMedal { playerID = p.Id, medal_id = id });
			won.Add(id);
		}
		if (won.Count > 0) Host.Push(p.Peer, new NtfMedalList { list = { p.Detail.medal_list } });
		return won;
	}

	// ---- campaign levels

	int Stars(CampaignData c) => c.basic_stars + c.extra_stars1 + c.extra_stars2;

	/// <summary>
	/// As the level list opens them: the stage is enabled and the player's stars reach its
	/// StarNeeded, and the level is the first of its stage (in CampaignConfig order, the event
	/// level "MultipleLevel" apart) or the level before it has a star.
	/// </summary>
	bool Open(Player p, Dictionary<string, string> level)
	{
		var stage = m_tables.Row("CampaignStageConfig", Tables.Text(level, "Stage"));
		if (stage != null && (Tables.Number(stage, "Enable") == 0 || p.Detail.campaign_list.Sum(Stars) < Tables.Number(stage, "StarNeeded"))) return false;
		var levels = m_tables.Rows("CampaignConfig").Where(r => Tables.Text(r, "ID") != "MultipleLevel").ToList();
		int i = levels.IndexOf(level);
		if (i <= 0 || Tables.Text(levels[i - 1], "Stage") != Tables.Text(level, "Stage")) return true;
		return p.Detail.campaign_list.FirstOrDefault(c => c.id == Tables.Text(levels[i - 1], "ID")) is CampaignData before && Stars(before) > 0;
	}

	void OnSingleGameStart(Player p, ReqSingleGameStart req, ushort reqid)
	{
		var level = m_tables.Row("CampaignConfig", req.campaign_id);
		var ack = new AckSingleGameStart();
		if (level == null || !Open(p, level)) ack.error_code = BattleError.LackCondition_Single;
		else p.Info.state = PlayerState.PveGaming;
		Host.Reply(p.Peer, ack, reqid);
	}

	/// <summary>The star conditions the result can tell: a win, kills, deaths (at most Value); others are not met.</summary>
	static bool Met(string condition, long value, BattleResult r) => condition switch
	{
		"VICTORY" => r.total_time > 0,
		"KILLNUM" => r.kill >= value,
		"SURVIVENUM" or "DAMAGESELFNUM" => r.death <= value,
		_ => false,
	};

	/// <summary>
	/// total_time above 0 is a win, 0 a loss, -1 a quit (nothing recorded). A win gives AwardGold and
	/// AwardExp and the stars met (Star1-3 basic, Star4 and Star5 the two extras; strafe and lead levels by Value1-5); the level keeps
	/// its best stars and adds the seconds flown.
	/// </summary>
	void OnSingleGameEnd(Player p, ReqSingleGameEnd req, ushort reqid)
	{
		var level = m_tables.Row("CampaignConfig", req.singleID);
		BattleResult r = req.result ?? new BattleResult();
		var award = new BattleAward { id = p.Id, rank = r.rank };
		SetState(p);
		if (level != null && r.total_time >= 0 && Open(p, level))
		{
			if (r.total_time > 0)
			{
				// Strafe and lead levels grade their kill rate or lead time against Value1-5 in order, as the client does.
				string mode = Tables.Text(level, "SubMode");
				bool Star(int n) => mode == "StrafeMode" || mode == "PioneerMode"
					? Enumerable.Range(1, n).All(k => (mode == "StrafeMode" ? r.kill_rate : r.lead_time) >= Tables.Number(level, "Value" + k))
					: Met(Tables.Text(level, "Star" + n), Tables.Number(level, "Value" + n), r);
				award.basic_stars = Enumerable.Range(1, 3).Count(Star);
				award.extra_stars1 = Star(4) ? 1 : 0;
				award.extra_stars2 = Star(5) ? 1 : 0;
				award.gold = (int)Tables.Number(level, "AwardGold");
				award.exp = (int)Tables.Number(level, "AwardExp");
			}
			CampaignData c = p.Detail.campaign_list.FirstOrDefault(x => x.id == req.singleID);
			if (c == null) p.Detail.campaign_list.Add(c = new CampaignData { id = req.singleID });
			c.basic_stars = Math.Max(c.basic_stars, award.basic_stars);
			c.extra_stars1 = Math.Max(c.extra_stars1, award.extra_stars1);
			c.extra_stars2 = Math.Max(c.extra_stars2, award.extra_stars2);
			c.play_time += r.total_time;
			p.Info.play_time += r.total_time;
			p.Data.gold += award.gold;
			AddExperience(p, award.exp);
			award.medals.Add(NewMedals(p, r.kill));
			Host.Push(p.Peer, new NtfCampaignList { list = { p.Detail.campaign_list } });
			PushInfo(p);
		}
		Host.Reply(p.Peer, new AckSingleGameEnd { award = award }, reqid);
	}
}
