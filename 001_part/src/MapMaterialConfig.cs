/// <summary>
/// Surface material row: effects, bounciness, sounds and the percentage of HP an aircraft loses.
/// </summary>
public class MapMaterialConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 备注名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 触发UI动画
	/// </summary>
	public long Trigger = 0;
	/// <summary>
	/// 碎片可飞行阶段特效运动
	/// </summary>
	public long Fragment = 0;
	/// <summary>
	/// 碎片飞行阶段特效亮度
	/// </summary>
	public long FragmentBrightness = 0;
	/// <summary>
	/// 碎片飞行阶段特效白度
	/// </summary>
	public long FragmentWhiteness = 0;
	/// <summary>
	/// 弹性
	/// </summary>
	public long Bounciness = 0;
	/// <summary>
	/// 碰撞声音
	/// </summary>
	public string CollisionSound;
	/// <summary>
	/// 磨擦声音
	/// </summary>
	public string RubbingSound;
	/// <summary>
	/// 飞机损血百分比
	/// </summary>
	public long Hurt = 0;
	/// <summary>
	/// Whole-number sink angle for this material.
	/// </summary>
	public long SinkAngle = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public MapMaterialConfig() {}
}
