/*
 * Top-level game modes; zero, SingleGame, is the protobuf default when unset.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum GameMode {
      [OriginalName("SingleGame")] SingleGame = 0,
      [OriginalName("MultiGame")] MultiGame = 1,
      [OriginalName("CustomGame")] CustomGame = 2,
    }

}
