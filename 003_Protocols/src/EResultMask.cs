/*
 * Bit masks naming which results an effect touches: damage, MP charge or use, and buffs on self or
 * enemy.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum EResultMask {
      /// <summary>
      /// Buff 相关定义(Mask)
      /// </summary>
      [OriginalName("EMASH_NONE")] EMASH_NONE = 0,
      [OriginalName("EMASK_DAMAGE")] EMASK_DAMAGE = 1,
      [OriginalName("EMASK_MP_CHARGE")] EMASK_MP_CHARGE = 2,
      [OriginalName("EMASK_MP_CONSUME")] EMASK_MP_CONSUME = 4,
      /// <summary>
      /// 7 is 1 | 2 | 4; 48 below is 16 | 32, and EMASK_ALL, 255, sets all eight low bits.
      /// </summary>
      [OriginalName("EMASK_DAMAGE_MP")] EMASK_DAMAGE_MP = 7,
      [OriginalName("EMASK_BUFF_SELF")] EMASK_BUFF_SELF = 16,
      [OriginalName("EMASK_BUFF_ENEMY")] EMASK_BUFF_ENEMY = 32,
      [OriginalName("EMASK_BUFF_ALL")] EMASK_BUFF_ALL = 48,
      [OriginalName("EMASK_ALL")] EMASK_ALL = 255,
    }

}
