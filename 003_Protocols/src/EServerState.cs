using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Zero is crash, so a server state field left unset decodes as EST_CRASH. The numbers are wire
    /// values: renaming is harmless, renumbering is not.
    /// </summary>
    public enum EServerState {
      /// <summary>
      /// 奔溃
      /// </summary>
      [OriginalName("EST_CRASH")] EST_CRASH = 0,
      /// <summary>
      /// 正常
      /// </summary>
      [OriginalName("EST_NORMAL")] EST_NORMAL = 1,
      /// <summary>
      /// 繁忙
      /// </summary>
      [OriginalName("EST_BUSY")] EST_BUSY = 2,
      /// <summary>
      /// 爆满
      /// </summary>
      [OriginalName("EST_FIRE")] EST_FIRE = 3,
      /// <summary>
      /// 维护
      /// </summary>
      [OriginalName("EST_MAINTEN")] EST_MAINTEN = 4,
    }

}
