using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using Google.Protobuf;

namespace SharpServer
{
	/// <summary>
	/// What Client and Server share: the queue that socket tasks fill, the handlers by msgid and
	/// the peers. Everything queued is handled, and every event and callback raised, in Update.
	/// </summary>
	public abstract class NetHost : NetObject
	{
		internal enum Kind { Frame, Closed, Connected, ConnectFailed, Accepted }

		internal class NetEvent
		{
			public Kind kind;
			public Peer peer;
			public ushort msgid;
			public ushort reqid;
			public byte flags;
			public byte[] payload;
			public Socket socket;
			public int generation;
			/// <summary>
			/// For Closed: the close was asked for by Peer.Close rather than met on the socket.
			/// </summary>
			public bool local;
		}

		internal readonly string m_name;
		internal readonly int m_sendBufferSize;
		internal readonly int m_recvBufferSize;
		internal readonly int m_maxPacketSize;
		readonly PeerEventHandler m_handler;
		readonly ConcurrentQueue<NetEvent> m_events = new ConcurrentQueue<NetEvent>();
		readonly Dictionary<ushort, Func<Peer, ushort, byte[], Action>> m_handlers = new Dictionary<ushort, Func<Peer, ushort, byte[], Action>>();
		readonly List<Peer> m_peers = new List<Peer>();

		/// <summary>
		/// The buffer sizes go to each socket; a frame longer than maxPacketSize is neither sent nor
		/// accepted (a longer one received closes the connection).
		/// </summary>
		protected NetHost(string name, int sendBufferSize, int recvBufferSize, int maxPacketSize, PeerEventHandler handler)
		{
			m_name = name;
			m_sendBufferSize = sendBufferSize;
			m_recvBufferSize = recvBufferSize;
			m_maxPacketSize = maxPacketSize;
			m_handler = handler;
		}

		internal static long Now { get { return Environment.TickCount64; } }

		internal void Enqueue(NetEvent e) { m_events.Enqueue(e); }

		internal void Raise(PeerEventType type, IPeer peer)
		{
			if (m_handler != null) m_handler(type, peer);
		}

		internal Peer AddPeer(Socket socket)
		{
			var peer = new Peer(this, socket);
			m_peers.Add(peer);
			peer.Start();
			return peer;
		}

		/// <summary>
		/// Messages of T's msgid that are not replies to a pending RequestAndReceive are parsed as T.
		/// One handler per msgid; a later one replaces the earlier.
		/// </summary>
		internal void SetHandler<T>(Func<Peer, ushort, T, Action> handler) where T : IMessage<T>, new()
		{
			m_handlers[SharpServerConfig.MessageTable[typeof(T)].msgid] = (peer, reqid, data) => handler(peer, reqid, Parse<T>(data));
		}

		internal static T Parse<T>(byte[] data) where T : IMessage<T>, new()
		{
			var message = new T();
			message.MergeFrom(data);
			return message;
		}

		public void Update()
		{
			long now = Now;
			OnUpdate(now);
			foreach (var peer in m_peers.ToArray()) FlushHeld(peer);
			// Only what is queued now: events queued by the handlers wait for the next Update.
			for (int n = m_events.Count; n > 0 && m_events.TryDequeue(out var e); n--)
			{
				switch (e.kind)
				{
					case Kind.Frame: Dispatch(e); break;
					case Kind.Closed: OnClosed(e.peer, e.local); break;
					default: OnEvent(e); break;
				}
			}
			foreach (var peer in m_peers.ToArray())
			{
				peer.Expire(now);
				if (peer.IsClosed && !peer.HasPending) m_peers.Remove(peer);
			}
		}

		void Dispatch(NetEvent e)
		{
			Peer peer = e.peer;
			if (peer.m_closedLocally) return;
			if (peer.m_filter.HasValue && peer.m_filter.Value != e.msgid)
			{
				peer.m_held.Add(e);
				return;
			}
			FlushHeld(peer);
			Raise(PeerEventType.Receive, peer);
			Action call;
			try
			{
				call = peer.TakeReply(e);
				if (call == null && m_handlers.TryGetValue(e.msgid, out var handler)) call = handler(peer, e.reqid, e.payload);
			}
			catch (InvalidProtocolBufferException)
			{
				Raise(PeerEventType.ExceptionCaught, peer);
				return;
			}
			if (call != null) call();
		}

		/// <summary>
		/// Messages held back by a message filter go out, in order, once the filter is cleared.
		/// </summary>
		void FlushHeld(Peer peer)
		{
			while (!peer.m_filter.HasValue && peer.m_held.Count > 0)
			{
				var e = peer.m_held[0];
				peer.m_held.RemoveAt(0);
				Dispatch(e);
			}
		}

		protected virtual void OnUpdate(long now) { }

		internal virtual void OnEvent(NetEvent e) { }

		internal virtual void OnClosed(Peer peer, bool local)
		{
			Raise(PeerEventType.Close, peer);
		}

		public virtual void Dispose()
		{
			foreach (var peer in m_peers.ToArray()) peer.Close(true);
		}
	}
}
