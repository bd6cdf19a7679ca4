/// <summary>
/// Item and skill IDs that the battle room treats specially.
/// </summary>
public static class IDConst
{
	/// <summary>
	/// An item use with this ID goes straight to hit resolution.
	/// </summary>
	public const string ItemIDSkipApply = "SkipApply";
	/// <summary>
	/// The second boss's fire skill, which also plays the harvest effect.
	/// </summary>
	public const string ItemIDBoss2SkillFire = "Boss2SkillFire";
}
