using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Values are wire numbers shared by client and server. 9 is unused and EndlessMode is held at
    /// 10 by its own note, so a new mode takes a fresh number above 11. An unset sub-mode reads as
    /// IndividualMode.
    /// </summary>
    public enum GameSubMode {
      /// <summary>
      /// 单人
      /// </summary>
      [OriginalName("IndividualMode")] IndividualMode = 0,
      /// <summary>
      /// 队伍
      /// </summary>
      [OriginalName("TeamMode")] TeamMode = 1,
      /// <summary>
      /// 竞技场
      /// </summary>
      [OriginalName("ArenaMode")] ArenaMode = 2,
      /// <summary>
      /// 限号
      /// </summary>
      [OriginalName("SpeedUpMode")] SpeedUpMode = 3,
      /// <summary>
      /// 淘汰
      /// </summary>
      [OriginalName("KnockOutMode")] KnockOutMode = 4,
      /// <summary>
      /// 抢旗
      /// </summary>
      [OriginalName("PioneerMode")] PioneerMode = 5,
      /// <summary>
      /// 冲击
      /// </summary>
      [OriginalName("ImpactMode")] ImpactMode = 6,
      /// <summary>
      /// 突袭
      /// </summary>
      [OriginalName("AssaultMode")] AssaultMode = 7,
      /// <summary>
      /// 导引
      /// </summary>
      [OriginalName("GuidanceMode")] GuidanceMode = 8,
      /// <summary>
      /// 保持通用这个10
      /// </summary>
      [OriginalName("EndlessMode")] EndlessMode = 10,
      [OriginalName("BossMode")] BossMode = 11,
    }

}
