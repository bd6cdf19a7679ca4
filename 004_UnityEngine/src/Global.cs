/// <summary>
/// Texts and units shared by the utility functions.
/// </summary>
public static class Global
{
	/// <summary>
	/// Shown before a rank given as a top percentage, and before a rank given as a place.
	/// </summary>
	public const string RANK_MAX_3D = "TOP";
	public const string RANK_MAX_2D = "NO.";
	/// <summary>
	/// Last character of a trial time: hours or days, e.g. "12h", "3d".
	/// </summary>
	public const string PAYTIME_APPLICABLE_HOUR = "h";
	public const string PAYTIME_APPLICABLE_DAY = "d";
}
