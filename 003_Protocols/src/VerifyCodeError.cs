/*
 * Results of checking a verification code: zero is success and each other value names one failure,
 * from a timeout or account state to code errors.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum VerifyCodeError {
      [OriginalName("Success_VerifyCode")] Success_VerifyCode = 0,
      /// <summary>
      /// 验证超时
      /// </summary>
      [OriginalName("Notime_VerifyCode")] Notime_VerifyCode = 1,
      /// <summary>
      /// 该账号已存在
      /// </summary>
      [OriginalName("AccountExist_VerifyCode")] AccountExist_VerifyCode = 2,
      /// <summary>
      /// 账号不存在
      /// </summary>
      [OriginalName("AccountNotExist_VerifyCode")] AccountNotExist_VerifyCode = 3,
      /// <summary>
      /// 缺少参数、验证码错误
      /// </summary>
      [OriginalName("NoParam")] NoParam = 4,
      /// <summary>
      /// The summary above NoParam covers two values: NoParam for a missing parameter and Fault for
      /// a wrong code.
      /// </summary>
      [OriginalName("Fault")] Fault = 5,
      /// <summary>
      /// 验证码已使用、错误次数过多
      /// </summary>
      [OriginalName("Used")] Used = 6,
      /// <summary>
      /// Likewise the summary above Used covers Used and ErrorTooMuch.
      /// </summary>
      [OriginalName("ErrorTooMuch")] ErrorTooMuch = 7,
    }

}
