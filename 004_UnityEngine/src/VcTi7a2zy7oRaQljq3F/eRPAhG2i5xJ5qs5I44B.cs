namespace VcTi7a2zy7oRaQljq3F
{
	/// <summary>
	/// Accessor of the hidden string literals. Their table is not part of the code base, so each
	/// literal is stood for by its ID's digits; nothing is decoded.
	/// </summary>
	public static class eRPAhG2i5xJ5qs5I44B
	{
		public static string nArnvK5Sa0f(int id)
		{
			return id.ToString();
		}
	}
}
