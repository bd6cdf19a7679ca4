/*
 * Pairs a ushort message id with an int print level.
 */
namespace SharpServer
{
	public struct MessageDesc
	{
		public ushort msgid;
		public int printLevel;
	}
}
