/// <summary>
/// Power-up chance row. R1 to R8 are single chances, Total is their sum, and Rate holds the same
/// settings as text.
/// </summary>
public class PowerUpRandConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 技能ID
	/// </summary>
	public string SkillID;
	/// <summary>
	/// 解锁需要的技能等级
	/// </summary>
	public long RequiredLevel = 0;
	/// <summary>
	/// 单个概率
	/// </summary>
	public long R1 = 0;
	/// <summary>
	/// R2 to R8 follow R1 as further single-chance slots.
	/// </summary>
	public long R2 = 0;
	public long R3 = 0;
	public long R4 = 0;
	public long R5 = 0;
	public long R6 = 0;
	public long R7 = 0;
	public long R8 = 0;
	/// <summary>
	/// 累积概率
	/// </summary>
	public long Total = 0;
	/// <summary>
	/// 概率配置字串
	/// </summary>
	public string Rate;
	/// <summary>
	/// 概率类型
	/// </summary>
	public string Strategy;

	/// <summary>
	/// Used by the table loader; unused R slots stay 0.
	/// </summary>
	public PowerUpRandConfig() {}
}
