// Stand-in for the game's servers: the account server (port 20010, Client.cs): log-in, register, verify codes, bind, password.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocols;
using SharpServer;

/// <summary>
/// An account. Hash is BCrypt(password, Salt) as the client sends it on register; accounts the
/// server makes itself (guests, first sign-in of a platform account) have the empty password.
/// Id is the player's id on the world server; Token is the one from the last log-in.
/// </summary>
class Account
{
	public long Id;
	public string Name, Salt, Hash, Token;
	public AccountType Type;
}

class AccountServer
{
	/// <summary>What one connection has been handed and must use in its next step.</summary>
	class Session
	{
		public string LoginAccount, RegisterAccount, RegisterSalt, UpgradeAccount, UpgradeSalt, ChangeAccount, ChangeSalt;
		public long LoginTimestamp;
	}

	public readonly Host Host;
	/// <summary>Accounts by account name (the e-mail, the platform user id or the guest id).</summary>
	public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
	/// <summary>Set by the world server: whether this player id has a role.</summary>
	public Func<long, bool> HasRole = id => false;
	readonly Dictionary<string, (string code, long sent, TemplateEnum template)> m_codes = new Dictionary<string, (string, long, TemplateEnum)>();
	readonly Random m_random = new Random();
	long m_nextId = 10001;

	public AccountServer(Tables tables)
	{
		Host = new Host("account", Host.Settings.AccountPort, (type, peer) =>
		{
			if (type == PeerEventType.Accept) peer.UserData = new Session();
		});
		Host.On<ReqPreLogin>(OnPreLogin);
		Host.On<ReqLogin>(OnLogin);
		Host.On<ReqPreRegister>(OnPreRegister);
		Host.On<ReqRegister>(OnRegister);
		Host.On<ReqGetVerifycode>(OnGetVerifycode);
		Host.On<ReqPreAccountUpgrade>(OnPreAccountUpgrade);
		Host.On<ReqAccountUpgrade>(OnAccountUpgrade);
		Host.On<ReqPreChangePassword>(OnPreChangePassword);
		Host.On<ReqChangePassword>(OnChangePassword);
	}

	public Account Create(string name, AccountType type, string password)
	{
		string salt = BCrypt.Net.BCrypt.GenerateSalt();
		return Add(name, type, salt, BCrypt.Net.BCrypt.HashPassword(password, salt));
	}

	Account Add(string name, AccountType type, string salt, string hash)
	{
		var account = new Account { Id = m_nextId++, Name = name ?? "", Type = type, Salt = salt, Hash = hash };
		if (account.Name == "") account.Name = "guest" + account.Id;
		Accounts[account.Name] = account;
		Host.Log("account " + account.Name + " (" + type + ") id " + account.Id);
		return account;
	}

	public Account ByToken(long id, string token) => Accounts.Values.FirstOrDefault(a => a.Id == id && a.Token != null && a.Token == token);

	Account Find(string name) => name != null && Accounts.TryGetValue(name, out var a) ? a : null;

	static bool IsPlatform(AccountType type) => type == AccountType.GooglePlay || type == AccountType.GameCenter || type == AccountType.Facebook;

	static bool IsLegal(string name) => !string.IsNullOrEmpty(name) && name.Length <= 64 && !name.Any(char.IsWhiteSpace);

	static bool AtLeast(string version, string least) =>
		!Version.TryParse(version, out var v) || !Version.TryParse(least, out var l) || v >= l;

	/// <summary>
	/// A guest with an unknown or empty account, and a platform account signing in the first time,
	/// get a new account with the empty password; any other unknown account is refused.
	/// </summary>
	void OnPreLogin(IPeer peer, ReqPreLogin req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		Account account = Find(req.account);
		if (account == null && (req.accountType == AccountType.Guest || IsPlatform(req.accountType) && IsLegal(req.account)))
			account = Create(req.accountType == AccountType.Guest ? "" : req.account, req.accountType, "");
		if (account == null)
		{
			Host.Reply(peer, new AckPreLogin { error_code = LoginError.AccountNotExist_Login }, reqid);
			return;
		}
		session.LoginAccount = account.Name;
		session.LoginTimestamp = Host.Now;
		Host.Reply(peer, new AckPreLogin
		{
			error_code = LoginError.Success_Login,
			accountType = account.Type,
			salt = account.Salt,
			timestamp = session.LoginTimestamp,
			guest_id = account.Type == AccountType.Guest ? account.Name : "",
		}, reqid);
	}

