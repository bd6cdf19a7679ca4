#pragma warning disable 1591

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>Holder for reflection information generated from ProtoCustomerService.proto</summary>
  public static class ProtoCustomerServiceReflection {
    /// <summary>
    /// A read through this getter never sees null, because C# runs the static constructor before
    /// the first member access. If that constructor throws, the access fails with
    /// TypeInitializationException instead.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Only reads the cached field, so repeated calls do no work.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, at the end of the static constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, on first use of the class, so the descriptor is built
    /// eagerly here rather than on each Descriptor read.
    /// </summary>
    static ProtoCustomerServiceReflection() {
      // The string pieces are concatenated and then decoded into the serialized descriptor bytes.
      // Convert.FromBase64String throws FormatException if the text is not valid Base64, and that
      // would make type initialization fail.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpQcm90b0N1c3RvbWVyU2VydmljZS5wcm90bxIJUHJvdG9jb2xzItUDCghQ",
            "b3N0RGF0YRIOCgZwb3N0SUQYASABKAMSJwoJcG9zdFN0YXRlGAIgASgOMhQu",
            "UHJvdG9jb2xzLlBvc3RTdGF0ZRIlCghwb3N0VHlwZRgDIAEoDjITLlByb3Rv",
            "Y29scy5Qb3N0VHlwZRIPCgd0b3BpY0lEGAQgASgDEigKCnRvcGljU3RhdGUY",
            "BSABKA4yFC5Qcm90b2NvbHMuUG9zdFN0YXRlEhEKCXJlcGx5VG9JRBgGIAEo",
            "AxInCgdzZWN0aW9uGAcgASgOMhYuUHJvdG9jb2xzLlBvc3RTZWN0aW9uEhIK",
            "CnBvc3Rlck5hbWUYCCABKAkSEAoIcG9zdGVySUQYCSABKAMSKQoKcG9zdGVy",
            "VHlwZRgKIAEoDjIVLlByb3RvY29scy5Qb3N0ZXJUeXBlEg0KBXRpdGxlGAsg",
            "ASgJEg0KBWJyaWVmGAwgASgJEhEKCWNvdmVyTGluaxgNIAEoCRITCgtjb250",
            "ZW50TGluaxgOIAEoCRITCgtyZXBsYXlJbmRleBgPIAEoBRISCgpjcmVhdGVU",
            "aW1lGBAgASgDEhIKCnVwZGF0ZVRpbWUYESABKAMSCwoDdG9wGBIgASgIEhEK",
            "CWhpZ2hsaWdodBgTIAEoCCJGCgpSZXFOZXdQb3N0EiEKBHBvc3QYASABKAsy",
            "Ey5Qcm90b2NvbHMuUG9zdERhdGESFQoNcmVwbHlQbGF5ZXJJRBgCIAEoAyI1",
            "CgpBY2tOZXdQb3N0EicKCWVycm9yQ29kZRgBIAEoDjIULlByb3RvY29scy5Q",
            "b3N0RXJyb3IiHwoNUmVxRGVsZXRlUG9zdBIOCgZwb3N0SUQYASABKAMiOAoN",
            "QWNrRGVsZXRlUG9zdBInCgllcnJvckNvZGUYASABKA4yFC5Qcm90b2NvbHMu",
            "UG9zdEVycm9yIjAKC1JlcUVkaXRQb3N0EiEKBHBvc3QYASABKAsyEy5Qcm90",
            "b2NvbHMuUG9zdERhdGEiNgoLQWNrRWRpdFBvc3QSJwoJZXJyb3JDb2RlGAEg",
            "ASgOMhQuUHJvdG9jb2xzLlBvc3RFcnJvciL6AQoMUmVxTGlzdFBvc3RzEhAK",
            "CHBsYXllcklEGAEgASgDEicKB3NlY3Rpb24YAiABKA4yFi5Qcm90b2NvbHMu",
            "UG9zdFNlY3Rpb24SDwoHdG9waWNJRBgDIAEoAxIRCglwYWdlU3RhcnQYBCAB",
            "KAUSEQoJcGFnZUNvdW50GAUgASgFEiUKCHBvc3RUeXBlGAYgASgOMhMuUHJv",
            "dG9jb2xzLlBvc3RUeXBlEigKCnRvcGljU3RhdGUYByABKA4yFC5Qcm90b2Nv",
            "bHMuUG9zdFN0YXRlEicKCXRpbWVGcmFtZRgIIAEoDjIULlByb3RvY29scy5U",
            "aW1lRnJhbWUiWgoMQWNrTGlzdFBvc3RzEicKCWVycm9yQ29kZRgBIAEoDjIU",
            "LlByb3RvY29scy5Qb3N0RXJyb3ISIQoEbGlzdBgCIAMoCzITLlByb3RvY29s",
            "cy5Qb3N0RGF0YSJJCgtOdGZQb3N0SGludBIoCghzZWN0aW9ucxgBIAMoDjIW",
            "LlByb3RvY29scy5Qb3N0U2VjdGlvbhIQCgh0b3BpY0lEcxgCIAMoAyplCgtQ",
            "b3N0U2VjdGlvbhIPCgtOb25lU2VjdGlvbhAAEg8KC05ld3NTZWN0aW9uEAES",
            "EAoMR3VpZGVTZWN0aW9uEAISEAoMRm9ydW1TZWN0aW9uEAMSEAoMT3JkZXJT",
            "ZWN0aW9uEAQqSAoJUG9zdFN0YXRlEggKBE5vbmUQABIHCgNOZXcQARIMCghG",
            "ZWVkYmFjaxACEgwKCFVuc29sdmVkEAMSDAoIUmVzb2x2ZWQQBCpXCghQb3N0",
            "VHlwZRIQCgxBbGxfcXVlc3Rpb24QABIQCgxQYXlfcXVlc3Rpb24QARIUChBB",
            "Y2NvdW50X3F1ZXN0aW9uEAISEQoNR2FtZV9xdWVzdGlvbhADKjIKClBvc3Rl",
            "clR5cGUSEAoMTm9ybWFsUG9zdGVyEAASEgoOT2ZmaWNpYWxQb3N0ZXIQASp9",
            "CglQb3N0RXJyb3ISDwoLU3VjY2Vzc1Bvc3QQABIMCghUb29PZnRlbhABEgoK",
            "BkJhbm5lZBACEhIKDkNvbnRlbnRUb29Mb25nEAMSEgoOSWxsZWdhbENvbnRl",
            "bnQQBBILCgdOb1RpdGxlEAUSEAoMVGl0bGVUb29Mb25nEAYqWgoJVGltZUZy",
            "YW1lEhIKDk5vbmVfVGltZUZyYW1lEAASCQoFVG9kYXkQARITCg9CZWZvcmVZ",
            "ZXN0ZXJkYXkQAhILCgdPbmVXZWVrEAMSDAoIQVdlZWtBZ2UQBGIGcHJvdG8z"));
      // The empty dependency array means this descriptor imports no other file. The six enum types
      // and the ten message entries must appear in the same order as their declarations in the
      // serialized descriptor. Each name array lists the C# property names in field order, so
      // PostData's 19 names map onto its fields one by one. The three trailing nulls mean a
      // message has no oneofs, nested enums or nested messages. Each Parser is passed so the
      // reflection layer can parse that message type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Protocols.PostSection), typeof(global::Protocols.PostState), typeof(global::Protocols.PostType), typeof(global::Protocols.PosterType), typeof(global::Protocols.PostError), typeof(global::Protocols.TimeFrame), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.PostData), global::Protocols.PostData.Parser, new[]{ "postID", "postState", "postType", "topicID", "topicState", "replyToID", "section", "posterName", "posterID", "posterType", "title", "brief", "coverLink", "contentLink", "replayIndex", "createTime", "updateTime", "top", "highlight" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqNewPost), global::Protocols.ReqNewPost.Parser, new[]{ "post", "replyPlayerID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckNewPost), global::Protocols.AckNewPost.Parser, new[]{ "errorCode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqDeletePost), global::Protocols.ReqDeletePost.Parser, new[]{ "postID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckDeletePost), global::Protocols.AckDeletePost.Parser, new[]{ "errorCode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqEditPost), global::Protocols.ReqEditPost.Parser, new[]{ "post" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckEditPost), global::Protocols.AckEditPost.Parser, new[]{ "errorCode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqListPosts), global::Protocols.ReqListPosts.Parser, new[]{ "playerID", "section", "topicID", "pageStart", "pageCount", "postType", "topicState", "timeFrame" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckListPosts), global::Protocols.AckListPosts.Parser, new[]{ "errorCode", "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfPostHint), global::Protocols.NtfPostHint.Parser, new[]{ "sections", "topicIDs" }, null, null, null)
          }));
    }
  }
}

#endregion Designer generated code
