/*
 * Actions on a friendship, from sending a request through accepting or refusing it to unfriending.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum FriendOperation {
      [OriginalName("NewRequest")] NewRequest = 0,
      [OriginalName("AcceptRequst")] AcceptRequst = 1,
      [OriginalName("RefuseRequest")] RefuseRequest = 2,
      [OriginalName("Unfriend")] Unfriend = 3,
    }

}
