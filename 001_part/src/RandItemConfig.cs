/// <summary>
/// Random item row with one weight per reward kind; Total is marked obsolete.
/// </summary>
public class RandItemConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 权重
	/// </summary>
	public long AircraftSkinB = 0;
	/// <summary>
	/// Weights continue for the other reward kinds listed below.
	/// </summary>
	public long AircraftSkinA = 0;
	public long AircraftSkinS = 0;
	public long AircraftTrialA = 0;
	public long AircraftTrialS = 0;
	public long EmojiPack = 0;
	/// <summary>
	/// 累积概率 废弃
	/// </summary>
	public long Total = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public RandItemConfig() {}
}
