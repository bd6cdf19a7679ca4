/*
 * Kinds of friend notification, so the receiver can tell which event happened, from a friend's
 * data changing to new mail.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum FriendNews {
      /// <summary>
      /// 好友信息发生改变
      /// </summary>
      [OriginalName("FriendChange")] FriendChange = 0,
      [OriginalName("OnlineNow")] OnlineNow = 1,
      [OriginalName("Chat")] Chat = 2,
      [OriginalName("InviteGame")] InviteGame = 3,
      /// <summary>
      /// 新的邮件
      /// </summary>
      [OriginalName("Postnews")] Postnews = 4,
    }

}
