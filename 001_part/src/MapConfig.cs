using System;

/// <summary>
/// Map row. AvgTime is the only double in these tables, so fractional seconds per lap are kept;
/// Laps and Gravity are whole numbers.
/// </summary>
public class MapConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 版本
	/// </summary>
	public string Version;
	/// <summary>
	/// 显示名
	/// </summary>
	public string ShowName;
	/// <summary>
	/// 地图模型路径
	/// </summary>
	public string MapPath;
	/// <summary>
	/// 星球模型路径
	/// </summary>
	public string PlanetPath;
	/// <summary>
	/// 地图图标
	/// </summary>
	public string MapIcon;
	/// <summary>
	/// 星球背景
	/// </summary>
	public string PlanetBackground;
	/// <summary>
	/// 地图类型
	/// </summary>
	public string MapType;
	/// <summary>
	/// 圈数
	/// </summary>
	public long Laps = 0;
	/// <summary>
	/// 单圈平均耗时_秒
	/// </summary>
	public double AvgTime = 0;
	/// <summary>
	/// 重力系数
	/// </summary>
	public long Gravity = 0;
	/// <summary>
	/// 背景音乐ID
	/// </summary>
	public string BGMid;
	/// <summary>
	/// 地图描述信息
	/// </summary>
	public string MapDesc;
	/// <summary>
	/// 是否启用
	/// </summary>
	public long Enable = 0;

	/// <summary>
	/// Used by the table loader; numeric fields left blank stay 0.
	/// </summary>
	public MapConfig() {}
}
