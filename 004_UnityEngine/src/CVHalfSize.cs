/// <summary>
/// The counter-strike self skill. Its ID is not in the code base; the class name stands for it.
/// </summary>
public static class CVHalfSize
{
	public const string ID = "CVHalfSize";
}
