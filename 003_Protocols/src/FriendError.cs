/*
 * Result codes for friend requests, carried as protobuf enum values: zero is success, and each
 * nonzero value names one refusal, while OriginalName keeps the proto-side name.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
      public enum FriendError {
          /// <summary>
          /// 成功
          /// </summary>
          [OriginalName("Success_Friend")] Success_Friend = 0,
          /// <summary>
          /// Values 1 and 2 tell apart whose list is full, the sender's or the target's.
          /// </summary>
          [OriginalName("SelfFriendList_Full")] SelfFriendList_Full = 1,
          [OriginalName("TargetFriendList_Full")] TargetFriendList_Full = 2,
          [OriginalName("Friend_Exist")] Friend_Exist = 3,
          [OriginalName("InvalidArgument_Friend")] InvalidArgument_Friend = 4,
          /// <summary>
          /// 玩家不存在、申请已处理
          /// </summary>
          [OriginalName("FriendNameNotExist")] FriendNameNotExist = 5,
          [OriginalName("Processed")] Processed = 6,
      }
  
}
