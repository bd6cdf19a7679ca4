namespace SharpServer
{
	public enum PeerEventType
	{
		Connect,
		ConnectRefuse,
		Accept,
		Send,
		Receive,
		Close,
		/// <summary>
		/// InvokeBegin, InvokeEnd and InvokeTimeout describe the request and reply cycle.
		/// </summary>
		InvokeBegin,
		InvokeEnd,
		InvokeTimeout,
	}
}
