/// <summary>
/// Naming rules of the config IDs.
/// </summary>
public static class ConfigHelper
{
	/// <summary>
	/// Start of a skill ID; FXBase strips it to get the skill type.
	/// </summary>
	public const string BaseSkillNamePrefix = "Skill";
}
