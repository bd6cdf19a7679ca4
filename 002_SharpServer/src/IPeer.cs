/*
 * Declares what a connection peer offers: sending protobuf messages as requests, requests that
 * await a typed reply, responses and notifications, plus message filtering and closing.
 */
using Google.Protobuf;

namespace SharpServer
{
	public interface IPeer
	{
		void SetMessageFilter(ushort msgid);
		void ClearMessageFilter();

		object UserData { get; set; }
		string Address { get; }
		string Name { get; set; }
		string FullName { get; }
		bool Request<M>(M message) where M:IMessage;
		/// <summary>
		/// M2 must be constructible without arguments; failures arrive as MessageFailure, whose
		/// only defined value is Timeout.
		/// </summary>
		bool RequestAndReceive<M1,M2>(M1 message, System.Action<M2> callback, float timeout = 3.0f, System.Action<MessageFailure> failureCallback = null) where M1:IMessage where M2:IMessage<M2>,new();
		bool Response<M>(M message, ushort reqid) where M:IMessage;
		bool Notify<M>(M message) where M:IMessage;
		void CancelCallback();

		void Close(bool gracefully = true);
		bool IsClosedGracefully();
	}
}
