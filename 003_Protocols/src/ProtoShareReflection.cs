#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>Holder for reflection information generated from ProtoShare.proto</summary>
  public static class ProtoShareReflection {

    #region Descriptor
    /// <summary>File descriptor for ProtoShare.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor built by the static constructor. C# runs a static constructor
      // before the first access to any static member, so a caller never sees this field still
      // unset. Every caller gets the same instance, and Google.Protobuf treats descriptors as
      // read-only. Message classes in the Protocols namespace can reach their own message
      // descriptor through this object, since FromGeneratedCode below links each listed CLR type
      // to it.
      get { return descriptor; }
    }
    /// <summary>
    /// Holds the single descriptor for the process. It is not marked readonly, but in this class
    /// only the static constructor writes to it, and only once. All reflection data for the listed
    /// enums and messages (field lookups, JSON formatting and descriptor queries) goes through this
    /// one object.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor at most once per application domain and locks it so
    /// other threads wait until it ends. If any step throws, for example on malformed Base64 or a
    /// type table that does not fit the descriptor, the runtime wraps the error in a
    /// TypeInitializationException. It raises that exception on this access and on every later
    /// access to the class, so the type stays unusable until the process restarts.
    /// </summary>
    static ProtoShareReflection() {
      // The concatenated chunks form one Base64 string, and Convert.FromBase64String turns it into
      // the raw bytes of a serialized descriptor. The split into short literals only keeps the
      // source lines readable; Concat joins them back before decoding, so the chunk boundaries do
      // not have to line up with Base64 groups. The full string must still be valid Base64, with a
      // length that is a multiple of four and correct padding. Otherwise FromBase64String throws a
      // FormatException, and the class fails to load as described at the constructor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChBQcm90b1NoYXJlLnByb3RvEglQcm90b2NvbHMi5gIKClBsYXllckluZm8S",
            "CgoCaWQYASABKAMSDAoEbmFtZRgCIAEoCRILCgNzZXgYAyABKAUSDgoGYXZh",
            "dGFyGAQgASgJEg0KBWxldmVsGAUgASgFEhIKCmV4cGVyaWVuY2UYBiABKAUS",
            "EgoKdmVoaWNsZV9pZBgHIAEoCRIVCg12ZWhpY2xlX2luZGV4GAggASgFEhIK",
            "CnZlaGljbGVfbnIYCSABKAUSEAoIcGFpbnRfaWQYCiABKAkSEwoLcGFpbnRf",
            "Y29sb3IYDCABKAkSEAoIbWVkYWxfbnIYDSABKAUSEgoKY2FtcGFpZ25OchgO",
            "IAEoBRIRCglwbGF5X3RpbWUYDyABKAUSEAoIYWZrX3RpbWUYECABKAMSJQoF",
            "c3RhdGUYESABKA4yFi5Qcm90b2NvbHMuUGxheWVyU3RhdGUSFQoNdGVhbVZp",
            "Y3RvcnlOchgSIAEoBRIPCgdmaXJzdE5yGBMgASgFIqgBCgpQbGF5ZXJEYXRh",
            "EgwKBGdvbGQYASABKAUSDwoHZGlhbW9uZBgCIAEoBRITCgtyZW5hbWVfdGlt",
            "ZRgDIAEoAxINCgVmbGFncxgEIAEoAxIUCgxmaXJzdFdpblRpbWUYBSABKAMS",
            "FAoMbWF0Y2hfd2VpZ2h0GAYgASgFEhQKDGVtb2ppc191c2luZxgHIAEoCRIV",
            "Cg1maWdodHNPZlRhZGF5GAggASgFIpoEChBQbGF5ZXJEZXRhaWxEYXRhEioK",
            "C2F2YXRhcl9saXN0GAEgAygLMhUuUHJvdG9jb2xzLkF2YXRhckRhdGESKAoK",
            "ZW1vamlfbGlzdBgCIAMoCzIULlByb3RvY29scy5FbW9qaURhdGESKAoKc2Nv",
            "cmVfbGlzdBgDIAMoCzIULlByb3RvY29scy5TY29yZURhdGESLAoMdmVoaWNs",
            "ZV9saXN0GAQgAygLMhYuUHJvdG9jb2xzLlZlaGljbGVEYXRhEigKCm1lZGFs",
            "X2xpc3QYBSADKAsyFC5Qcm90b2NvbHMuTWVkYWxEYXRhEi4KDWNhbXBhaWdu",
            "X2xpc3QYBiADKAsyFy5Qcm90b2NvbHMuQ2FtcGFpZ25EYXRhEioKC2ZyaWVu",
            "ZF9saXN0GAcgAygLMhUuUHJvdG9jb2xzLkZyaWVuZERhdGESKgoLcmVjZW50",
            "X2xpc3QYCCADKAsyFS5Qcm90b2NvbHMuRnJpZW5kRGF0YRIyChNmcmllbmRf",
            "cmVxdWVzdF9saXN0GAogAygLMhUuUHJvdG9jb2xzLkZyaWVuZERhdGESEgoK",
            "Ym94SURfTGlzdBgLIAMoCRIsCgx3aW5nbWFuX0xpc3QYDCADKAsyFi5Qcm90",
            "b2NvbHMuV2luZ21hbkRhdGESMAoOcmFua0F3YXJkX2xpc3QYDSADKAsyGC5Q",
            "cm90b2NvbHMuUmFua0F3YXJkRGF0YSK6AQoKRnJpZW5kRGF0YRIjCgRpbmZv",
            "GAEgASgLMhUuUHJvdG9jb2xzLlBsYXllckluZm8SDwoHYWRkVGltZRgCIAEo",
            "AxItCg9zY29yZURhdGFPZldlZWsYAyABKAsyFC5Qcm90b2NvbHMuU2NvcmVE",
            "YXRhEi8KEXNjb3JlRGF0YU9mU2Vhc29uGAQgASgLMhQuUHJvdG9jb2xzLlNj",
            "b3JlRGF0YRIWCg51cGRhdGVSYW5rVGltZRgFIAEoAyKsAQoOUmFua0xpc3RT",
            "a2V0Y2gSKAoIdG9wTkxpc3QYASADKAsyFi5Qcm90b2NvbHMuVG9wUmFua0lu",
            "Zm8SPQoKc2NvcmVPZlBDVBgCIAMoCzIpLlByb3RvY29scy5SYW5rTGlzdFNr",
            "ZXRjaC5TY29yZU9mUENURW50cnkaMQoPU2NvcmVPZlBDVEVudHJ5EgsKA2tl",
            "eRgBIAEoBRINCgV2YWx1ZRgCIAEoBToCOAEiOwoMU2NvcmVIaXN0b3J5EgwK",
            "BHRpbWUYASABKAkSDQoFc2NvcmUYAiABKAUSDgoGcmF0aW5nGAMgASgFIqYC",
            "CglTY29yZURhdGESKgoLc2NvcmVfY3ljbGUYASABKA4yFS5Qcm90b2NvbHMu",
            "U2NvcmVDeWNsZRIoCghzdWJfbW9kZRgCIAEoDjIWLlByb3RvY29scy5HYW1l",
            "U3ViTW9kZRIRCgliYXR0bGVfbnIYAyABKAUSDQoFc2NvcmUYBCABKAUSEQoJ",
            "cGxheV90aW1lGAYgASgFEhgKEHNjb3JlUm91bmRQZXJEYXkYByABKAUSHAoU",
            "c2NvcmVSb3VuZFBlckRheVVzZWQYCCABKAUSDgoGcmF0aW5nGAogASgFEigK",
            "B2hpc3RvcnkYCyADKAsyFy5Qcm90b2NvbHMuU2NvcmVIaXN0b3J5Eg4KBnNl",
            "YXNvbhgMIAEoBRIMCgR3ZWVrGA0gASgFIlwKCVBhaW50RGF0YRIKCgJpZBgB",
            "IAEoCRIVCg1jdXJyZW50X2NvbG9yGAIgASgJEhUKDXBlcnNldF9jb2xvcjAY",
            "AyABKAkSFQoNcGVyc2V0X2NvbG9yMRgEIAEoCSKQAQoLVmVoaWNsZURhdGES",
            "CgoCaWQYASABKAkSDgoGdXNhYmxlGAIgASgIEhMKC2V4cGlyZV90aW1lGAMg",
            "ASgDEhMKC3BhaW50X2luZGV4GAQgASgFEigKCnBhaW50X2xpc3QYBSADKAsy",
            "FC5Qcm90b2NvbHMuUGFpbnREYXRhEhEKCXdpbmdtYW5JRBgGIAEoCSIZCgtX",
            "aW5nbWFuRGF0YRIKCgJpZBgBIAEoCSIYCgpBdmF0YXJEYXRhEgoKAmlkGAEg",
            "ASgJIhcKCUVtb2ppRGF0YRIKCgJpZBgBIAEoCSIrCg1SYW5rQXdhcmREYXRh",
            "EgoKAmlkGAEgASgJEg4KBnJhdGluZxgCIAEoBSI9CglNZWRhbERhdGESCgoC",
            "aWQYASABKAkSEgoKYXdhcmRfdGltZRgCIAEoAxIQCghyZWNlaXZlZBgDIAEo",
            "CCJuCgxDYW1wYWlnbkRhdGESCgoCaWQYASABKAkSEwoLYmFzaWNfc3RhcnMY",
            "AiABKAUSFAoMZXh0cmFfc3RhcnMxGAMgASgFEhQKDGV4dHJhX3N0YXJzMhgE",
            "IAEoBRIRCglwbGF5X3RpbWUYBSABKAUiWQoNTnRmUGxheWVySW5mbxIjCgRp",
            "bmZvGAEgASgLMhUuUHJvdG9jb2xzLlBsYXllckluZm8SIwoEZGF0YRgCIAEo",
            "CzIVLlByb3RvY29scy5QbGF5ZXJEYXRhIjYKDk50ZlZlaGljbGVMaXN0EiQK",
            "BGxpc3QYASADKAsyFi5Qcm90b2NvbHMuVmVoaWNsZURhdGEiNAoNTnRmQXZh",
            "dGFyTGlzdBIjCgRsaXN0GAEgAygLMhUuUHJvdG9jb2xzLkF2YXRhckRhdGEi",
            "MgoMTnRmRW1vamlMaXN0EiIKBGxpc3QYASADKAsyFC5Qcm90b2NvbHMuRW1v",
            "amlEYXRhIhwKDU50ZkVtb2ppVXNpbmcSCwoDaWRzGAEgASgJIjIKDE50ZlNj",
            "b3JlTGlzdBIiCgRsaXN0GAEgAygLMhQuUHJvdG9jb2xzLlNjb3JlRGF0YSIy",
            "CgxOdGZNZWRhbExpc3QSIgoEbGlzdBgBIAMoCzIULlByb3RvY29scy5NZWRh",
            "bERhdGEiOAoPTnRmQ2FtcGFpZ25MaXN0EiUKBGxpc3QYASADKAsyFy5Qcm90",
            "b2NvbHMuQ2FtcGFpZ25EYXRhIhoKCk50ZkJveExpc3QSDAoEbGlzdBgBIAMo",
            "CSI2Cg5OdGZXaW5nbWFuTGlzdBIkCgRsaXN0GAEgAygLMhYuUHJvdG9jb2xz",
            "LldpbmdtYW5EYXRhIjoKEE50ZlJhbmtBd2FyZExpc3QSJgoEbGlzdBgBIAMo",
            "CzIYLlByb3RvY29scy5SYW5rQXdhcmREYXRhIk4KDVJlcUNyZWF0ZVJvbGUS",
            "DAoEbmFtZRgBIAEoCRILCgNzZXgYAiABKAUSDgoGYXZhdGFyGAMgASgJEhIK",
            "CnZlaGljbGVfaWQYBCABKAkiUQoNQWNrQ3JlYXRlUm9sZRIqCgplcnJvcl9j",
            "b2RlGAEgASgOMhYuUHJvdG9jb2xzLlJlbmFtZUVycm9yEhQKDGVycm9yX3Jl",
            "c3VsdBgCIAEoCSIvCg9SZXFBY2tIZWFydEJlYXQSDQoFY3RpbWUYASABKAMS",
            "DQoFc3RpbWUYAiABKAMiKgoOUmVxQWNrR3VpZGFuY2USGAoQZ3VpZGFuY2Vf",
            "Zmluc2hlZBgBIAEoCCIbCg1SZXFQbGF5ZXJJbmZvEgoKAmlkGAEgASgDImUK",
            "DUFja1BsYXllckluZm8SKgoLcGxheWVyX2luZm8YASABKAsyFS5Qcm90b2Nv",
            "bHMuUGxheWVySW5mbxIoCgpzY29yZV9saXN0GAIgAygLMhQuUHJvdG9jb2xz",
            "LlNjb3JlRGF0YSI9Cg1SZXFGcmllbmRMaXN0EiwKCWxpc3RfdHlwZRgBIAEo",
            "DjIZLlByb3RvY29scy5GcmllbmRMaXN0VHlwZSJpCg1BY2tGcmllbmRMaXN0",
            "EiwKCWxpc3RfdHlwZRgBIAEoDjIZLlByb3RvY29scy5GcmllbmRMaXN0VHlw",
            "ZRIqCgtmcmllbmRfbGlzdBgCIAMoCzIVLlByb3RvY29scy5GcmllbmREYXRh",
            "Ik0KEFJlcVByb2Nlc3NGcmllbmQSCgoCaWQYASABKAMSLQoJb3BlcmF0aW9u",
            "GAIgASgOMhouUHJvdG9jb2xzLkZyaWVuZE9wZXJhdGlvbiI+ChBBY2tQcm9j",
            "ZXNzRnJpZW5kEioKCmVycm9yX2NvZGUYASABKA4yFi5Qcm90b2NvbHMuRnJp",
            "ZW5kRXJyb3IiLQoHUmVxQ2hhdBIRCglwbGF5ZXJfaWQYASABKAMSDwoHbWVz",
            "c2FnZRgCIAEoCSIaCgdBY2tDaGF0Eg8KB3N1Y2Nlc3MYASABKAgirQEKDU50",
            "ZkZyaWVuZE5ld3MSEQoJcGxheWVyX2lkGAEgASgDEgwKBG5hbWUYAiABKAkS",
            "IwoEbmV3cxgDIAEoDjIVLlByb3RvY29scy5GcmllbmROZXdzEjQKEGZyaWVu",
            "ZF9vcGVyYXRpb24YBCABKA4yGi5Qcm90b2NvbHMuRnJpZW5kT3BlcmF0aW9u",
            "Eg8KB21lc3NhZ2UYBSABKAkSDwoHdGVhbV9pZBgGIAEoAyJcCgtUb3BSYW5r",
            "SW5mbxIqCgtwbGF5ZXJfaW5mbxgBIAEoCzIVLlByb3RvY29scy5QbGF5ZXJJ",
            "bmZvEg0KBXNjb3JlGAIgASgFEhIKCnVwZGF0ZVRpbWUYAyABKAMiYQoKUmVx",
            "VG9wUmFuaxIpCglyYW5rX3R5cGUYASABKA4yFi5Qcm90b2NvbHMuR2FtZVN1",
            "Yk1vZGUSKAoJc2NvcmVUeXBlGAIgASgOMhUuUHJvdG9jb2xzLlNjb3JlQ3lj",
            "bGUiXQoKQWNrVG9wUmFuaxIpCglyYW5rX3R5cGUYASABKA4yFi5Qcm90b2Nv",
            "bHMuR2FtZVN1Yk1vZGUSJAoEbGlzdBgCIAMoCzIWLlByb3RvY29scy5Ub3BS",
            "YW5rSW5mbyK+AQoKUmVxQnV5SXRlbRIPCgdzaG9wX2lkGAEgASgJEiEKBHR5",
            "cGUYAiABKA4yEy5Qcm90b2NvbHMuSXRlbVR5cGUSLAoMaXRlbV9wYWNrYWdl",
            "GAMgASgOMhYuUHJvdG9jb2xzLkl0ZW1QYWNrYWdlEhIKCmdvbGRfcHJpY2UY",
            "BCABKAUSFQoNZGlhbW9uZF9wcmljZRgFIAEoBRIWCg5jdXJyZW5jeV9wcmlj",
            "ZRgGIAEoBRILCgNudW0YByABKAUijgEKCkFja0J1eUl0ZW0SKAoKZXJyb3Jf",
            "Y29kZRgBIAEoDjIULlByb3RvY29scy5JdGVtRXJyb3ISDwoHc2hvcF9pZBgC",
            "IAEoCRImCglpdGVtX3R5cGUYAyABKA4yEy5Qcm90b2NvbHMuSXRlbVR5cGUS",
            "DAoEZ29sZBgEIAEoBRIPCgdkaWFtb25kGAUgASgFIiEKDFJlcVNldEVtb2pp",
            "cxIRCgllbW9qaV9pZHMYASABKAkiOAoMQWNrU2V0RW1vamlzEigKCmVycm9y",
            "X2NvZGUYASABKA4yFC5Qcm90b2NvbHMuSXRlbUVycm9yIj0KEFJlcVNlbGVj",
            "dFZlaGljbGUSEgoKdmVoaWNsZV9pZBgBIAEoCRIVCg12ZWhpY2xlX2luZGV4",
            "GAIgASgFIjwKEEFja1NlbGVjdFZlaGljbGUSKAoKZXJyb3JfY29kZRgBIAEo",
            "DjIULlByb3RvY29scy5JdGVtRXJyb3IifQoSUmVxU2V0VmVoaWNsZVBhaW50",
            "EhIKCnZlaGljbGVfaWQYASABKAkSFQoNdmVoaWNsZV9pbmRleBgCIAEoBRIn",
            "CglwYWludERhdGEYAyABKAsyFC5Qcm90b2NvbHMuUGFpbnREYXRhEhMKC3Bh",
            "aW50X2luZGV4GAQgASgFIj4KEkFja1NldFZlaGljbGVQYWludBIoCgplcnJv",
            "cl9jb2RlGAEgASgOMhQuUHJvdG9jb2xzLkl0ZW1FcnJvciIzChNSZXFDaGFu",
            "Z2VOaWNrQXZhdGFyEgwKBG5hbWUYASABKAkSDgoGYXZhdGFyGAIgASgJIlcK",
            "E0Fja0NoYW5nZU5pY2tBdmF0YXISKgoKZXJyb3JfY29kZRgBIAEoDjIWLlBy",
            "b3RvY29scy5SZW5hbWVFcnJvchIUCgxlcnJvcl9yZXN1bHQYAiABKAkiTgoN",
            "UmVxU2V0V2luZ21hbhISCgp2ZWhpY2xlX2lkGAEgASgJEhUKDXZlaGljbGVf",
            "aW5kZXgYAiABKAUSEgoKd2luZ21hbl9pZBgDIAEoCSI5Cg1BY2tTZXRXaW5n",
            "bWFuEigKCmVycm9yX2NvZGUYASABKA4yFC5Qcm90b2NvbHMuSXRlbUVycm9y",
            "IkEKCUF3YXJkSXRlbRIPCgdpdGVtX2lkGAEgASgJEhAKCGl0ZW1fbnVtGAIg",
            "ASgFEhEKCXRyaWFsVGltZRgDIAEoCSIfCgtSZXFHZXRBd2FyZBIQCghhd2Fy",
            "ZF9pZBgBIAEoCSKAAQoLQWNrR2V0QXdhcmQSKAoKZXJyb3JfY29kZRgBIAEo",
            "DjIULlByb3RvY29scy5JdGVtRXJyb3ISKAoKYXdhcmRfbGlzdBgCIAMoCzIU",
            "LlByb3RvY29scy5Bd2FyZEl0ZW0SDAoEZ29sZBgDIAEoBRIPCgdkaWFtb25k",
            "GAQgASgFIiQKEFJlcUdldE1lZGFsQXdhcmQSEAoIbWVkYWxfaWQYASABKAki",
            "PAoQQWNrR2V0TWVkYWxBd2FyZBIoCgplcnJvcl9jb2RlGAEgASgOMhQuUHJv",
            "dG9jb2xzLkl0ZW1FcnJvciIxCgtOdGZOZXdNZWRhbBIQCghwbGF5ZXJJRBgB",
            "IAEoAxIQCghtZWRhbF9pZBgCIAEoCSIjCg9OdGZHZXRSYW5rQXdhcmQSEAoI",
            "Y29uZmlnSUQYASABKAkiLgoMUmVxT3JkZXJGb3JtEg4KBnNob3BJRBgBIAEo",
            "CRIOCgZpdGVtSUQYAiABKAkibwoMQWNrT3JkZXJGb3JtEhoKEm9yZGVyRm9y",
            "bUlEX2NsaWVudBgBIAEoCRI1ChB0cmFuc2FjdGlvblN0YXRlGAIgASgOMhsu",
            "UHJvdG9jb2xzLlRyYW5zYWN0aW9uU3RhdGUSDAoEc2FmZRgDIAEoCCJ8ChRS",
            "ZXFWYWxpZGF0aW5nUmVjZWlwdBIaChJvcmRlckZvcm1JRF9jbGllbnQYASAB",
            "KAkSMwoPcGF5bWVudFBsYXRmb3JtGAIgASgOMhouUHJvdG9jb2xzLlBheW1l",
            "bnRQbGF0Zm9ybRITCgtyZWNlaXB0RGF0YRgDIAEoCSJNChRBY2tWYWxpZGF0",
            "aW5nUmVjZWlwdBI1ChB0cmFuc2FjdGlvblN0YXRlGAEgASgOMhsuUHJvdG9j",
            "b2xzLlRyYW5zYWN0aW9uU3RhdGUqQQoLUGxheWVyRmxhZ3MSCAoETm9uZRAA",
            "EhMKD0ludHJvQW5pbVBsYXllZBABEhMKD0d1aWRhbmNlRmluc2hlZBACKmsK",
            "C1BsYXllclN0YXRlEgsKB09mZmxpbmUQABILCgdQZW5kaW5nEAESCgoGT25s",
            "aW5lEAISCgoGSW5UZWFtEAMSDAoITWF0Y2hpbmcQBBINCglQdnBHYW1pbmcQ",
            "BRINCglQdmVHYW1pbmcQBio5CghHYW1lTW9kZRIOCgpTaW5nbGVHYW1lEAAS",
            "DQoJTXVsdGlHYW1lEAESDgoKQ3VzdG9tR2FtZRACKsQBCgtHYW1lU3ViTW9k",
            "ZRISCg5JbmRpdmlkdWFsTW9kZRAAEgwKCFRlYW1Nb2RlEAESDQoJQXJlbmFN",
            "b2RlEAISDwoLU3BlZWRVcE1vZGUQAxIQCgxLbm9ja091dE1vZGUQBBIPCgtQ",
            "aW9uZWVyTW9kZRAFEg4KCkltcGFjdE1vZGUQBhIPCgtBc3NhdWx0TW9kZRAH",
            "EhAKDEd1aWRhbmNlTW9kZRAIEg8KC0VuZGxlc3NNb2RlEAoSDAoIQm9zc01v",
            "ZGUQCyosCgpTY29yZUN5Y2xlEg8KC1Njb3JlU2Vhc29uEAASDQoJU2NvcmVX",
            "ZWVrEAEqYQoJTWVkYWxUeXBlEgkKBUVtcHR5EAASCgoGQ29tbW9uEAESBwoD",
            "UFZFEAISCgoGRmluaXNoEAQSCAoES2lsbBAIEgkKBVNraWxsEBASCQoFVHJp",
            "Y2sQIBIICgRCdWZmEEAqgwEKC0ZyaWVuZEVycm9yEhIKDlN1Y2Nlc3NfRnJp",
            "ZW5kEAASFwoTU2VsZkZyaWVuZExpc3RfRnVsbBABEhkKFVRhcmdldEZyaWVu",
            "ZExpc3RfRnVsbBACEhAKDEZyaWVuZF9FeGlzdBADEhoKFkludmFsaWRBcmd1",
            "bWVudF9GcmllbmQQBCpNCg5GcmllbmRMaXN0VHlwZRIPCgtGcmllbmRfTGlz",
            "dBAAEhQKEEZyaWVuZF9BcHBseUxpc3QQARIUChBGcmllbmRfTWF0Y2hMaXN0",
            "EAIqVAoPRnJpZW5kT3BlcmF0aW9uEg4KCk5ld1JlcXVlc3QQABIQCgxBY2Nl",
            "cHRSZXF1c3QQARIRCg1SZWZ1c2VSZXF1ZXN0EAISDAoIVW5mcmllbmQQAypH",
            "CgpGcmllbmROZXdzEhAKDEZyaWVuZENoYW5nZRAAEg0KCU9ubGluZU5vdxAB",
            "EggKBENoYXQQAhIOCgpJbnZpdGVHYW1lEAMqUQoISXRlbVR5cGUSCwoHRGlh",
            "bW9uZBAAEggKBEdvbGQQARILCgdWZWhpY2xlEAISCQoFUGFpbnQQAxIJCgVF",
            "bW9qaRAEEgsKB1dpbmdtYW4QBSqFAQoJSXRlbUVycm9yEgsKB1N1Y2Nlc3MQ",
            "ABINCglJbnZhbGlkSUQQARITCg9JbnZhbGlkQXJndW1lbnQQAhIRCg1MYWNr",
            "T2ZEaWFtb25kEAMSDgoKTGFja09mR29sZBAEEhEKDVBhY2thZ2VJc0Z1bGwQ",
            "BRIRCg1QcmljZU5vdE1hdGNoEAYqLgoLSXRlbVBhY2thZ2USCgoGU2luZ2xl",
            "EAASCQoFVHJpYWwQARIICgRTdWl0EAIqWAoLUmVuYW1lRXJyb3ISCwoHU3Vj",
            "Y2VlZBAAEg8KC0lsbGVnYWxOYW1lEAESDgoKTm9uZUF2YXRhchACEgwKCE5v",
            "bmVUaW1lEAMSDQoJUm9sZUV4aXN0EAQqngEKEFRyYW5zYWN0aW9uU3RhdGUS",
            "FwoTU3VjY2Vzc190cmFuc2FjdGlvbhAAEhMKD05ld190cmFuc2FjdGlvbhAB",
            "EhYKEkNhbmNlbF90cmFuc2FjdGlvbhACEhQKEEZhaWxfdHJhbnNhY3Rpb24Q",
            "AxITCg9PbGRfdHJhbnNhY3Rpb24QBBIZChVQYXJhbWV0ZXJfdHJhbnNhY3Rp",
            "b24QBSpCCg9QYXltZW50UGxhdGZvcm0SCQoFQXBwbGUQABIKCgZHb29nbGUQ",
            "ARIMCghaaGlGdUJhbxACEgoKBldlaVhpbhADYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and links the descriptor to CLR types by position. The
      // empty FileDescriptor array means this descriptor depends on no other file. The first array
      // lists the 16 enum types, and each GeneratedClrTypeInfo after it pairs one message class
      // and its Parser with an array of names, one per field in declared order. The entries must
      // keep the same order and count as the types in the bytes; if two entries swap, each class
      // is bound to the other's fields. In each entry the three trailing nulls mean the message
      // has no oneof groups, no nested enums and no nested types. RankListSketch is the one
      // exception: its nested array holds a single null, the slot Google.Protobuf uses for a
      // nested message with no class of its own, such as a map entry.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Protocols.PlayerFlags), typeof(global::Protocols.PlayerState), typeof(global::Protocols.GameMode), typeof(global::Protocols.GameSubMode), typeof(global::Protocols.ScoreCycle), typeof(global::Protocols.MedalType), typeof(global::Protocols.FriendError), typeof(global::Protocols.FriendListType), typeof(global::Protocols.FriendOperation), typeof(global::Protocols.FriendNews), typeof(global::Protocols.ItemType), typeof(global::Protocols.ItemError), typeof(global::Protocols.ItemPackage), typeof(global::Protocols.RenameError), typeof(global::Protocols.TransactionState), typeof(global::Protocols.PaymentPlatform), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.PlayerInfo), global::Protocols.PlayerInfo.Parser, new[]{ "id", "name", "sex", "avatar", "level", "experience", "vehicle_id", "vehicle_index", "vehicle_nr", "paint_id", "paint_color", "medal_nr", "campaignNr", "play_time", "afk_time", "state", "teamVictoryNr", "firstNr" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.PlayerData), global::Protocols.PlayerData.Parser, new[]{ "gold", "diamond", "rename_time", "flags", "firstWinTime", "match_weight", "emojis_using", "fightsOfTaday" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.PlayerDetailData), global::Protocols.PlayerDetailData.Parser, new[]{ "avatar_list", "emoji_list", "score_list", "vehicle_list", "medal_list", "campaign_list", "friend_list", "recent_list", "friend_request_list", "boxID_List", "wingman_List", "rankAward_list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.FriendData), global::Protocols.FriendData.Parser, new[]{ "info", "addTime", "scoreDataOfWeek", "scoreDataOfSeason", "updateRankTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.RankListSketch), global::Protocols.RankListSketch.Parser, new[]{ "topNList", "scoreOfPCT" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ScoreHistory), global::Protocols.ScoreHistory.Parser, new[]{ "time", "score", "rating" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ScoreData), global::Protocols.ScoreData.Parser, new[]{ "score_cycle", "sub_mode", "battle_nr", "score", "play_time", "scoreRoundPerDay", "scoreRoundPerDayUsed", "rating", "history", "season", "week" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.PaintData), global::Protocols.PaintData.Parser, new[]{ "id", "current_color", "perset_color0", "perset_color1" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.VehicleData), global::Protocols.VehicleData.Parser, new[]{ "id", "usable", "expire_time", "paint_index", "paint_list", "wingmanID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.WingmanData), global::Protocols.WingmanData.Parser, new[]{ "id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AvatarData), global::Protocols.AvatarData.Parser, new[]{ "id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.EmojiData), global::Protocols.EmojiData.Parser, new[]{ "id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.RankAwardData), global::Protocols.RankAwardData.Parser, new[]{ "id", "rating" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.MedalData), global::Protocols.MedalData.Parser, new[]{ "id", "award_time", "received" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.CampaignData), global::Protocols.CampaignData.Parser, new[]{ "id", "basic_stars", "extra_stars1", "extra_stars2", "play_time" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfPlayerInfo), global::Protocols.NtfPlayerInfo.Parser, new[]{ "info", "data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfVehicleList), global::Protocols.NtfVehicleList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfAvatarList), global::Protocols.NtfAvatarList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfEmojiList), global::Protocols.NtfEmojiList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfEmojiUsing), global::Protocols.NtfEmojiUsing.Parser, new[]{ "ids" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfScoreList), global::Protocols.NtfScoreList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfMedalList), global::Protocols.NtfMedalList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfCampaignList), global::Protocols.NtfCampaignList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfBoxList), global::Protocols.NtfBoxList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfWingmanList), global::Protocols.NtfWingmanList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfRankAwardList), global::Protocols.NtfRankAwardList.Parser, new[]{ "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqCreateRole), global::Protocols.ReqCreateRole.Parser, new[]{ "name", "sex", "avatar", "vehicle_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckCreateRole), global::Protocols.AckCreateRole.Parser, new[]{ "error_code", "error_result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqAckHeartBeat), global::Protocols.ReqAckHeartBeat.Parser, new[]{ "ctime", "stime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqAckGuidance), global::Protocols.ReqAckGuidance.Parser, new[]{ "guidance_finshed" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqPlayerInfo), global::Protocols.ReqPlayerInfo.Parser, new[]{ "id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckPlayerInfo), global::Protocols.AckPlayerInfo.Parser, new[]{ "player_info", "score_list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqFriendList), global::Protocols.ReqFriendList.Parser, new[]{ "list_type" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckFriendList), global::Protocols.AckFriendList.Parser, new[]{ "list_type", "friend_list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqProcessFriend), global::Protocols.ReqProcessFriend.Parser, new[]{ "id", "operation" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckProcessFriend), global::Protocols.AckProcessFriend.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqChat), global::Protocols.ReqChat.Parser, new[]{ "player_id", "message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckChat), global::Protocols.AckChat.Parser, new[]{ "success" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfFriendNews), global::Protocols.NtfFriendNews.Parser, new[]{ "player_id", "name", "news", "friend_operation", "message", "team_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.TopRankInfo), global::Protocols.TopRankInfo.Parser, new[]{ "player_info", "score", "updateTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqTopRank), global::Protocols.ReqTopRank.Parser, new[]{ "rank_type", "scoreType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckTopRank), global::Protocols.AckTopRank.Parser, new[]{ "rank_type", "list" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqBuyItem), global::Protocols.ReqBuyItem.Parser, new[]{ "shop_id", "type", "item_package", "gold_price", "diamond_price", "currency_price", "num" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckBuyItem), global::Protocols.AckBuyItem.Parser, new[]{ "error_code", "shop_id", "item_type", "gold", "diamond" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqSetEmojis), global::Protocols.ReqSetEmojis.Parser, new[]{ "emoji_ids" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckSetEmojis), global::Protocols.AckSetEmojis.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqSelectVehicle), global::Protocols.ReqSelectVehicle.Parser, new[]{ "vehicle_id", "vehicle_index" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckSelectVehicle), global::Protocols.AckSelectVehicle.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqSetVehiclePaint), global::Protocols.ReqSetVehiclePaint.Parser, new[]{ "vehicle_id", "vehicle_index", "paintData", "paint_index" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckSetVehiclePaint), global::Protocols.AckSetVehiclePaint.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqChangeNickAvatar), global::Protocols.ReqChangeNickAvatar.Parser, new[]{ "name", "avatar" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckChangeNickAvatar), global::Protocols.AckChangeNickAvatar.Parser, new[]{ "error_code", "error_result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqSetWingman), global::Protocols.ReqSetWingman.Parser, new[]{ "vehicle_id", "vehicle_index", "wingman_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckSetWingman), global::Protocols.AckSetWingman.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AwardItem), global::Protocols.AwardItem.Parser, new[]{ "item_id", "item_num", "trialTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqGetAward), global::Protocols.ReqGetAward.Parser, new[]{ "award_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckGetAward), global::Protocols.AckGetAward.Parser, new[]{ "error_code", "award_list", "gold", "diamond" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqGetMedalAward), global::Protocols.ReqGetMedalAward.Parser, new[]{ "medal_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckGetMedalAward), global::Protocols.AckGetMedalAward.Parser, new[]{ "error_code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfNewMedal), global::Protocols.NtfNewMedal.Parser, new[]{ "playerID", "medal_id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.NtfGetRankAward), global::Protocols.NtfGetRankAward.Parser, new[]{ "configID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqOrderForm), global::Protocols.ReqOrderForm.Parser, new[]{ "shopID", "itemID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckOrderForm), global::Protocols.AckOrderForm.Parser, new[]{ "orderFormID_client", "transactionState", "safe" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.ReqValidatingReceipt), global::Protocols.ReqValidatingReceipt.Parser, new[]{ "orderFormID_client", "paymentPlatform", "receiptData" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protocols.AckValidatingReceipt), global::Protocols.AckValidatingReceipt.Parser, new[]{ "transactionState" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
