/*
 * Relative time buckets for grouping records, from today back to more than a week ago;
 * None_TimeFrame, zero, means no bucket.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum TimeFrame {
      [OriginalName("None_TimeFrame")] None_TimeFrame = 0,
      /// <summary>
      /// 今日
      /// </summary>
      [OriginalName("Today")] Today = 1,
      /// <summary>
      /// 昨日
      /// </summary>
      [OriginalName("BeforeYesterday")] BeforeYesterday = 2,
      [OriginalName("OneWeek")] OneWeek = 3,
      /// <summary>
      /// 一周以前
      /// </summary>
      [OriginalName("AWeekAge")] AWeekAge = 4,
    }

}
