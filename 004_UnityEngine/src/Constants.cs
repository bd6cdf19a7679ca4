/// <summary>
/// ID suffixes of AircraftAttrConfig rows: aircraft ID + "_LV" + level.
/// </summary>
public static class Constants
{
	public const string idlev1 = "_LV1";
	public const string idlv0 = "_LV0";
}
