/*
 * Selects which message template applies: registration or password change.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
      public enum TemplateEnum {
          [OriginalName("Regist_Template")] Regist_Template = 0,
          [OriginalName("ChangePassword_Template")] ChangePassword_Template = 1,
      }
  
}
