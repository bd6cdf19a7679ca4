using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// An unset cycle reads as ScoreSeason, zero.
    /// </summary>
    public enum ScoreCycle {
      /// <summary>
      /// 战绩赛季榜
      /// </summary>
      [OriginalName("ScoreSeason")] ScoreSeason = 0,
      /// <summary>
      /// 战绩周榜
      /// </summary>
      [OriginalName("ScoreWeek")] ScoreWeek = 1,
      /// <summary>
      /// 战绩日榜、月榜
      /// </summary>
      [OriginalName("Day")] Day = 2,
      [OriginalName("Month")] Month = 3,
    }

}
