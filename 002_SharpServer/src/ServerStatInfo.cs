/*
 * Server statistics: connections, byte totals and per-second rates, requests per second, parse
 * errors and lost sends.
 */
namespace SharpServer
{
	public struct ServerStatInfo
	{
		public int ConnectCount;
		public long BytesSent;
		public long BytesReceived;
		public long BytesSentPerSecond;
		public long BytesReceivedPerSecond;
		public int RequestPerSecond;
		public int ParseError;
		public int SendLost;
	}
}
