/*
 * Medal categories as single bits from 1 to 64, so several can be OR-ed into one mask; Empty,
 * zero, has no bits set.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum MedalType {
      /// <summary>
      /// 空
      /// </summary>
      [OriginalName("Empty")] Empty = 0,
      [OriginalName("Common")] Common = 1,
      /// <summary>
      /// pve
      /// </summary>
      [OriginalName("PVE")] PVE = 2,
      [OriginalName("Finish")] Finish = 4,
      [OriginalName("Kill")] Kill = 8,
      [OriginalName("Skill")] Skill = 16,
      [OriginalName("Trick")] Trick = 32,
      [OriginalName("Buff")] Buff = 64,
    }

}
