using Google.Protobuf.Reflection;
namespace Protocols
{
      /// <summary>
      /// An unset skill type decodes as ItemSkill, zero.
      /// </summary>
      public enum SkillType {
          [OriginalName("ItemSkill")] ItemSkill = 0,
          [OriginalName("AircraftSkill")] AircraftSkill = 1,
          [OriginalName("WingmanSkill")] WingmanSkill = 2,
      }
  
}
