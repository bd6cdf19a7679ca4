using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// An unset item type decodes as Diamond, zero.
    /// </summary>
    public enum ItemType {
      [OriginalName("Diamond")] Diamond = 0,
      [OriginalName("Gold")] Gold = 1,
      [OriginalName("Vehicle")] Vehicle = 2,
      [OriginalName("Paint")] Paint = 3,
      [OriginalName("Emoji")] Emoji = 4,
      [OriginalName("Wingman")] Wingman = 5,
      /// <summary>
      /// 冒险通行证 (the shop item rows ShopPanel wires a buy button for)
      /// </summary>
      [OriginalName("AventurePass")] AventurePass = 6,
    }

}
