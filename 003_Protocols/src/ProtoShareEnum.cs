#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  #region Enums
  /// <summary>
  /// 登陆成功还是失败
  /// </summary>
  public enum ConnectError {
    /// <summary>
    /// 连接关系建立成功
    /// </summary>
    [pbr::OriginalName("Success_Connect")] Success_Connect = 0,
    /// <summary>
    /// 重复登陆
    /// </summary>
    [pbr::OriginalName("RepeatLogin_Connect")] RepeatLogin_Connect = 1,
    /// <summary>
    /// 重连进入错误
    /// </summary>
    [pbr::OriginalName("ReconnectFail_Connect")] ReconnectFail_Connect = 2,
    /// <summary>
    /// 重连进入成功
    /// </summary>
    [pbr::OriginalName("ReconnectSuccess_Connect")] ReconnectSuccess_Connect = 3,
    /// <summary>
    /// 服务器维护
    /// </summary>
    [pbr::OriginalName("Maintain")] Maintain = 4,
  }

  /// <summary>
  /// 账户错误类型
  /// </summary>
  public enum AccountError {
    /// <summary>
    /// 正常
    /// </summary>
    [pbr::OriginalName("Success_Account")] Success_Account = 0,
    /// <summary>
    /// 账户已存在
    /// </summary>
    [pbr::OriginalName("AccountExist_Account")] AccountExist_Account = 1,
    /// <summary>
    /// 账户不合法：账户不是首字母、位数不足6位、超过16位或包含空格
    /// </summary>
    [pbr::OriginalName("AccountIllegal_Account")] AccountIllegal_Account = 2,
    /// <summary>
    /// 密码错误
    /// </summary>
    [pbr::OriginalName("PasswordError_Account")] PasswordError_Account = 3,
    /// <summary>
    /// 验证码错误
    /// </summary>
    [pbr::OriginalName("VerifyCodeError_Account")] VerifyCodeError_Account = 4,
    /// <summary>
    /// 身份证已存在
    /// </summary>
    [pbr::OriginalName("IDcardExist_Account")] IDcardExist_Account = 5,
    /// <summary>
    /// 身份证错误
    /// </summary>
    [pbr::OriginalName("IDcardError_Account")] IDcardError_Account = 6,
    /// <summary>
    /// 激活码错误
    /// </summary>
    [pbr::OriginalName("CDkeyError_Account")] CDkeyError_Account = 7,
    /// <summary>
    /// 账户不存在、账户无效、数据库错误 (the replies Client.cs tells apart)
    /// </summary>
    [pbr::OriginalName("AccountNotExist")] AccountNotExist = 8,
    [pbr::OriginalName("AccountDisabled")] AccountDisabled = 9,
    [pbr::OriginalName("AccountDBError")] AccountDBError = 10,
    /// <summary>
    /// 昵称已被使用、邮箱已被使用、昵称含禁用词 (the register replies RegisterPopup tells apart)
    /// </summary>
    [pbr::OriginalName("DuplicateNickname")] DuplicateNickname = 11,
    [pbr::OriginalName("EmailOverlap")] EmailOverlap = 12,
    [pbr::OriginalName("NicknameForbidden")] NicknameForbidden = 13,
  }

  /// <summary>
  /// These numbers are the values sent on the wire, so existing members must keep them. A reply
  /// that never set the field reads as 0, which here is success.
  /// </summary>
  public enum ChangePasswordError {
    /// <summary>
    /// 正常
    /// </summary>
    [pbr::OriginalName("Success_ChangePwd")] Success_ChangePwd = 0,
    /// <summary>
    /// 账户不存在
    /// </summary>
    [pbr::OriginalName("AccountNotExist_ChangePwd")] AccountNotExist_ChangePwd = 2,
    /// <summary>
    /// An unrecognised number from a peer is kept as its integer value cast to this enum, not
    /// rejected.
    /// </summary>
    [pbr::OriginalName("VerifyCodeError_ChangePwd")] VerifyCodeError_ChangePwd = 3,
    /// <summary>
    /// 原密码错误
    /// </summary>
    [pbr::OriginalName("WrongOldPassword")] WrongOldPassword = 4,
  }

  public enum AccountUpgradeError {
    /// <summary>
    /// Because zero is never written, a success reply carries no bytes for this field.
    /// </summary>
    [pbr::OriginalName("Success_upgrade")] Success_upgrade = 0,
    /// <summary>
    /// 账户不存在
    /// </summary>
    [pbr::OriginalName("AccountNotExist_upgrade")] AccountNotExist_upgrade = 1,
    /// <summary>
    /// 账户或密码错误
    /// </summary>
    [pbr::OriginalName("AccountOrPasswordError_upgrade")] AccountOrPasswordError_upgrade = 2,
    /// <summary>
    /// 游客账户不存在
    /// </summary>
    [pbr::OriginalName("GuestNotExist_upgrade")] GuestNotExist_upgrade = 3,
    /// <summary>
    /// 有游戏角色
    /// </summary>
    [pbr::OriginalName("GameExist_upgrade")] GameExist_upgrade = 4,
    /// <summary>
    /// 数据库错误
    /// </summary>
    [pbr::OriginalName("AccountDBError")] AccountDBError = 5,
  }

  /// <summary>
  /// 账户类别
  /// </summary>
  public enum AccountType {
    /// <summary>
    /// 测试帐号
    /// </summary>
    [pbr::OriginalName("Test")] Test = 0,
    /// <summary>
    /// Test = 0 is also what an unset account type reads as.
    /// </summary>
    [pbr::OriginalName("Service")] Service = 1,
    [pbr::OriginalName("Guest")] Guest = 2,
    [pbr::OriginalName("SelreZo")] SelreZo = 3,
    /// <summary>
    /// Numbers jump to 100 here, so the values do not form a dense range that could serve as an
    /// array index.
    /// </summary>
    [pbr::OriginalName("GooglePlay")] GooglePlay = 100,
    [pbr::OriginalName("GameCenter")] GameCenter = 101,
    [pbr::OriginalName("Facebook")] Facebook = 102,
  }

  /// <summary>
  /// 对局错误类型
  /// </summary>
  public enum BattleError {
    /// <summary>
    /// 正常
    /// </summary>
    [pbr::OriginalName("Success_Battle")] Success_Battle = 0,
    /// <summary>
    /// 重连失败
    /// </summary>
    [pbr::OriginalName("Reconnect_Fail")] Reconnect_Fail = 1,
    /// <summary>
    /// 重连成功
    /// </summary>
    [pbr::OriginalName("Reconnect_Success")] Reconnect_Success = 2,
    /// <summary>
    /// 单人战斗条件限制,必须完成新手引导
    /// </summary>
    [pbr::OriginalName("LackCondition_Single")] LackCondition_Single = 3,
  }

  /// <summary>
  /// 角色死亡原因
  /// </summary>
  public enum DeathType {
    /// <summary>
    /// 正常死亡
    /// </summary>
    [pbr::OriginalName("Normal_Death")] Normal_Death = 0,
    /// <summary>
    /// 地图死亡
    /// </summary>
    [pbr::OriginalName("MapDynamic_Death")] MapDynamic_Death = 1,
    /// <summary>
    /// Client-side: an aircraft that destroyed itself, with no killer.
    /// </summary>
    [pbr::OriginalName("Suicide")] Suicide = 2,
  }

  #endregion

}

#endregion Designer generated code
