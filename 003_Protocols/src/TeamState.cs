using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Idle_Team, zero, is also what an unset state reads as. Close_team, 3, comes after
    /// Gaming_team.
    /// </summary>
    public enum TeamState {
      /// <summary>
      /// 单机
      /// </summary>
      [OriginalName("Idle_Team")] Idle_Team = 0,
      /// <summary>
      /// 正在消渣
      /// </summary>
      [OriginalName("Matching_team")] Matching_team = 1,
      /// <summary>
      /// 战斗中
      /// </summary>
      [OriginalName("Gaming_team")] Gaming_team = 2,
      [OriginalName("Close_team")] Close_team = 3,
    }

}
