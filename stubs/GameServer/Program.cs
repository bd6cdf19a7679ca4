// Stand-in for the game's servers (version, account, world, battle, update files): options, the shared log and the loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Google.Protobuf;
using SharpServer;

/// <summary>
/// Every option, from the command line (<c>--name value</c>, or <c>--name</c> alone for true) or from
/// a settings file (<c>--settings FILE</c>: <c>name=value</c> lines, <c>#</c> comments). Later ones win.
/// </summary>
class Settings
{
	public string Host = "127.0.0.1";
	public int VersionPort = 20000, AccountPort = 20010, WorldPort = 20020, BattlePort = 20030, UpdatePort = 20080;
	/// <summary>The folder served on UpdatePort (the client's ChannelConfig.UpdateDomain); empty: Assets/StreamingAssets above the working folder.</summary>
	public string UpdateRoot;
	/// <summary>Seconds a team waits in matching before its match forms; seconds a race may run before it ends.</summary>
	public int MatchWait = 3, BattleTime = 300;
	/// <summary>AckCheckVersion: at or above current is up to date, at or above oldest an optional update, below it a forced one.</summary>
	public string CurrentVersion = "1.0.0", OldestVersion = "1.0.0";
	/// <summary>Maintaining answers VersionError.Maintaining and refuses log-ins; MaintenanceIn announces one N minutes ahead.</summary>
	public bool Maintaining;
	public int MaintenanceIn, MaintenanceDuration = 60;
	/// <summary>Empty: a random 4-digit code per request, printed in the log.</summary>
	public string VerifyCode = "";
	/// <summary>Seconds the world server waits for anything from a connection before it closes it; 0: never.</summary>
	public int IdleTimeout;
	public int VerifyCodeInterval = 30, PostInterval, StartGold = 1000, StartDiamond = 100, MaxFriends = 50, RandomSeed = 1;
	/// <summary>The folder holding Config/LogicClass.xml (the client's Assets/StreamingAssets/1).</summary>
	public string ConfigRoot;
	public bool Seed = true, Quiet;
	/// <summary>The seeded accounts start as friends (a team invite goes to friends only).</summary>
	public bool SeedFriends;

	public static Settings Parse(string[] args)
	{
		var s = new Settings();
		for (int i = 0; i < args.Length; i++)
		{
			if (!args[i].StartsWith("--")) throw new ArgumentException("unknown argument " + args[i]);
			string name = args[i].Substring(2);
			string value = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : "true";
			if (name == "settings")
			{
				foreach (string raw in File.ReadAllLines(value))
				{
					string line = raw.Trim();
					int eq = line.IndexOf('=');
					if (line.Length > 0 && !line.StartsWith("#") && eq > 0) s.Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
				}
			}
			else s.Set(name, value);
		}
		return s;
	}

	void Set(string name, string value)
	{
		switch (name)
		{
			case "host": Host = value; break;
			case "version-port": VersionPort = int.Parse(value); break;
			case "account-port": AccountPort = int.Parse(value); break;
			case "world-port": WorldPort = int.Parse(value); break;
			case "battle-port": BattlePort = int.Parse(value); break;
			case "update-port": UpdatePort = int.Parse(value); break;
			case "update-root": UpdateRoot = value; break;
			case "match-wait": MatchWait = int.Parse(value); break;
			case "battle-time": BattleTime = int.Parse(value); break;
			case "current-version": CurrentVersion = value; break;
			case "oldest-version": OldestVersion = value; break;
			case "maintaining": Maintaining = bool.Parse(value); break;
			case "maintenance-in": MaintenanceIn = int.Parse(value); break;
			case "maintenance-duration": MaintenanceDuration = int.Parse(value); break;
			case "verify-code": VerifyCode = value; break;
			case "idle-timeout": IdleTimeout = int.Parse(value); break;
			case "verify-code-interval": VerifyCodeInterval = int.Parse(value); break;
			case "post-interval": PostInterval = int.Parse(value); break;
			case "start-gold": StartGold = int.Parse(value); break;
			case "start-diamond": StartDiamond = int.Parse(value); break;
			case "max-friends": MaxFriends = int.Parse(value); break;
			case "random-seed": RandomSeed = int.Parse(value); break;
			case "config": ConfigRoot = value; break;
			case "seed": Seed = bool.Parse(value); break;
			case "seed-friends": SeedFriends = bool.Parse(value); break;
			case "quiet": Quiet = bool.Parse(value); break;
			default: throw new ArgumentException("unknown option --" + name);
		}
	}
}

/// <summary>
/// One listening server with its log: handlers are logged with what they get, answers and pushes
/// with what they send, except the messages MessageTable marks with print level -1 (moves,
/// loading progress, heartbeats).
/// </summary>
class Host
{
	public static Settings Settings;
	public static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

	public readonly Server Server;
	readonly string m_name;

	public Host(string name, int port, PeerEventHandler handler)
	{
		m_name = name;
		Server = new Server(name, 65536, 65536, 32000, handler);
		int bound = Server.Listen(Settings.Host, port);
		Log("listening on " + Settings.Host + ":" + bound);
	}

	static bool Loud(Type type) => !SharpServerConfig.MessageTable.TryGetValue(type, out var desc) || desc.printLevel >= 0;

	public void Log(string text)
	{
		if (!Settings.Quiet) Console.WriteLine("[" + m_name + "] " + text);
	}

	public void On<T>(Action<IPeer, T, ushort> handler) where T : IMessage<T>, new()
	{
		Server.AddHandler<T>((peer, message, reqid) =>
		{
			if (Loud(typeof(T))) Log(peer.Address + " <- " + typeof(T).Name + " " + message);
			handler(peer, message, reqid);
		});
	}

	public void Reply<T>(IPeer peer, T message, ushort reqid) where T : IMessage
	{
		if (Loud(typeof(T))) Log(peer.Address + " -> " + typeof(T).Name + " " + message);
		peer.Response(message, reqid);
	}

	public void Push<T>(IPeer peer, T message) where T : IMessage
	{
		if (peer == null) return;
		if (Loud(typeof(T))) Log(peer.Address + " => " + typeof(T).Name + " " + message);
		peer.Notify(message);
	}
}

static class Program
{
	static void Main(string[] args)
	{
		Settings settings = Settings.Parse(args);
		Host.Settings = settings;
		SharpServerConfig.MessageTable = Protocols.MessageTable.Get();
		var tables = new Tables(settings.ConfigRoot);
		var accounts = new AccountServer(tables);
		var world = new WorldServer(accounts, tables);
		var version = new VersionServer();
		var battle = new BattleServer(tables, world);
		new UpdateServer();
		if (settings.Seed) world.SeedTestAccounts();
		while (true)
		{
			version.Host.Server.Update();
			accounts.Host.Server.Update();
			world.Host.Server.Update();
			battle.Host.Server.Update();
			world.Tick();
			world.TickTeams();
			battle.Tick();
			Thread.Sleep(5);
		}
	}
}
