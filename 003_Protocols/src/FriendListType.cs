/*
 * Selects which friend-related list a message carries: friends, applications or matches, numbered
 * 0 to 2.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum FriendListType {
      /// <summary>
      /// 好友列表
      /// </summary>
      [OriginalName("Friend_List")] Friend_List = 0,
      /// <summary>
      /// 申请列表
      /// </summary>
      [OriginalName("Friend_ApplyList")] Friend_ApplyList = 1,
      [OriginalName("Friend_MatchList")] Friend_MatchList = 2,
    }

}
