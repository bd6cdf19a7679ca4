using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Google.Protobuf;

namespace SharpServer
{
	/// <summary>
	/// One TCP connection. A frame is a big-endian uint32 length of the rest of the frame, the
	/// ushort msgid, the ushort request id (0 for a notify, echoed by the reply), a flags byte
	/// (ReplyFlag) and the protobuf payload. The socket is read and written by background tasks;
	/// what they meet is queued on the owner and handled in its Update.
	/// </summary>
	public class Peer : IPeer
	{
		internal const int HeaderSize = 9;
		internal const byte ReplyFlag = 1;

		class Pending
		{
			public ushort msgid;
			public long deadline;
			public Func<byte[], Action> reply;
			public Action<MessageFailure> failure;
		}

		readonly NetHost m_owner;
		readonly Socket m_socket;
		readonly NetworkStream m_stream;
		readonly Channel<byte[]> m_sendQueue = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions { SingleReader = true });
		readonly Dictionary<ushort, Pending> m_pending = new Dictionary<ushort, Pending>();
		internal readonly List<NetHost.NetEvent> m_held = new List<NetHost.NetEvent>();
		internal ushort? m_filter;
		internal bool m_closedLocally;
		ushort m_lastReqId;
		int m_closed;
		bool m_graceful;

		internal Peer(NetHost owner, Socket socket)
		{
			m_owner = owner;
			m_socket = socket;
			socket.SendBufferSize = owner.m_sendBufferSize;
			socket.ReceiveBufferSize = owner.m_recvBufferSize;
			socket.NoDelay = true;
			m_stream = new NetworkStream(socket, true);
			Address = socket.RemoteEndPoint.ToString();
			Name = owner.m_name;
		}

		internal void Start()
		{
			_ = ReceiveLoop();
			_ = SendLoop();
		}

		/// <summary>
		/// While set, received messages of other ids are held back, in order, until it is cleared.
		/// </summary>
		public void SetMessageFilter(ushort msgid) { m_filter = msgid; }
		public void ClearMessageFilter() { m_filter = null; }

		public object UserData { get; set; }
		public string Address { get; }
		public string Name { get; set; }
		public string FullName { get { return Name + "@" + Address; } }

		internal bool IsClosed { get { return Volatile.Read(ref m_closed) != 0; } }
		internal bool HasPending { get { return m_pending.Count > 0; } }

		public bool Request<M>(M message) where M : IMessage
		{
			return Send(message, NextReqId(), 0);
		}

		/// <summary>
		/// The reply is the frame with the reply flag, this request's id and M2's msgid; it is parsed
		/// as M2 for the callback. Without one after timeout seconds, failureCallback gets Timeout
		/// and InvokeTimeout is raised.
		/// </summary>
		public bool RequestAndReceive<M1, M2>(M1 message, Action<M2> callback, float timeout = 3.0f, Action<MessageFailure> failureCallback = null) where M1 : IMessage where M2 : IMessage<M2>, new()
		{
			if (!SharpServerConfig.MessageTable.TryGetValue(typeof(M2), out var desc)) return false;
			ushort reqid = NextReqId();
			if (!Send(message, reqid, 0)) return false;
			m_pending[reqid] = new Pending
			{
				msgid = desc.msgid,
				deadline = NetHost.Now + (long)(timeout * 1000),
				reply = data =>
				{
					M2 reply = NetHost.Parse<M2>(data);
					return () => { if (callback != null) callback(reply); };
				},
				failure = failureCallback,
			};
			return true;
		}

		public bool Response<M>(M message, ushort reqid) where M : IMessage
		{
			return Send(message, reqid, ReplyFlag);
		}

		public bool Notify<M>(M message) where M : IMessage
		{
			return Send(message, 0, 0);
		}

		/// <summary>
		/// Forgets every pending RequestAndReceive: neither its callback nor its failure callback runs.
		/// </summary>
		public void CancelCallback()
		{
			m_pending.Clear();
		}

		/// <summary>
		/// Gracefully, what is queued is sent before the socket is shut down; otherwise it is dropped.
		/// Messages not yet handled are dropped, and Close is raised in the next Update, with no reconnect.
		/// </summary>
		public void Close(bool gracefully = true)
		{
			if (Interlocked.Exchange(ref m_closed, 1) != 0) return;
			m_graceful = gracefully;
			m_closedLocally = true;
			m_sendQueue.Writer.TryComplete();
			if (!gracefully) m_stream.Dispose();
			m_owner.Enqueue(new NetHost.NetEvent { kind = NetHost.Kind.Closed, peer = this, local = true });
		}

