/*
 * Carries a login request made of four strings (account, digest, device model and version) as a
 * protobuf message, and converts it to and from the wire format. Serialization runs CalculateSize
 * and WriteTo, which each skip empty strings and so must list the same fields with the same tags.
 * Parsing runs through the static Parser into MergeFrom(CodedInputStream). Every setter rejects
 * null, so all four strings are at least empty, and the Length checks throughout rely on that.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  public sealed class ReqLogin : pb::IMessage<ReqLogin> {
    /// <summary>
    /// The shared parser builds an empty ReqLogin and then merges input into it, so any string
    /// absent from the input stays empty.
    /// </summary>
    private static readonly pb::MessageParser<ReqLogin> _parser = new pb::MessageParser<ReqLogin>(() => new ReqLogin());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 is this message's position in the ProtoPreGameReflection message list and must
      // match it.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqLogin(ReqLogin other) : this() {
      // Only strings are copied, and strings are immutable, so the clone does not depend on the
      // source.
      account_ = other.account_;
      digest_ = other.digest_;
      deviceModel_ = other.deviceModel_;
      version_ = other.version_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqLogin Clone() {
      return new ReqLogin(this);
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int accountFieldNumber = 1;
    private string account_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account {
      get { return account_; }
      set {
        // Null throws ArgumentNullException. The empty string is the default, and it means the
        // field is absent on the wire.
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "digest" field.</summary>
    public const int digestFieldNumber = 2;
    private string digest_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string digest {
      get { return digest_; }
      set {
        digest_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "deviceModel" field.</summary>
    public const int deviceModelFieldNumber = 3;
    private string deviceModel_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string deviceModel {
      get { return deviceModel_; }
      set {
        deviceModel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int versionFieldNumber = 4;
    private string version_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string version {
      get { return version_; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns an object of any other type into null, which the typed overload answers
      // with false.
      return Equals(other as ReqLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by value, so separately built requests with the same text are equal.
      if (account != other.account) return false;
      if (digest != other.digest) return false;
      if (deviceModel != other.deviceModel) return false;
      if (version != other.version) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // With every string empty the hash stays 1; each non-empty field XORs in its string hash.
      int hash = 1;
      if (account.Length != 0) hash ^= account.GetHashCode();
      if (digest.Length != 0) hash ^= digest.GetHashCode();
      if (deviceModel.Length != 0) hash ^= deviceModel.GetHashCode();
      if (version.Length != 0) hash ^= version.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account.Length != 0) {
        // Tag 10 is field 1 as length-delimited (1 << 3 | 2). Tags 18, 26 and 34 below follow the
        // same rule for fields 2 to 4.
        output.WriteRawTag(10);
        output.WriteString(account);
      }
      if (digest.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(digest);
      }
      if (deviceModel.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(deviceModel);
      }
      if (version.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(version);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (account.Length != 0) {
        // One tag byte, then the length prefix, then the UTF-8 bytes: an account of "bob" adds 1 +
        // 1 + 3 = 5, and a string of 128 or more bytes needs a two-byte prefix.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account);
      }
      if (digest.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(digest);
      }
      if (deviceModel.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(deviceModel);
      }
      if (version.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(version);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqLogin other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Empty strings in the source count as absent, so a merge can overwrite a field but never
      // clear it.
      if (other.account.Length != 0) {
        account = other.account;
      }
      if (other.digest.Length != 0) {
        digest = other.digest;
      }
      if (other.deviceModel.Length != 0) {
        deviceModel = other.deviceModel;
      }
      if (other.version.Length != 0) {
        version = other.version;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any other tag is skipped, so newer fields or mismatched wire types do not stop
            // parsing.
            input.SkipLastField();
            break;
          case 10: {
            // If the field repeats in the input, the later value replaces the earlier one.
            account = input.ReadString();
            break;
          }
          case 18: {
            digest = input.ReadString();
            break;
          }
          case 26: {
            deviceModel = input.ReadString();
            break;
          }
          case 34: {
            version = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
