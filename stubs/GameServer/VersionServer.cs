// Stand-in for the game's servers: the version server (port 20000, VersionCheckClient).
using Protocols;

/// <summary>
/// Answers ReqCheckVersion with the versions it holds. The client compares its own version with
/// them: at or above current it is up to date, at or above oldest it is offered an update, below
/// oldest it must update; Maintaining sends it to the maintenance notice.
/// </summary>
class VersionServer
{
	public readonly Host Host;

	public VersionServer()
	{
		Settings s = Host.Settings;
		Host = new Host("version", s.VersionPort, null);
		Host.On<ReqCheckVersion>((peer, req, reqid) => Host.Reply(peer, new AckCheckVersion
		{
			currentVersion = s.CurrentVersion,
			oldestVersion = s.OldestVersion,
			error_code = s.Maintaining ? VersionError.Maintaining : VersionError.Success_Version,
			maintainingTime = s.MaintenanceIn > 0 ? Host.Now + s.MaintenanceIn * 60000L : 0,
			durationTime = s.Maintaining || s.MaintenanceIn > 0 ? s.MaintenanceDuration : 0,
		}, reqid));
	}
}
