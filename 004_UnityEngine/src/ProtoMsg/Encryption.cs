namespace ProtoMsg
{
	/// <summary>
	/// Accessor of encrypted string literals. Nothing is decrypted: each literal is returned as it is.
	/// </summary>
	public static class Encryption
	{
		public static string guP5AumZ1G2QKWRKqMI(string text)
		{
			return text;
		}
	}
}
