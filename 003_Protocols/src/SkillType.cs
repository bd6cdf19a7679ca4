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
          /// <summary>
          /// Client-side: an ultimate skill, e.g. the backward wingman's shot (the receiver replays
          /// it only on a backward-flying aircraft).
          /// </summary>
          [OriginalName("Ultimate")] Ultimate = 3,
      }
  
}