	/// <summary>The digest is BCrypt(stored hash + the timestamp this connection was handed), checked against the stored hash.</summary>
	void OnLogin(IPeer peer, ReqLogin req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		Account account = Find(req.account);
		var ack = new AckLogin();
		if (account == null || session.LoginAccount != account.Name) ack.error_code = LoginError.AccountNotExist_Login;
		else if (Host.Settings.Maintaining) ack.error_code = LoginError.Maintaining_Login;
		else if (!AtLeast(req.version, Host.Settings.OldestVersion)) ack.error_code = LoginError.Version_Login;
		else if (!Verify(account.Hash + session.LoginTimestamp, req.digest)) ack.error_code = LoginError.AccountOrPasswordError_Login;
		else
		{
			session.LoginAccount = null;
			account.Token = Guid.NewGuid().ToString("N");
			ack.worldsvr_ip = Host.Settings.Host;
			ack.worldsvr_port = Host.Settings.WorldPort;
			ack.id = account.Id;
			ack.token = account.Token;
		}
		Host.Reply(peer, ack, reqid);
	}

	static bool Verify(string text, string hash)
	{
		try { return BCrypt.Net.BCrypt.Verify(text, hash); }
		catch (Exception) { return false; }
	}

	void OnPreRegister(IPeer peer, ReqPreRegister req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		var ack = new AckPreRegister();
		if (!IsLegal(req.account)) ack.error_code = AccountError.AccountIllegal_Account;
		else if (Find(req.account) != null) ack.error_code = AccountError.AccountExist_Account;
		else
		{
			session.RegisterAccount = req.account;
			session.RegisterSalt = ack.salt = BCrypt.Net.BCrypt.GenerateSalt();
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>The password is BCrypt(password, the salt from AckPreRegister); a verify code, when sent, must be the one mailed.</summary>
	void OnRegister(IPeer peer, ReqRegister req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		var ack = new AckRegister();
		if (!IsLegal(req.account)) ack.error_code = AccountError.AccountIllegal_Account;
		else if (Find(req.account) != null) ack.error_code = AccountError.AccountExist_Account;
		else if (session.RegisterAccount != req.account || !req.password.StartsWith(session.RegisterSalt) || req.password.Length != 60)
			ack.error_code = AccountError.PasswordError_Account;
		else if (req.verifycode != "" && !TakeCode(req.account, req.verifycode, TemplateEnum.Regist_Template))
			ack.error_code = AccountError.VerifyCodeError_Account;
		else
		{
			Add(req.account, req.accountType == AccountType.Test ? AccountType.SelreZo : req.accountType, session.RegisterSalt, req.password);
			session.RegisterAccount = session.RegisterSalt = null;
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>The mail is this log: the code is printed (or fixed by --verify-code).</summary>
	void OnGetVerifycode(IPeer peer, ReqGetVerifycode req, ushort reqid)
	{
		var ack = new AckGetVerifycode();
		bool exists = Find(req.account) != null;
		if (req.templateEnum == TemplateEnum.Regist_Template && exists) ack.error_code = VerifyCodeError.AccountExist_VerifyCode;
		else if (req.templateEnum == TemplateEnum.ChangePassword_Template && !exists) ack.error_code = VerifyCodeError.AccountNotExist_VerifyCode;
		else if (m_codes.TryGetValue(req.account, out var last) && Host.Now - last.sent < Host.Settings.VerifyCodeInterval * 1000L)
			ack.error_code = VerifyCodeError.Notime_VerifyCode;
		else
		{
			string code = Host.Settings.VerifyCode != "" ? Host.Settings.VerifyCode : m_random.Next(1000, 10000).ToString();
			m_codes[req.account] = (code, Host.Now, req.templateEnum);
			Host.Log("verify code for " + req.account + " (" + req.templateEnum + "): " + code);
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>A mailed code of that kind, at most 10 minutes old; used once.</summary>
	bool TakeCode(string account, string code, TemplateEnum template)
	{
		if (!m_codes.TryGetValue(account, out var sent) || sent.code != code || sent.template != template || Host.Now - sent.sent > 600000) return false;
		m_codes.Remove(account);
		return true;
	}

	/// <summary>Binding a guest to an account: an e-mail account must exist already (registered just before); a platform account is made by the bind.</summary>
	void OnPreAccountUpgrade(IPeer peer, ReqPreAccountUpgrade req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		Account account = Find(req.account_id);
		var ack = new AckPreAccountUpgrade { timestamp = Host.Now };
		if (account == null && !(IsPlatform(req.accountType) && IsLegal(req.account_id))) ack.error_code = AccountUpgradeError.AccountNotExist_upgrade;
		else if (account != null && HasRole(account.Id)) ack.error_code = AccountUpgradeError.GameExist_upgrade;
		else
		{
			session.UpgradeAccount = req.account_id;
			session.UpgradeSalt = ack.salt = account != null ? account.Salt : BCrypt.Net.BCrypt.GenerateSalt();
		}
		Host.Reply(peer, ack, reqid);
	}

	/// <summary>The digest is BCrypt(password, salt from AckPreAccountUpgrade); the account takes over the guest's player id and the guest account goes.</summary>
	void OnAccountUpgrade(IPeer peer, ReqAccountUpgrade req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		Account account = Find(req.account_id), guest = Find(req.guest_id);
		var ack = new AckAccountUpgrade();
		if (session.UpgradeAccount != req.account_id) ack.error_code = AccountUpgradeError.AccountNotExist_upgrade;
		else if (guest == null || guest.Type != AccountType.Guest) ack.error_code = AccountUpgradeError.GuestNotExist_upgrade;
		else if (account != null ? req.account_digest != account.Hash : !req.account_digest.StartsWith(session.UpgradeSalt) || req.account_digest.Length != 60)
			ack.error_code = AccountUpgradeError.AccountOrPasswordError_upgrade;
		else if (account != null && HasRole(account.Id)) ack.error_code = AccountUpgradeError.GameExist_upgrade;
		else
		{
			account = account ?? Add(req.account_id, req.accountType, session.UpgradeSalt, req.account_digest);
			account.Id = guest.Id;
			account.Token = guest.Token;
			Accounts.Remove(guest.Name);
			session.UpgradeAccount = session.UpgradeSalt = null;
			Host.Log("guest " + guest.Name + " bound to " + account.Name);
		}
		Host.Reply(peer, ack, reqid);
	}

	void OnPreChangePassword(IPeer peer, ReqPreChangePassword req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		var ack = new AckPreChangePassword { timestamp = Host.Now };
		if (Find(req.account_id) == null) ack.error_code = ChangePasswordError.AccountNotExist_ChangePwd;
		else if (!TakeCode(req.account_id, req.verifycode, TemplateEnum.ChangePassword_Template)) ack.error_code = ChangePasswordError.VerifyCodeError_ChangePwd;
		else
		{
			session.ChangeAccount = req.account_id;
			session.ChangeSalt = ack.salt = BCrypt.Net.BCrypt.GenerateSalt();
		}
		Host.Reply(peer, ack, reqid);
	}

	void OnChangePassword(IPeer peer, ReqChangePassword req, ushort reqid)
	{
		var session = (Session)peer.UserData;
		Account account = Find(req.account_id);
		var ack = new AckChangePassword();
		if (account == null) ack.error_code = ChangePasswordError.AccountNotExist_ChangePwd;
		else if (session.ChangeAccount != req.account_id || !req.newPassword.StartsWith(session.ChangeSalt) || req.newPassword.Length != 60)
			ack.error_code = ChangePasswordError.VerifyCodeError_ChangePwd;
		else
		{
			account.Salt = session.ChangeSalt;
			account.Hash = req.newPassword;
			session.ChangeAccount = session.ChangeSalt = null;
		}
		Host.Reply(peer, ack, reqid);
	}
}
