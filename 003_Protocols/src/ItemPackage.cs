using System;
using Google.Protobuf.Reflection;
namespace Protocols
{
    
    /// <summary>
    /// An unset package type decodes as Single, zero. The numbers travel on the wire and must stay
    /// fixed.
    /// </summary>
    public enum ItemPackage {
      /// <summary>
      /// 购买类型
      /// </summary>
      [OriginalName("Single")] Single = 0,
      /// <summary>
      /// 物品购买类型
      /// </summary>
      [OriginalName("Trial")] Trial = 1,
      [OriginalName("Suit")] Suit = 2,
      /// <summary>
      /// 抵用券、任务材料、新手礼包: shop item kinds GameAnalytics reports apart; numbered clear of
      /// the ItemType values that ShopConfig.Type holds.
      /// </summary>
      [OriginalName("ShopMaterial")] ShopMaterial = 10,
      [OriginalName("MissionMaterial")] MissionMaterial = 11,
      [OriginalName("NewbieGift")] NewbieGift = 12,
    }

}
