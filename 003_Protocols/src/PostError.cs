using Google.Protobuf.Reflection;
namespace Protocols
{
      /// <summary>
      /// Zero is success, and an unset field reads as success. Each content and title check has its
      /// own code, so a caller can tell which field failed.
      /// </summary>
      public enum PostError {
          /// <summary>
          /// 发帖成功
          /// </summary>
          [OriginalName("SuccessPost")] SuccessPost = 0,
          /// <summary>
          /// 发帖太过频繁
          /// </summary>
          [OriginalName("TooOften")] TooOften = 1,
          /// <summary>
          /// 禁止发帖
          /// </summary>
          [OriginalName("Banned")] Banned = 2,
          /// <summary>
          /// 帖子内容过长
          /// </summary>
          [OriginalName("ContentTooLong")] ContentTooLong = 3,
          /// <summary>
          /// 敏感词
          /// </summary>
          [OriginalName("IllegalContent")] IllegalContent = 4,
          /// <summary>
          /// 没有标题
          /// </summary>
          [OriginalName("NoTitle")] NoTitle = 5,
          /// <summary>
          /// 标题过长
          /// </summary>
          [OriginalName("TitleTooLong")] TitleTooLong = 6,
          /// <summary>
          /// Topic and posting refusals CustomerServicePanel shows apart, each with its own text.
          /// </summary>
          [OriginalName("NotAllowInvalidTopic")] NotAllowInvalidTopic = 7,
          [OriginalName("NotAllowedToInsert_Circle")] NotAllowedToInsert_Circle = 8,
          [OriginalName("NotAllowedToInsert_Message1")] NotAllowedToInsert_Message1 = 9,
          [OriginalName("NotAllowedToInsert_Message2")] NotAllowedToInsert_Message2 = 10,
          [OriginalName("NotAllowedToInsert_Message3")] NotAllowedToInsert_Message3 = 11,
          [OriginalName("NotAllowedToReply_Topic")] NotAllowedToReply_Topic = 12,
      }
  
}
