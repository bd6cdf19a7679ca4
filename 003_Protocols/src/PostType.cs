/*
 * Categories of a post or support ticket: question kinds take 0 to 3 and the service kinds 4 to 6.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum PostType {
      /// <summary>
      /// All_question is zero, so it is the protobuf default when no type is set.
      /// </summary>
      [OriginalName("All_question")] All_question = 0,
      [OriginalName("Pay_question")] Pay_question = 1,
      [OriginalName("Account_question")] Account_question = 2,
      [OriginalName("Game_question")] Game_question = 3,
      /// <summary>
      /// 客服、建议、反馈: the three kinds CustomerServicePanel offers
      /// </summary>
      [OriginalName("Service")] Service = 4,
      [OriginalName("Suggestion")] Suggestion = 5,
      [OriginalName("Feedback")] Feedback = 6,
    }

}
