using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// An unset poster type reads as NormalPoster, so official posts only show as such when the
    /// field is set.
    /// </summary>
    public enum PosterType {
      /// <summary>
      /// 普通玩家
      /// </summary>
      [OriginalName("NormalPoster")] NormalPoster = 0,
      /// <summary>
      /// 官方
      /// </summary>
      [OriginalName("OfficialPoster")] OfficialPoster = 1,
    }

}
