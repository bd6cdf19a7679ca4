using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Zero is success, and an unset error field also reads as success. Every other code is a
    /// distinct failure with its own number.
    /// </summary>
    public enum ItemError {
      /// <summary>
      /// 操作成功
      /// </summary>
      [OriginalName("Success")] Success = 0,
      /// <summary>
      /// 非法物品id
      /// </summary>
      [OriginalName("InvalidID")] InvalidID = 1,
      /// <summary>
      /// 非法参数
      /// </summary>
      [OriginalName("InvalidArgument")] InvalidArgument = 2,
      /// <summary>
      /// 钻石不足
      /// </summary>
      [OriginalName("LackOfDiamond")] LackOfDiamond = 3,
      /// <summary>
      /// 金币不足
      /// </summary>
      [OriginalName("LackOfGold")] LackOfGold = 4,
      /// <summary>
      /// 背包已满
      /// </summary>
      [OriginalName("PackageIsFull")] PackageIsFull = 5,
      /// <summary>
      /// 价格不一致
      /// </summary>
      [OriginalName("PriceNotMatch")] PriceNotMatch = 6,
    }

}
