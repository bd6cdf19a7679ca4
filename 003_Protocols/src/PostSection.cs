using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// NoneSection is zero, the value an unset section reads as. Real sections start at 1.
    /// </summary>
    public enum PostSection {
      [OriginalName("NoneSection")] NoneSection = 0,
      /// <summary>
      /// 新闻版块
      /// </summary>
      [OriginalName("NewsSection")] NewsSection = 1,
      /// <summary>
      /// 攻略版块
      /// </summary>
      [OriginalName("GuideSection")] GuideSection = 2,
      /// <summary>
      /// 论坛版块
      /// </summary>
      [OriginalName("ForumSection")] ForumSection = 3,
      /// <summary>
      /// 工单系统
      /// </summary>
      [OriginalName("OrderSection")] OrderSection = 4,
    }

}
