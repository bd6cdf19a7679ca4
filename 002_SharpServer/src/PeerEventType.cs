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
		/// <summary>
		/// Reconnecting is raised after the Close of a connection lost without a local Close when
		/// retries are left; Reconnected follows the Connect of the new connection, ReconnectFailed
		/// the ConnectRefuse of the last failed attempt.
		/// </summary>
		Reconnecting,
		Reconnected,
		ReconnectFailed,
		/// <summary>
		/// A received message could not be decoded as its type; it is dropped.
		/// </summary>
		ExceptionCaught,
		/// <summary>
		/// Named by VersionCheckClient, which does nothing on Created; neither is raised (frames
		/// are not encrypted).
		/// </summary>
		Created,
		EncryptionFailed,
	}
}
