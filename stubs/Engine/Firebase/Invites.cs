// Stand-in for the Firebase SDK's Firebase.Invites: no invite arrives unless a host raises one.
using System;

namespace Firebase.Invites
{
	public class InviteReceivedEventArgs : EventArgs
	{
		public Uri DeepLink { get; }

		public InviteReceivedEventArgs(Uri deepLink) { DeepLink = deepLink; }
	}

	public static class FirebaseInvites
	{
		public static event EventHandler<InviteReceivedEventArgs> InviteReceived;

		/// <summary>Host API: delivers an invite link to the subscribers, as the app being opened by it would.</summary>
		public static void RaiseInviteReceived(Uri deepLink) => InviteReceived?.Invoke(null, new InviteReceivedEventArgs(deepLink));
	}
}
