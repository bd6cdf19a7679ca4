/*
 * Callback type that receives a peer event kind and the peer it concerns.
 */
namespace SharpServer
{
	public delegate void PeerEventHandler(PeerEventType type, IPeer peer);
}
