#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>Holder for reflection information generated from ProtoPreGame.proto</summary>
  public static class ProtoPreGameReflection {

    #region Descriptor
    /// <summary>File descriptor for ProtoPreGame.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field filled by the static constructor. The runtime finishes that constructor
      // before this getter runs, so callers never see null here. If the constructor threw, every
      // access raises TypeInitializationException instead. Each call returns the same
      // FileDescriptor instance, so callers may compare it by reference. The descriptors of the
      // thirty message classes listed below are reachable from it by name or by their position in
      // its MessageTypes list.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, at the end of the static constructor. Nothing else in this class
    /// writes it. Keeping the result in a static field means the Base64 decoding and descriptor
    /// construction are paid for a single time per application domain, not on every read of
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once, under its own lock, before the first use of
    /// the class, so concurrent first readers all wait for and share the same result. The two steps
    /// must stay in this order: decode the text into descriptorData, then build the descriptor from
    /// those bytes. Either step can throw, for example a FormatException from malformed Base64 or
    /// an exception from the protobuf library when the bytes and the type lists disagree. In that
    /// case the class stays unusable for the life of the application domain, and the original error
    /// is only reachable as the InnerException of a TypeInitializationException.
    /// </summary>
    static ProtoPreGameReflection() {
      // string.Concat joins the fragments in the order written, and only the joined text is
      // decoded. A fragment may therefore end in the middle of a four-character Base64 group
      // without harm. Reordering, dropping or editing any single fragment corrupts or changes the
      // descriptor bytes. The closing == is Base64 padding, so the last group yields one byte
      // rather than three; for instance, a joined text of 100 groups would decode to 298 bytes.
      // The text has to be replaced as a whole, together with the type lists below, whenever the
      // schema changes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJQcm90b1ByZUdhbWUucHJvdG8SCVByb3RvY29scyLEAQoKQmF0dGxlU3Rh",
            "dBINCgVtYXBJRBgBIAEoCRIRCglmaXJzdFRpbWUYAiABKAUSEwoLcGxheWVy",
            "Q291bnQYAyABKAUSCwoDRE5GGAQgASgFEg4KBmVhdE51bRgFIAEoBRIPCgdm",
            "aXJlTnVtGAYgASgFEg0KBWNvdmVyGAcgASgFEg0KBWNyYXNoGAggASgFEg0K",
            "BWRyb3BzGAkgASgFEhEKCWNvdmVyX21hcBgKIAEoCRIRCgljcmFzaF9tYXAY",
            "CyABKAkiswEKFVJlcG9ydFdvcmxkU2VydmVySW5mbxIKCgJpcBgBIAEoCRIM",
            "CgRwb3J0GAIgASgFEg8KB2NsaWVudHMYAyABKAUSCwoDcXBzGAQgASgFEhEK",
            "CXNlbmRfa2JwcxgFIAEoBRIRCglyZWN2X2ticHMYBiABKAUSEQoJY3B1X3Vz",
            "YWdlGAcgASgFEhQKDG1lbW9yeV91c2FnZRgIIAEoBRITCgtiYXR0bGVDb3Vu",
            "dBgJIAEoBSKwAQoWUmVwb3J0QmF0dGxlU2VydmVySW5mbxIKCgJpcBgBIAEo",
            "CRIMCgRwb3J0GAIgASgFEg8KB2JhdHRsZXMYAyABKAUSDwoHY2xpZW50cxgE",
            "IAEoBRILCgNxcHMYBSABKAUSEQoJc2VuZF9rYnBzGAYgASgFEhEKCXJlY3Zf",
            "a2JwcxgHIAEoBRIRCgljcHVfdXNhZ2UYCCABKAUSFAoMbWVtb3J5X3VzYWdl",
            "GAkgASgFIoQBCg9SZXFQcmVwYXJlTG9naW4SCgoCaWQYASABKAMSDQoFdG9r",
            "ZW4YAiABKAkSEgoKYWxsb3dlZF9pcBgDIAEoCRIrCgthY2NvdW50VHlwZRgE",
            "IAEoDjIWLlByb3RvY29scy5BY2NvdW50VHlwZRIVCg1jbGllbnRWZXJzaW9u",
            "GAUgASgJIkgKD0Fja1ByZXBhcmVMb2dpbhIpCgplcnJvcl9jb2RlGAEgASgO",
            "MhUuUHJvdG9jb2xzLkxvZ2luRXJyb3ISCgoCaWQYAiABKAMiSQoSTnRmQmF0",
            "dGxlU3RhdGVUb0JTEg0KBWNvdmVyGAcgASgFEhEKCWNvdmVyX21hcBgKIAEo",
            "CRIRCgljcmFzaF9tYXAYCyABKAkiPwoSTnRmQmF0dGxlU3RhdGVUb1dTEikK",
            "CmJhdHRsZVN0YXQYASABKAsyFS5Qcm90b2NvbHMuQmF0dGxlU3RhdCIoCg9S",
            "ZXFDaGVja1ZlcnNpb24SFQoNY2xpZW50VmVyc2lvbhgBIAEoCSKcAQoPQWNr",
            "Q2hlY2tWZXJzaW9uEhUKDW9sZGVzdFZlcnNpb24YASABKAkSFgoOY3VycmVu",
            "dFZlcnNpb24YAiABKAkSFwoPbWFpbnRhaW5pbmdUaW1lGAMgASgDEhQKDGR1",
            "cmF0aW9uVGltZRgEIAEoBRIrCgplcnJvcl9jb2RlGAUgASgOMhcuUHJvdG9j",
            "b2xzLlZlcnNpb25FcnJvciIhCg5SZXFQcmVSZWdpc3RlchIPCgdhY2NvdW50",
            "GAEgASgJIksKDkFja1ByZVJlZ2lzdGVyEisKCmVycm9yX2NvZGUYASABKA4y",
            "Fy5Qcm90b2NvbHMuQWNjb3VudEVycm9yEgwKBHNhbHQYAiABKAkipgEKC1Jl",
            "cVJlZ2lzdGVyEg8KB2FjY291bnQYASABKAkSKwoLYWNjb3VudFR5cGUYAiAB",
            "KA4yFi5Qcm90b2NvbHMuQWNjb3VudFR5cGUSEAoIcGFzc3dvcmQYAyABKAkS",
            "EgoKdmVyaWZ5Y29kZRgEIAEoCRIQCghwZXJzb25JRBgFIAEoCRISCgpwZXJz",
            "b25OYW1lGAYgASgJEg0KBUNEa2V5GAcgASgJIjoKC0Fja1JlZ2lzdGVyEisK",
            "CmVycm9yX2NvZGUYASABKA4yFy5Qcm90b2NvbHMuQWNjb3VudEVycm9yIksK",
            "C1JlcVByZUxvZ2luEg8KB2FjY291bnQYASABKAkSKwoLYWNjb3VudFR5cGUY",
            "AiABKA4yFi5Qcm90b2NvbHMuQWNjb3VudFR5cGUimAEKC0Fja1ByZUxvZ2lu",
            "EikKCmVycm9yX2NvZGUYASABKA4yFS5Qcm90b2NvbHMuTG9naW5FcnJvchIr",
            "CgthY2NvdW50VHlwZRgCIAEoDjIWLlByb3RvY29scy5BY2NvdW50VHlwZRIM",
            "CgRzYWx0GAMgASgJEhEKCXRpbWVzdGFtcBgEIAEoAxIQCghndWVzdF9pZBgF",
            "IAEoCSJRCghSZXFMb2dpbhIPCgdhY2NvdW50GAEgASgJEg4KBmRpZ2VzdBgC",
            "IAEoCRITCgtkZXZpY2VNb2RlbBgDIAEoCRIPCgd2ZXJzaW9uGAQgASgJInwK",
            "CEFja0xvZ2luEikKCmVycm9yX2NvZGUYASABKA4yFS5Qcm90b2NvbHMuTG9n",
            "aW5FcnJvchITCgt3b3JsZHN2cl9pcBgCIAEoCRIVCg13b3JsZHN2cl9wb3J0",
            "GAMgASgFEgoKAmlkGAQgASgDEg0KBXRva2VuGAUgASgJIj0KDk50ZlJlcGVh",
            "dExvZ2luEisKCmVycm9yX2NvZGUYASABKA4yFy5Qcm90b2NvbHMuQ29ubmVj",
            "dEVycm9yImcKEFJlcUdldFZlcmlmeWNvZGUSDwoHYWNjb3VudBgBIAEoCRIT",
            "CgtwaG9uZU51bWJlchgCIAEoCRItCgx0ZW1wbGF0ZUVudW0YAyABKA4yFy5Q",
            "cm90b2NvbHMuVGVtcGxhdGVFbnVtIkIKEEFja0dldFZlcmlmeWNvZGUSLgoK",
            "ZXJyb3JfY29kZRgBIAEoDjIaLlByb3RvY29scy5WZXJpZnlDb2RlRXJyb3Ii",
            "VwoUUmVxUHJlQWNjb3VudFVwZ3JhZGUSEgoKYWNjb3VudF9pZBgBIAEoCRIr",
            "CgthY2NvdW50VHlwZRgCIAEoDjIWLlByb3RvY29scy5BY2NvdW50VHlwZSJr",
            "ChRBY2tQcmVBY2NvdW50VXBncmFkZRIMCgRzYWx0GAEgASgJEhEKCXRpbWVz",
            "dGFtcBgCIAEoAxIyCgplcnJvcl9jb2RlGAMgASgOMh4uUHJvdG9jb2xzLkFj",
            "Y291bnRVcGdyYWRlRXJyb3IifgoRUmVxQWNjb3VudFVwZ3JhZGUSEgoKYWNj",
            "b3VudF9pZBgBIAEoCRIWCg5hY2NvdW50X2RpZ2VzdBgCIAEoCRIrCgthY2Nv",
            "dW50VHlwZRgDIAEoDjIWLlByb3RvY29scy5BY2NvdW50VHlwZRIQCghndWVz",
            "dF9pZBgEIAEoCSJHChFBY2tBY2NvdW50VXBncmFkZRIyCgplcnJvcl9jb2Rl",
            "GAEgASgOMh4uUHJvdG9jb2xzLkFjY291bnRVcGdyYWRlRXJyb3IiPgoUUmVx",
            "UHJlQ2hhbmdlUGFzc3dvcmQSEgoKYWNjb3VudF9pZBgBIAEoCRISCgp2ZXJp",
            "Znljb2RlGAIgASgJImsKFEFja1ByZUNoYW5nZVBhc3N3b3JkEgwKBHNhbHQY",
            "ASABKAkSEQoJdGltZXN0YW1wGAIgASgDEjIKCmVycm9yX2NvZGUYAyABKA4y",
            "Hi5Qcm90b2NvbHMuQ2hhbmdlUGFzc3dvcmRFcnJvciI8ChFSZXFDaGFuZ2VQ",
            "YXNzd29yZBISCgphY2NvdW50X2lkGAEgASgJEhMKC25ld1Bhc3N3b3JkGAMg",
            "ASgJIkcKEUFja0NoYW5nZVBhc3N3b3JkEjIKCmVycm9yX2NvZGUYASABKA4y",
            "Hi5Qcm90b2NvbHMuQ2hhbmdlUGFzc3dvcmRFcnJvciIrCg5SZXFWZXJpZnlX",
            "b3JsZBIKCgJpZBgBIAEoAxINCgV0b2tlbhgCIAEoCSJMCg5BY2tWZXJpZnlX",
            "b3JsZBIrCgplcnJvcl9jb2RlGAEgASgOMhcuUHJvdG9jb2xzLkNvbm5lY3RF",
            "cnJvchINCgVyb2xlcxgCIAEoCSpaCgxFU2VydmVyU3RhdGUSDQoJRVNUX0NS",
            "QVNIEAASDgoKRVNUX05PUk1BTBABEgwKCEVTVF9CVVNZEAISDAoIRVNUX0ZJ",
            "UkUQAxIPCgtFU1RfTUFJTlRFThAEKlsKDFZlcnNpb25FcnJvchITCg9TdWNj",
            "ZXNzX1ZlcnNpb24QABIQCgxGb3JjZWRVcGRhdGUQARITCg9Wb2x1bnRhcnlV",
            "cGRhdGUQAhIPCgtNYWludGFpbmluZxADKmwKC0FjY291bnRUeXBlEggKBFRl",
            "c3QQABILCgdTZXJ2aWNlEAESCQoFR3Vlc3QQAhINCglRaW5nR3VhbmcQAxIO",
            "CgpHb29nbGVQbGF5EGQSDgoKR2FtZUNlbnRlchBlEgwKCEZhY2Vib29rEGYq",
            "agoTQ2hhbmdlUGFzc3dvcmRFcnJvchIVChFTdWNjZXNzX0NoYW5nZVB3ZBAA",
            "Eh0KGUFjY291bnROb3RFeGlzdF9DaGFuZ2VQd2QQAhIdChlWZXJpZnlDb2Rl",
            "RXJyb3JfQ2hhbmdlUHdkEAMq2wEKDEFjY291bnRFcnJvchITCg9TdWNjZXNz",
            "X0FjY291bnQQABIYChRBY2NvdW50RXhpc3RfQWNjb3VudBABEhoKFkFjY291",
            "bnRJbGxlZ2FsX0FjY291bnQQAhIZChVQYXNzd29yZEVycm9yX0FjY291bnQQ",
            "AxIbChdWZXJpZnlDb2RlRXJyb3JfQWNjb3VudBAEEhcKE0lEY2FyZEV4aXN0",
            "X0FjY291bnQQBRIXChNJRGNhcmRFcnJvcl9BY2NvdW50EAYSFgoSQ0RrZXlF",
            "cnJvcl9BY2NvdW50EAcqnQEKE0FjY291bnRVcGdyYWRlRXJyb3ISEwoPU3Vj",
            "Y2Vzc191cGdyYWRlEAASGwoXQWNjb3VudE5vdEV4aXN0X3VwZ3JhZGUQARIi",
            "Ch5BY2NvdW50T3JQYXNzd29yZEVycm9yX3VwZ3JhZGUQAhIZChVHdWVzdE5v",
            "dEV4aXN0X3VwZ3JhZGUQAxIVChFHYW1lRXhpc3RfdXBncmFkZRAEKrkBCgpM",
            "b2dpbkVycm9yEhEKDVN1Y2Nlc3NfTG9naW4QABIZChVBY2NvdW50Tm90RXhp",
            "c3RfTG9naW4QARIgChxBY2NvdW50T3JQYXNzd29yZEVycm9yX0xvZ2luEAIS",
            "GQoVTm9uZVdvcmxkU2VydmVyX0xvZ2luEAMSFgoSTnVtYmVyT2ZGdWxsX0xv",
            "Z2luEAQSEQoNVmVyc2lvbl9Mb2dpbhAFEhUKEU1haW50YWluaW5nX0xvZ2lu",
            "EAYqdQoMQ29ubmVjdEVycm9yEhMKD1N1Y2Nlc3NfQ29ubmVjdBAAEhcKE1Jl",
            "cGVhdExvZ2luX0Nvbm5lY3QQARIZChVSZWNvbm5lY3RGYWlsX0Nvbm5lY3QQ",
            "AhIcChhSZWNvbm5lY3RTdWNjZXNzX0Nvbm5lY3QQAyp9Cg9WZXJpZnlDb2Rl",
            "RXJyb3ISFgoSU3VjY2Vzc19WZXJpZnlDb2RlEAASFQoRTm90aW1lX1Zlcmlm",
            "eUNvZGUQARIbChdBY2NvdW50RXhpc3RfVmVyaWZ5Q29kZRACEh4KGkFjY291",
            "bnROb3RFeGlzdF9WZXJpZnlDb2RlEAMqQAoMVGVtcGxhdGVFbnVtEhMKD1Jl",
            "Z2lzdF9UZW1wbGF0ZRAAEhsKF0NoYW5nZVBhc3N3b3JkX1RlbXBsYXRlEAFi",
            "BnByb3RvMw=="));
      // FromGeneratedCode parses descriptorData and pairs it with CLR types by position. The first
      // array must list the enum types, and the second the message types, in the same order they
      // are declared in the serialized file. Listing a type out of order binds a descriptor to the
      // wrong class. The empty dependency array means no other .proto file is imported. Each
      // message entry supplies its static Parser and the property names the library looks up by
      // reflection for field access; ReqLogin, for example, lists account, digest, deviceModel and
      // version. The three trailing nulls record that none of the thirty messages has oneofs,
      // nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Protocols.EServerState), typeof(global::Protocols.VersionError), typeof(global::Protocols.AccountType), typeof(global::Protocols.ChangePasswordError), typeof(global::Protocols.AccountError), typeof(global::Protocols.AccountUpgradeError), typeof(global::Protocols.LoginError), typeof(global::Protocols.ConnectError), typeof(global::Protocols.VerifyCodeError), typeof(global::Protocols.TemplateEnum), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.BattleStat), global::Protocols.BattleStat.Parser, new[]{ "mapID", "firstTime", "playerCount", "DNF", "eatNum", "fireNum", "cover", "crash", "drops", "cover_map", "crash_map" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReportWorldServerInfo), global::Protocols.ReportWorldServerInfo.Parser, new[]{ "ip", "port", "clients", "qps", "send_kbps", "recv_kbps", "cpu_usage", "memory_usage", "battleCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReportBattleServerInfo), global::Protocols.ReportBattleServerInfo.Parser, new[]{ "ip", "port", "battles", "clients", "qps", "send_kbps", "recv_kbps", "cpu_usage", "memory_usage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPrepareLogin), global::Protocols.ReqPrepareLogin.Parser, new[]{ "id", "token", "allowed_ip", "accountType", "clientVersion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPrepareLogin), global::Protocols.AckPrepareLogin.Parser, new[]{ "error_code", "id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfBattleStateToBS), global::Protocols.NtfBattleStateToBS.Parser, new[]{ "cover", "cover_map", "crash_map" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfBattleStateToWS), global::Protocols.NtfBattleStateToWS.Parser, new[]{ "battleStat" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqCheckVersion), global::Protocols.ReqCheckVersion.Parser, new[]{ "clientVersion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckCheckVersion), global::Protocols.AckCheckVersion.Parser, new[]{ "oldestVersion", "currentVersion", "maintainingTime", "durationTime", "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPreRegister), global::Protocols.ReqPreRegister.Parser, new[]{ "account" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPreRegister), global::Protocols.AckPreRegister.Parser, new[]{ "error_code", "salt" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqRegister), global::Protocols.ReqRegister.Parser, new[]{ "account", "accountType", "password", "verifycode", "personID", "personName", "CDkey" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckRegister), global::Protocols.AckRegister.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPreLogin), global::Protocols.ReqPreLogin.Parser, new[]{ "account", "accountType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPreLogin), global::Protocols.AckPreLogin.Parser, new[]{ "error_code", "accountType", "salt", "timestamp", "guest_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqLogin), global::Protocols.ReqLogin.Parser, new[]{ "account", "digest", "deviceModel", "version" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckLogin), global::Protocols.AckLogin.Parser, new[]{ "error_code", "worldsvr_ip", "worldsvr_port", "id", "token" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfRepeatLogin), global::Protocols.NtfRepeatLogin.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqGetVerifycode), global::Protocols.ReqGetVerifycode.Parser, new[]{ "account", "phoneNumber", "templateEnum" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckGetVerifycode), global::Protocols.AckGetVerifycode.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPreAccountUpgrade), global::Protocols.ReqPreAccountUpgrade.Parser, new[]{ "account_id", "accountType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPreAccountUpgrade), global::Protocols.AckPreAccountUpgrade.Parser, new[]{ "salt", "timestamp", "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqAccountUpgrade), global::Protocols.ReqAccountUpgrade.Parser, new[]{ "account_id", "account_digest", "accountType", "guest_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckAccountUpgrade), global::Protocols.AckAccountUpgrade.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPreChangePassword), global::Protocols.ReqPreChangePassword.Parser, new[]{ "account_id", "verifycode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPreChangePassword), global::Protocols.AckPreChangePassword.Parser, new[]{ "salt", "timestamp", "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqChangePassword), global::Protocols.ReqChangePassword.Parser, new[]{ "account_id", "newPassword" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckChangePassword), global::Protocols.AckChangePassword.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqVerifyWorld), global::Protocols.ReqVerifyWorld.Parser, new[]{ "id", "token" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckVerifyWorld), global::Protocols.AckVerifyWorld.Parser, new[]{ "error_code", "roles" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
