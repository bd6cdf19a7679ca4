/// <summary>
/// Campaign stage group; StarNeeded stars unlock it.
/// </summary>
public class CampaignStageConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 标题名
	/// </summary>
	public string Title;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc;
	/// <summary>
	/// 解锁需要的星数
	/// </summary>
	public long StarNeeded = 0;
	/// <summary>
	/// AircraftN is paired with NameN of the same number, up to seven pairs per stage.
	/// </summary>
	public string Aircraft1;
	public string Name1;
	public string Aircraft2;
	public string Name2;
	public string Aircraft3;
	public string Name3;
	public string Aircraft4;
	public string Name4;
	public string Aircraft5;
	public string Name5;
	public string Aircraft6;
	public string Name6;
	public string Aircraft7;
	public string Name7;
	/// <summary>
	/// 是否启用
	/// </summary>
	public long Enable = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public CampaignStageConfig() {}
}
