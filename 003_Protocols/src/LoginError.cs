using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Only zero means the login went through, and an unset field reads as that. Numbers are per
    /// enum: 5 here is a version failure but means something else elsewhere, so never compare codes
    /// across enums.
    /// </summary>
    public enum LoginError {
      /// <summary>
      /// 登录成功
      /// </summary>
      [OriginalName("Success_Login")] Success_Login = 0,
      /// <summary>
      /// 账号不存在
      /// </summary>
      [OriginalName("AccountNotExist_Login")] AccountNotExist_Login = 1,
      /// <summary>
      /// 账号或密码错误。
      /// </summary>
      [OriginalName("AccountOrPasswordError_Login")] AccountOrPasswordError_Login = 2,
      /// <summary>
      /// 没有WorldServer可供使用
      /// </summary>
      [OriginalName("NoneWorldServer_Login")] NoneWorldServer_Login = 3,
      /// <summary>
      /// 在线人数已经达到上也
      /// </summary>
      [OriginalName("NumberOfFull_Login")] NumberOfFull_Login = 4,
      /// <summary>
      /// 客戶端版本错误
      /// </summary>
      [OriginalName("Version_Login")] Version_Login = 5,
      /// <summary>
      /// 服务器维护
      /// </summary>
      [OriginalName("Maintaining_Login")] Maintaining_Login = 6,
      /// <summary>
      /// 账号已经被禁用
      /// </summary>
      [OriginalName("Disable")] Disable = 7,
    }

}
