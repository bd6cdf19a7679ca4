/*
 * Carries one string, configID, and converts it to and from the protocol buffer wire format. The
 * empty string is the default: it is omitted by WriteTo, contributes 0 to CalculateSize, is left
 * out of the hash, and is never copied by MergeFrom(other). The static parser creates an empty
 * instance and reads into it with MergeFrom(CodedInputStream).
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>服务器通知玩家领取奖励</summary>
  public sealed class NtfGetRankAward : IMessage<NtfGetRankAward> {
    /// <summary>Field number for the "configID" field.</summary>
    public const int configIDFieldNumber = 1;

    private static readonly pb::MessageParser<NtfGetRankAward> _parser = new pb::MessageParser<NtfGetRankAward>(() => new NtfGetRankAward());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<NtfGetRankAward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 60 selects this type in the shared descriptor, so it must stay aligned with the
      // message order there.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[60]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Starting at "" rather than null lets every member call configID.Length without a null check.
    /// </summary>
    private string configID_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfGetRankAward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfGetRankAward(NtfGetRankAward other) : this() {
      // Strings are immutable, so sharing the reference is enough for an independent copy.
      configID_ = other.configID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfGetRankAward Clone() {
      return new NtfGetRankAward(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string configID {
      get { return configID_; }
      set {
        // Null is rejected by CheckNotNull, so "" is the only way to clear the value.
        configID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfGetRankAward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfGetRankAward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (configID != other.configID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty configID leaves the hash at 1, the same as any default instance.
      if (configID.Length != 0) hash ^= configID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (configID.Length != 0) {
        // Tag 10 means field 1 with length-delimited wire type 2.
        output.WriteRawTag(10);
        output.WriteString(configID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (configID.Length != 0) {
        // For "R10" this is 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5 bytes. Strings of 128
        // bytes or more need a two-byte length prefix.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(configID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfGetRankAward other) {
      if (other == null) {
        return;
      }
      // An empty configID in other never overwrites a value already set here.
      if (other.configID.Length != 0) {
        configID = other.configID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag is skipped, and its data is not retained.
            input.SkipLastField();
            break;
          case 10: {
            // This goes through the setter; a repeated tag 10 replaces the earlier string.
            configID = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