		/// <summary>
		/// True after Close(true) or after the other side shut the connection down between frames.
		/// </summary>
		public bool IsClosedGracefully()
		{
			return IsClosed && m_graceful;
		}

		ushort NextReqId()
		{
			do { m_lastReqId++; } while (m_lastReqId == 0 || m_pending.ContainsKey(m_lastReqId));
			return m_lastReqId;
		}

		bool Send(IMessage message, ushort reqid, byte flags)
		{
			if (IsClosed || message == null) return false;
			if (!SharpServerConfig.MessageTable.TryGetValue(message.GetType(), out var desc)) return false;
			byte[] payload = message.ToByteArray();
			if (HeaderSize + payload.Length > m_owner.m_maxPacketSize) return false;
			var frame = new byte[HeaderSize + payload.Length];
			BinaryPrimitives.WriteUInt32BigEndian(frame, (uint)(frame.Length - 4));
			BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(4), desc.msgid);
			BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(6), reqid);
			frame[8] = flags;
			payload.CopyTo(frame, HeaderSize);
			return m_sendQueue.Writer.TryWrite(frame);
		}

		/// <summary>
		/// Called in the owner's Update: each pending request past its deadline fails with Timeout.
		/// </summary>
		internal void Expire(long now)
		{
			List<ushort> expired = null;
			foreach (var pair in m_pending)
				if (pair.Value.deadline <= now) (expired ??= new List<ushort>()).Add(pair.Key);
			if (expired == null) return;
			foreach (ushort reqid in expired)
			{
				if (!m_pending.Remove(reqid, out var pending)) continue;
				if (pending.failure != null) pending.failure(MessageFailure.Timeout);
				m_owner.Raise(PeerEventType.InvokeTimeout, this);
			}
		}

		/// <summary>
		/// Called in the owner's Update for a received frame: the parsed reply's callback, if the
		/// frame answers a pending RequestAndReceive, else null.
		/// </summary>
		internal Action TakeReply(NetHost.NetEvent e)
		{
			if ((e.flags & ReplyFlag) == 0 || !m_pending.TryGetValue(e.reqid, out var pending) || pending.msgid != e.msgid) return null;
			m_pending.Remove(e.reqid);
			return pending.reply(e.payload);
		}

		async Task ReceiveLoop()
		{
			var header = new byte[HeaderSize];
			bool graceful = false;
			try
			{
				while (true)
				{
					int read = await m_stream.ReadAtLeastAsync(header, HeaderSize, false);
					if (read < HeaderSize)
					{
						graceful = read == 0;
						break;
					}
					long length = BinaryPrimitives.ReadUInt32BigEndian(header) + 4L;
					if (length < HeaderSize || length > m_owner.m_maxPacketSize) break;
					var payload = new byte[length - HeaderSize];
					await m_stream.ReadExactlyAsync(payload);
					m_owner.Enqueue(new NetHost.NetEvent
					{
						kind = NetHost.Kind.Frame,
						peer = this,
						msgid = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4)),
						reqid = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(6)),
						flags = header[8],
						payload = payload,
					});
				}
			}
			catch (Exception)
			{
			}
			Lost(graceful);
		}

		async Task SendLoop()
		{
			try
			{
				await foreach (byte[] frame in m_sendQueue.Reader.ReadAllAsync())
					await m_stream.WriteAsync(frame);
				// Reached only once Close(true) completed the queue: all of it has been written.
				m_socket.Shutdown(SocketShutdown.Both);
				m_stream.Dispose();
			}
			catch (Exception)
			{
				Lost(false);
			}
		}

		/// <summary>
		/// The connection ended without Close: Close is raised in the owner's next Update.
		/// </summary>
		void Lost(bool graceful)
		{
			if (Interlocked.Exchange(ref m_closed, 1) != 0) return;
			m_graceful = graceful;
			m_sendQueue.Writer.TryComplete();
			m_stream.Dispose();
			m_owner.Enqueue(new NetHost.NetEvent { kind = NetHost.Kind.Closed, peer = this });
		}
	}
}
