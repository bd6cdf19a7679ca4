/// <summary>
/// Buff row. Value and ValueDelta are strings because the effect may be a whole number or a float,
/// so the reader parses them.
/// </summary>
public class BuffConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 备注描述
	/// </summary>
	public string Desc;
	/// <summary>
	/// 属性
	/// </summary>
	public string Property;
	/// <summary>
	/// 效果可以是数值，也可以是float。ValueDelta为随机幅度
	/// </summary>
	public string Value;
	/// <summary>
	/// Random range applied to Value, kept as text like Value.
	/// </summary>
	public string ValueDelta;
	/// <summary>
	/// 效果作用对象
	/// </summary>
	public string Target;
	/// <summary>
	/// 单位毫秒
	/// </summary>
	public long Interval = 0;
	/// <summary>
	/// Shares the millisecond unit noted on Interval.
	/// </summary>
	public long Duration = 0;
	/// <summary>
	/// 随机误差
	/// </summary>
	public long DurationDelta = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public BuffConfig() {}
}
