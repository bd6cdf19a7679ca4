/*
 * Failure reasons passed to a RequestAndReceive failure callback; only Timeout is defined.
 */
namespace SharpServer
{
	public enum MessageFailure {
		Timeout = 0,
	}
}
