using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Zero means the version is fine, so an unset field reads as no update needed.
    /// </summary>
    public enum VersionError {
      /// <summary>
      /// 版本正常
      /// </summary>
      [OriginalName("Success_Version")] Success_Version = 0,
      /// <summary>
      /// 强制更新
      /// </summary>
      [OriginalName("ForcedUpdate")] ForcedUpdate = 1,
      /// <summary>
      /// 自由更新
      /// </summary>
      [OriginalName("VoluntaryUpdate")] VoluntaryUpdate = 2,
      /// <summary>
      /// 3 here is unrelated to 3 in other result enums.
      /// </summary>
      [OriginalName("Maintaining")] Maintaining = 3,
    }

}
