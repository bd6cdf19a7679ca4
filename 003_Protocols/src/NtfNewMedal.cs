/*
 * Pairs a 64-bit playerID with a medal_id string and handles their protocol buffer encoding,
 * decoding, copying and comparison. Both fields follow the same default rule: 0 and "" are never
 * written, never counted in the size, never mixed into the hash, and never copied by
 * MergeFrom(other). The static parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). Any change to one of WriteTo and CalculateSize has to be mirrored
 * in the other.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>新勋章到达</summary>
  public sealed class NtfNewMedal : IMessage<NtfNewMedal> {
    /// <summary>Field number for the "playerID" field.</summary>
    public const int playerIDFieldNumber = 1;
    /// <summary>
    /// Zero counts as unset, so a playerID of 0 cannot be sent on the wire.
    /// </summary>
    private long playerID_;

    /// <summary>Field number for the "medal_id" field.</summary>
    public const int medal_idFieldNumber = 2;

    private static readonly pb::MessageParser<NtfNewMedal> _parser = new pb::MessageParser<NtfNewMedal>(() => new NtfNewMedal());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<NtfNewMedal> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 59 has to match this message's place in the shared descriptor's message list.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[59]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// This starts as "" and the setter rejects null, so medal_id.Length is always safe to read.
    /// </summary>
    private string medal_id_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfNewMedal() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfNewMedal(NtfNewMedal other) : this() {
      // The long is copied by value and the string is immutable, so the copy shares no state that
      // can change.
      playerID_ = other.playerID_;
      medal_id_ = other.medal_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfNewMedal Clone() {
      return new NtfNewMedal(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long playerID {
      get { return playerID_; }
      set {
        playerID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string medal_id {
      get { return medal_id_; }
      set {
        medal_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfNewMedal);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfNewMedal other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields must match. Strings compare by ordinal value.
      if (playerID != other.playerID) return false;
      if (medal_id != other.medal_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each non-default field is XORed into a starting value of 1.
      if (playerID != 0L) hash ^= playerID.GetHashCode();
      if (medal_id.Length != 0) hash ^= medal_id.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (playerID != 0L) {
        output.WriteRawTag(8);
        // Tag 8 is field 1 as a varint; tag 18 below is field 2, length-delimited.
        output.WriteInt64(playerID);
      }
      if (medal_id.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(medal_id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (playerID != 0L) {
        // This is a plain int64 varint, not zigzag: 300 takes 2 bytes (3 with the tag), while any
        // negative id takes 10 bytes (11 with the tag).
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerID);
      }
      if (medal_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(medal_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfNewMedal other) {
      if (other == null) {
        return;
      }
      // Default values in other are ignored, so a merge cannot reset playerID to 0 or medal_id to
      // "".
      if (other.playerID != 0L) {
        playerID = other.playerID;
      }
      if (other.medal_id.Length != 0) {
        medal_id = other.medal_id;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are consumed and thrown away.
            input.SkipLastField();
            break;
          case 8: {
            playerID = input.ReadInt64();
            break;
          }
          case 18: {
            // The setter is used here, and a later tag 18 overwrites an earlier one.
            medal_id = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
