/// <summary>
/// Server constants. MatchMinPlayers and MatchMaxPlayers, and MatchMinWaitTime and
/// MatchMaxWaitTime, form lower and upper bounds; MatchDeltaRoundTime lengthens the base round for
/// extra players.
/// </summary>
public class ServerConstConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 重置技能消耗钻石
	/// </summary>
	public long ResetSkillDiamond = 0;
	/// <summary>
	/// 刷新技能材料数
	/// </summary>
	public long RefreshMaterialNum = 0;
	/// <summary>
	/// 修改顔色消耗金币
	/// </summary>
	public long ChangeColorGold = 0;
	/// <summary>
	/// 开始游戏等待玩家数
	/// </summary>
	public long MatchMinPlayers = 0;
	/// <summary>
	/// 开始游戏玩家数
	/// </summary>
	public long MatchMaxPlayers = 0;
	/// <summary>
	/// 匹配最小等待时间
	/// </summary>
	public long MatchMinWaitTime = 0;
	/// <summary>
	/// 匹配时间分散量
	/// </summary>
	public long MatchSpreadTime = 0;
	/// <summary>
	/// 匹配最大等待时间
	/// </summary>
	public long MatchMaxWaitTime = 0;
	/// <summary>
	/// 对局时间
	/// </summary>
	public long MatchBaseRoundTime = 0;
	/// <summary>
	/// 多出的玩家延长对局时间
	/// </summary>
	public long MatchDeltaRoundTime = 0;
	/// <summary>
	/// 好友最大数量
	/// </summary>
	public long MaxFriendCount = 0;
	/// <summary>
	/// 初始金币
	/// </summary>
	public long InitialGold = 0;
	/// <summary>
	/// 初始钻石
	/// </summary>
	public long InitialDiamond = 0;
	/// <summary>
	/// 服务器向玩家广播信息的间隔
	/// </summary>
	public long SyncPacketInterval = 0;

	/// <summary>
	/// Used by the table loader; missing constants stay 0.
	/// </summary>
	public ServerConstConfig() {}
}
