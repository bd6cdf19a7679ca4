// Stand-in for engine namespaces that the project names in `using` lines but takes no type from (UnityEngine.Animations, .Assertions, .Serialization).
// A namespace reaches a referencing assembly only through a type in it, so each holds one internal marker.
namespace UnityEngine.Animations { internal static class WorldNamespaceMarker { } }
namespace UnityEngine.Assertions { internal static class WorldNamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class WorldNamespaceMarker { } }
