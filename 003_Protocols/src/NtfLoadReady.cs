/*
 * Carries a 64-bit id and two 32-bit integers, progress and distance, as a protobuf message that
 * supports copying, value equality, hashing and binary serialization. The write path
 * (CalculateSize then WriteTo) and the read path (Parser then MergeFrom(CodedInputStream)) use the
 * same tags, 8, 16 and 24, for fields 1 to 3. Zero values are left off the wire on write, and a
 * field absent from the input reads back as zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>类装载完毕</summary>
  public sealed class NtfLoadReady : pb::IMessage<NtfLoadReady> {
    private static readonly pb::MessageParser<NtfLoadReady> _parser = new pb::MessageParser<NtfLoadReady>(() => new NtfLoadReady());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfLoadReady> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 33 into the shared battle descriptor's message list. It must track the order in
      // which messages are declared there.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLoadReady() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLoadReady(NtfLoadReady other) : this() {
      // All three fields are plain numbers, so the copy is complete and independent of the source.
      id_ = other.id_;
      progress_ = other.progress_;
      distance_ = other.distance_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLoadReady Clone() {
      return new NtfLoadReady(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int idFieldNumber = 1;
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "progress" field.</summary>
    public const int progressFieldNumber = 2;
    private int progress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int progress {
      get { return progress_; }
      set {
        progress_ = value;
      }
    }

    /// <summary>Field number for the "distance" field.</summary>
    public const int distanceFieldNumber = 3;
    private int distance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int distance {
      get { return distance_; }
      set {
        distance_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfLoadReady);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfLoadReady other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (id != other.id) return false;
      if (progress != other.progress) return false;
      if (distance != other.distance) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0L) hash ^= id.GetHashCode();
      // An int's hash is its own value, so progress 5 turns hash 1 into 1 ^ 5 = 4 when id and
      // distance are zero.
      if (progress != 0) hash ^= progress.GetHashCode();
      if (distance != 0) hash ^= distance.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(id);
      }
      if (progress != 0) {
        output.WriteRawTag(16);
        // WriteInt32 encodes a negative value sign-extended to 64 bits, so it takes ten bytes
        // rather than a short varint.
        output.WriteInt32(progress);
      }
      if (distance != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(distance);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (progress != 0) {
        // ComputeInt32Size matches WriteInt32. Progress 100 costs 1 + 1 = 2 bytes, 200 costs 1 + 2
        // = 3, and any negative value costs 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(progress);
      }
      if (distance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfLoadReady other) {
      if (other == null) {
        return;
      }
      if (other.id != 0L) {
        id = other.id;
      }
      // A progress or distance of zero in other is skipped, so merging cannot reset these fields
      // to zero.
      if (other.progress != 0) {
        progress = other.progress;
      }
      if (other.distance != 0) {
        distance = other.distance;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each recognized tag overwrites its field, so a repeated tag keeps the last value. Unknown
      // tags are skipped, and ReadTag returning 0 marks end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            id = input.ReadInt64();
            break;
          }
          case 16: {
            progress = input.ReadInt32();
            break;
          }
          case 24: {
            distance = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
