/// <summary>
/// The reloading side of ConfigManager: GameMain calls LoadAll after NFCElementManager read the
/// tables again from the updated assets.
/// </summary>
public class ConfigDataManager : SingletonTemplate<ConfigDataManager>
{
	public void LoadAll()
	{
		ConfigManager.Clear();
	}
}
