using System;

/// <summary>
/// Shop item. Price, TrialTime, TrialPrice and SuitPrice are strings, so the reader must parse
/// them.
/// </summary>
public class ShopConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 商品类型
	/// </summary>
	public long Type = 0;
	/// <summary>
	/// 商品ID
	/// </summary>
	public string ItemID;
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 标记
	/// </summary>
	public string Flag;
	/// <summary>
	/// 价格
	/// </summary>
	public string Price;
	/// <summary>
	/// 试用时间
	/// </summary>
	public string TrialTime;
	/// <summary>
	/// 试用价
	/// </summary>
	public string TrialPrice;
	/// <summary>
	/// 配套价
	/// </summary>
	public string SuitPrice;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public ShopConfig() {}
}
