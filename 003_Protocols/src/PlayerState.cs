using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// An unset state reads as Offline. Values rise from offline through team and matching to
    /// battle, and any range comparison on states relies on this order.
    /// </summary>
    public enum PlayerState {
      /// <summary>
      /// 不在线
      /// </summary>
      [OriginalName("Offline")] Offline = 0,
      /// <summary>
      /// selector中
      /// </summary>
      [OriginalName("Pending")] Pending = 1,
      /// <summary>
      /// 在线
      /// </summary>
      [OriginalName("Online")] Online = 2,
      /// <summary>
      /// 组队中
      /// </summary>
      [OriginalName("InTeam")] InTeam = 3,
      /// <summary>
      /// 匹配中
      /// </summary>
      [OriginalName("Matching")] Matching = 4,
      /// <summary>
      /// 在PVP战斗中
      /// </summary>
      [OriginalName("PvpGaming")] PvpGaming = 5,
      /// <summary>
      /// 在PVE战斗中
      /// </summary>
      [OriginalName("PveGaming")] PveGaming = 6,
    }

}
