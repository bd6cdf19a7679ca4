/*
 * Results of a rename request: Succeed at zero, then the reasons it fails, such as an illegal
 * name, no avatar, no renames left, an existing role or an unexpected error.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
      public enum RenameError {
          [OriginalName("Succeed")] Succeed = 0,
          /// <summary>
          /// 非法名字
          /// </summary>
          [OriginalName("IllegalName")] IllegalName = 1,
          /// <summary>
          /// 无头像可用
          /// </summary>
          [OriginalName("NoneAvatar")] NoneAvatar = 2,
          /// <summary>
          /// 改名次数用完
          /// </summary>
          [OriginalName("NoneTime")] NoneTime = 3,
          [OriginalName("RoleExist")] RoleExist = 4,
          /// <summary>
          /// 意外错误
          /// </summary>
          [OriginalName("Unexpected")] Unexpected = 5,
      }
  
}
