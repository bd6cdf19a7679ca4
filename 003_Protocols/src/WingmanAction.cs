using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// An unset action decodes as Start, zero.
    /// </summary>
    public enum WingmanAction {
        /// <summary>
        /// 召唤
        /// </summary>
        [OriginalName("Start")] Start = 0,
        /// <summary>
        /// 生效
        /// </summary>
        [OriginalName("Effect")] Effect = 1,
      }
  
}
