/*
 * Carries three 64-bit integers, launch_time, next_out_time and keeper_id, as a protobuf message
 * that can be copied, compared, hashed, sized, and written to and read from the binary wire
 * format. WriteTo and CalculateSize must stay in step: both skip any field equal to zero and count
 * one tag byte plus the varint body, so the size a caller allocates matches the bytes written.
 * Reading goes through Parser, which makes an empty instance and fills it with
 * MergeFrom(CodedInputStream). MergeFrom(NtfBattleStart) overlays another instance's non-zero
 * fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>战斗开始</summary>
  public sealed class NtfBattleStart : pb::IMessage<NtfBattleStart> {
    /// <summary>
    /// The factory lambda gives every parse its own fresh instance, so parsed messages share no
    /// state with one another.
    /// </summary>
    private static readonly pb::MessageParser<NtfBattleStart> _parser = new pb::MessageParser<NtfBattleStart>(() => new NtfBattleStart());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfBattleStart> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 34 is this message's position in the shared battle descriptor's message list. It
      // must match the order of declarations there, or reflection and JSON output will describe a
      // different message.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStart() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStart(NtfBattleStart other) : this() {
      // Every field is a value type, so this copy, and Clone built on it, share nothing with the
      // source.
      launch_time_ = other.launch_time_;
      next_out_time_ = other.next_out_time_;
      keeper_id_ = other.keeper_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStart Clone() {
      return new NtfBattleStart(this);
    }

    /// <summary>Field number for the "launch_time" field.</summary>
    public const int launch_timeFieldNumber = 1;
    private long launch_time_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long launch_time {
      get { return launch_time_; }
      set {
        launch_time_ = value;
      }
    }

    /// <summary>Field number for the "next_out_time" field.</summary>
    public const int next_out_timeFieldNumber = 2;
    private long next_out_time_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long next_out_time {
      get { return next_out_time_; }
      set {
        next_out_time_ = value;
      }
    }

    /// <summary>Field number for the "keeper_id" field.</summary>
    public const int keeper_idFieldNumber = 3;
    private long keeper_id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long keeper_id {
      get { return keeper_id_; }
      set {
        keeper_id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfBattleStart);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfBattleStart other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (launch_time != other.launch_time) return false;
      if (next_out_time != other.next_out_time) return false;
      if (keeper_id != other.keeper_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-zero fields, so an instance with all fields at zero
      // hashes to 1. Equal instances always give equal hashes, which keeps this in line with
      // Equals.
      int hash = 1;
      if (launch_time != 0L) hash ^= launch_time.GetHashCode();
      if (next_out_time != 0L) hash ^= next_out_time.GetHashCode();
      if (keeper_id != 0L) hash ^= keeper_id.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (launch_time != 0L) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint). Tags 16 and
        // 24 follow the same rule for fields 2 and 3.
        output.WriteRawTag(8);
        output.WriteInt64(launch_time);
      }
      if (next_out_time != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(next_out_time);
      }
      if (keeper_id != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(keeper_id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (launch_time != 0L) {
        // The 1 is the tag byte. A value of 300 adds two varint bytes for a size of 3, while any
        // negative value takes ten varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(launch_time);
      }
      if (next_out_time != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(next_out_time);
      }
      if (keeper_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(keeper_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfBattleStart other) {
      if (other == null) {
        return;
      }
      // A zero in other cannot be told apart from unset, so it never overwrites a value already
      // held here.
      if (other.launch_time != 0L) {
        launch_time = other.launch_time;
      }
      if (other.next_out_time != 0L) {
        next_out_time = other.next_out_time;
      }
      if (other.keeper_id != 0L) {
        keeper_id = other.keeper_id;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field seen twice keeps the
      // last value read, and unknown tags are skipped rather than failing.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            launch_time = input.ReadInt64();
            break;
          }
          case 16: {
            next_out_time = input.ReadInt64();
            break;
          }
          case 24: {
            keeper_id = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
