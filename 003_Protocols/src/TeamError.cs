using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Zero is success and also the unset value. ServerMaintaining here is numbered apart from the
    /// maintenance codes in LoginError and VersionError.
    /// </summary>
    public enum TeamError {
      /// <summary>
      /// 成功
      /// </summary>
      [OriginalName("Success_Team")] Success_Team = 0,
      /// <summary>
      /// 尚未组队
      /// </summary>
      [OriginalName("NoTeam_Team")] NoTeam_Team = 1,
      /// <summary>
      /// 战斗已经开始
      /// </summary>
      [OriginalName("StartGame_Team")] StartGame_Team = 2,
      /// <summary>
      /// 对方没有和你组队
      /// </summary>
      [OriginalName("NoPlayer_Team")] NoPlayer_Team = 3,
      /// <summary>
      /// 战斗队伍已满
      /// </summary>
      [OriginalName("Full_Team")] Full_Team = 4,
      /// <summary>
      /// 服务器维护
      /// </summary>
      [OriginalName("ServerMaintaining")] ServerMaintaining = 5,
      /// <summary>
      /// 不是队长、有队员未准备、已在匹配中
      /// </summary>
      [OriginalName("NotOwner")] NotOwner = 6,
      [OriginalName("NotAllReady")] NotAllReady = 7,
      [OriginalName("InMatching")] InMatching = 8,
    }

}
