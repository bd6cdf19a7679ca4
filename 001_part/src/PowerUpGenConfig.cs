/// <summary>
/// Power-up generation row naming the item that is generated.
/// </summary>
public class PowerUpGenConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 加速道具
	/// </summary>
	public string GenItem;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public PowerUpGenConfig() {}
}
