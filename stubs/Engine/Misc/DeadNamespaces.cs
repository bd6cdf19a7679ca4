// Stand-in for libraries whose namespaces the project names in `using` lines but takes no type from.
// A namespace reaches a referencing assembly only through a type in it, so each holds one internal marker.
namespace BehaviorDesigner.Runtime { internal static class NamespaceMarker { } }
namespace DarkTonic.MasterAudio { internal static class NamespaceMarker { } }
namespace I2.Loc { internal static class NamespaceMarker { } }
namespace AppAdvisory.SharpServer { internal static class NamespaceMarker { } }
namespace ProtoBuf { internal static class NamespaceMarker { } }
namespace Google.Protobuf.Protocol { internal static class NamespaceMarker { } }
