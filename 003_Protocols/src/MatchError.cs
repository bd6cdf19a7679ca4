/*
 * Outcomes of a match request: zero is success, the others say why matching ended, from a timeout
 * or no battle server to quitting.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
      public enum MatchError {
          /// <summary>
          /// 组队成功
          /// </summary>
          [OriginalName("Success_Match")] Success_Match = 0,
          [OriginalName("TimeOut")] TimeOut = 1,
          /// <summary>
          /// 战斗服已满
          /// </summary>
          [OriginalName("NoBattleServer")] NoBattleServer = 2,
          /// <summary>
          /// NumberOfFull, Quit and MemberLeave are failures too, since only zero means success.
          /// </summary>
          [OriginalName("NumberOfFull")] NumberOfFull = 3,
          [OriginalName("Quit")] Quit = 4,
          /// <summary>
          /// 队员离开
          /// </summary>
          [OriginalName("MemberLeave")] MemberLeave = 5,
      }
  
}
