using Google.Protobuf.Reflection;
namespace Protocols
{
     /// <summary>
     /// None is zero and the unset value. New, 1, is marked discarded in its own summary; keep its
     /// number rather than reuse it for another state.
     /// </summary>
     public enum PostState {
         /// <summary>
         /// 无论功能如何
         /// </summary>
         [OriginalName("None")] None = 0,
         /// <summary>
         /// 废弃，玩家提交的工单
         /// </summary>
         [OriginalName("New")] New = 1,
         /// <summary>
         /// 反馈
         /// </summary>
         [OriginalName("Feedback")] Feedback = 2,
         /// <summary>
         /// 未解决
         /// </summary>
         [OriginalName("Unsolved")] Unsolved = 3,
         /// <summary>
         /// 已解决
         /// </summary>
         [OriginalName("Resolved")] Resolved = 4,
         /// <summary>
         /// 已关闭: a closed topic takes no more replies
         /// </summary>
         [OriginalName("Closed")] Closed = 5,
     }
 
}
