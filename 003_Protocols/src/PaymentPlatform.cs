/*
 * Payment channel of a purchase, one value per store or payment service, Apple at zero.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
      public enum PaymentPlatform {
          [OriginalName("Apple")] Apple = 0,
          [OriginalName("Google")] Google = 1,
          [OriginalName("ZhiFuBao")] ZhiFuBao = 2,
          [OriginalName("WeiXin")] WeiXin = 3,
      }
  
}
