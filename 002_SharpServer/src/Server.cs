using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Google.Protobuf;

namespace SharpServer
{
	/// <summary>
	/// Listens on one address and raises Accept with a new peer for each connection and Close when
	/// one ends. Its handlers get the peer and the request id, so they can answer with Response.
	/// </summary>
	public class Server : NetHost
	{
		Socket m_listener;

		public Server(string name, int sendBufferSize, int recvBufferSize, int maxPacketSize, PeerEventHandler handler)
			: base(name, sendBufferSize, recvBufferSize, maxPacketSize, handler)
		{
		}

		/// <summary>
		/// Starts listening and returns the port, the one the system picked when port is 0.
		/// </summary>
		public int Listen(string host, int port)
		{
			IPAddress address = IPAddress.Parse(host);
			m_listener = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			m_listener.Bind(new IPEndPoint(address, port));
			m_listener.Listen();
			_ = AcceptLoop(m_listener);
			return ((IPEndPoint)m_listener.LocalEndPoint).Port;
		}

		public void AddHandler<T>(Action<IPeer, T, ushort> handler) where T : IMessage<T>, new()
		{
			SetHandler<T>((peer, reqid, message) => () => handler(peer, message, reqid));
		}

		async Task AcceptLoop(Socket listener)
		{
			try
			{
				while (true)
					Enqueue(new NetEvent { kind = Kind.Accepted, socket = await listener.AcceptAsync() });
			}
			catch (Exception)
			{
			}
		}

		internal override void OnEvent(NetEvent e)
		{
			if (m_listener == null)
			{
				e.socket.Dispose();
				return;
			}
			Raise(PeerEventType.Accept, AddPeer(e.socket));
		}

		public override void Dispose()
		{
			if (m_listener != null) m_listener.Dispose();
			m_listener = null;
			base.Dispose();
		}
	}
}
