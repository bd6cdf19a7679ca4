/// <summary>
/// Map server row with an internal and a public address, and a cap on connections reported to the
/// main server.
/// </summary>
public class ServerMapConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 地图服地址（仅限内网）
	/// </summary>
	public string UpperAddress;
	/// <summary>
	/// 地图服地址（外网）
	/// </summary>
	public string PublicAddress;
	/// <summary>
	/// 域名
	/// </summary>
	public string Domain;
	/// <summary>
	/// 地图服最大用户数
	/// </summary>
	public long MaxConnections = 0;
	/// <summary>
	/// 向主服报上来的最大用户数
	/// </summary>
	public long MaxConnectionsToServer = 0;
	/// <summary>
	/// 备注
	/// </summary>
	public string Desc;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public ServerMapConfig() {}
}
