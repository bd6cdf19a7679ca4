using System;

/// <summary>
/// One row of the aircraft table. Flag-like fields such as IsDefault are stored as long, so any
/// check on them compares numbers, not booleans.
/// </summary>
public class AircraftConfig 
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
	/// 初始技能
	/// </summary>
	public string SkillIDRef;
	/// <summary>
	/// 模型路径
	/// </summary>
	public string ModelPath;
	/// <summary>
	/// 最大放大翻滚角
	/// </summary>
	public long MaxRollAngleOnTurn = 0;
	/// <summary>
	/// 引擎声音
	/// </summary>
	public string EngineSound;
	/// <summary>
	/// 显示名称
	/// </summary>
	public string ShowName;
	/// <summary>
	/// 图标路径
	/// </summary>
	public string Icon;
	/// <summary>
	/// 是否默认
	/// </summary>
	public long IsDefault = 0;
	/// <summary>
	/// 几星
	/// </summary>
	public long Star = 0;
	/// <summary>
	/// 描述信息
	/// </summary>
	public string Desc;
	/// <summary>
	/// 特性
	/// </summary>
	public string Special;
	/// <summary>
	/// 飞机配对的僚机
	/// </summary>
	public string WingmanID;
	/// <summary>
	/// 色彩指向
	/// </summary>
	public long ColorTarget = 0;

	/// <summary>
	/// The empty constructor lets the table loader create a row and then set its fields; numeric
	/// fields start at 0 until a value is read.
	/// </summary>
	public AircraftConfig() {}
}
