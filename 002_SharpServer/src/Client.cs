using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;

namespace SharpServer
{
	/// <summary>
	/// Connects to one server and hands the connection's peer to the handler with Connect. Each
	/// failed attempt raises ConnectRefuse; while retries are left, the next attempt starts
	/// retrySeconds later. A connection lost without a local Close raises Close and, with retries
	/// left, Reconnecting, and is made again the same way (Connect, then Reconnected, on success).
	/// </summary>
	public class Client : NetHost
	{
		string m_host;
		int m_port;
		int m_retryCount;
		float m_retrySeconds;
		/// <summary>
		/// Raised by Connect and Dispose, so the results of older attempts are dropped.
		/// </summary>
		int m_generation;
		int m_attemptsLeft;
		long m_nextAttempt = -1;
		bool m_retrying;
		bool m_reconnecting;
		Peer m_peer;

		public Client(string name, int sendBufferSize, int recvBufferSize, int maxPacketSize, PeerEventHandler handler)
			: base(name, sendBufferSize, recvBufferSize, maxPacketSize, handler)
		{
		}

		/// <summary>
		/// Makes up to 1 + retryCount attempts of at most retrySeconds each. A connection this
		/// client still has open is closed first.
		/// </summary>
		public void Connect(string host, int port, int retryCount, float retrySeconds)
		{
			if (m_peer != null) m_peer.Close(true);
			m_peer = null;
			m_host = host;
			m_port = port;
			m_retryCount = retryCount;
			m_retrySeconds = retrySeconds;
			m_generation++;
			m_attemptsLeft = retryCount + 1;
			m_retrying = m_reconnecting = false;
			Attempt();
		}

		/// <summary>
		/// Whether another connect attempt follows the failed attempt or lost connection just reported.
		/// </summary>
		public bool IsRetrying()
		{
			return m_retrying;
		}

		public void AddHandler<T>(Action<T> handler) where T : IMessage<T>, new()
		{
			SetHandler<T>((peer, reqid, message) => () => handler(message));
		}

		void Attempt()
		{
			m_attemptsLeft--;
			m_nextAttempt = -1;
			int generation = m_generation;
			string host = m_host;
			int port = m_port;
			TimeSpan timeout = m_retrySeconds > 0 ? TimeSpan.FromSeconds(m_retrySeconds) : Timeout.InfiniteTimeSpan;
			Task.Run(async () =>
			{
				var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
				try
				{
					using (var cts = new CancellationTokenSource(timeout))
						await socket.ConnectAsync(host, port, cts.Token);
					Enqueue(new NetEvent { kind = Kind.Connected, socket = socket, generation = generation });
				}
				catch (Exception)
				{
					socket.Dispose();
					Enqueue(new NetEvent { kind = Kind.ConnectFailed, generation = generation });
				}
			});
		}

		protected override void OnUpdate(long now)
		{
			if (m_nextAttempt >= 0 && now >= m_nextAttempt) Attempt();
		}

		internal override void OnEvent(NetEvent e)
		{
			if (e.generation != m_generation)
			{
				if (e.socket != null) e.socket.Dispose();
				return;
			}
			if (e.kind == Kind.Connected)
			{
				bool reconnected = m_reconnecting;
				m_peer = AddPeer(e.socket);
				m_attemptsLeft = 0;
				m_retrying = m_reconnecting = false;
				Raise(PeerEventType.Connect, m_peer);
				if (reconnected) Raise(PeerEventType.Reconnected, m_peer);
				return;
			}
			m_retrying = m_attemptsLeft > 0;
			if (m_retrying) m_nextAttempt = Now + (long)(m_retrySeconds * 1000);
			bool reconnectFailed = m_reconnecting && !m_retrying;
			if (reconnectFailed) m_reconnecting = false;
			Raise(PeerEventType.ConnectRefuse, null);
			if (reconnectFailed) Raise(PeerEventType.ReconnectFailed, null);
		}

		internal override void OnClosed(Peer peer, bool local)
		{
			bool reconnect = false;
			if (peer == m_peer)
			{
				m_peer = null;
				reconnect = !local && m_retryCount > 0;
				if (reconnect)
				{
					m_attemptsLeft = m_retryCount;
					m_nextAttempt = Now;
					m_retrying = m_reconnecting = true;
				}
			}
			base.OnClosed(peer, local);
			// Not when the Close handler has already called Connect or Dispose.
			if (reconnect && m_reconnecting) Raise(PeerEventType.Reconnecting, peer);
		}

		public override void Dispose()
		{
			m_generation++;
			m_nextAttempt = -1;
			m_retrying = m_reconnecting = false;
			m_peer = null;
			base.Dispose();
		}
	}
}
