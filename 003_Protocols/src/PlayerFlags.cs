/*
 * Per-player progress bits; None is zero, and 1 and 2 can be combined.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum PlayerFlags {
      [OriginalName("None")] None = 0,
      [OriginalName("IntroAnimPlayed")] IntroAnimPlayed = 1,
      [OriginalName("GuidanceFinshed")] GuidanceFinshed = 2,
    }

}
