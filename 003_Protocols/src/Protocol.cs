/*
 * Defines four Protocol Buffers message classes: NtfBattleEnd, NtfKnockOutInfo, NtfBattleData and
 * NtfChangeAIControl. Each class holds scalar or repeated fields and encodes itself through
 * CodedOutputStream. It decodes through the static Parser, which creates an empty instance and
 * fills it with MergeFrom(CodedInputStream). Scalars equal to zero are never written, and a merge
 * never copies them, so a zero value behaves the same as an absent field. Repeated fields are
 * read-only list instances that callers fill in place. WriteTo and CalculateSize must stay in
 * step, because the library sizes its output from CalculateSize before writing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace Protocols {
  /// <summary>
  /// Carries two repeated message lists (award, result) and one 64-bit scalar (launch_time),
  /// written in ascending field-number order.
  /// </summary>
  public sealed class NtfBattleEnd : pb::IMessage<NtfBattleEnd> {
    /// <summary>
    /// A single shared parser; its factory supplies the empty instance that parsing merges bytes
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<NtfBattleEnd> _parser = new pb::MessageParser<NtfBattleEnd>(() => new NtfBattleEnd());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfBattleEnd> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position 52 in the shared reflection's message list, so that
      // position must match this type's place in the schema.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[52]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleEnd() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleEnd(NtfBattleEnd other) : this() {
      // RepeatedField.Clone returns a new list, so adding to or removing from the copy's lists
      // leaves the source's lists unchanged; the scalar is copied by value.
      award_ = other.award_.Clone();
      result_ = other.result_.Clone();
      launch_time_ = other.launch_time_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleEnd Clone() {
      return new NtfBattleEnd(this);
    }

    /// <summary>Field number for the "award" field.</summary>
    public const int awardFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, so each BattleAward is written as its own
    /// tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.BattleAward> _repeated_award_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.BattleAward.Parser);
    /// <summary>
    /// The field is readonly and the property has no setter, so the list is never null and callers
    /// change its contents instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.BattleAward> award_ = new pbc::RepeatedField<global::Protocols.BattleAward>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.BattleAward> award {
      get { return award_; }
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int resultFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2, one length-prefixed entry per BattleResult.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.BattleResult> _repeated_result_codec
        = pb::FieldCodec.ForMessage(18, global::Protocols.BattleResult.Parser);
    private readonly pbc::RepeatedField<global::Protocols.BattleResult> result_ = new pbc::RepeatedField<global::Protocols.BattleResult>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.BattleResult> result {
      get { return result_; }
    }

    /// <summary>Field number for the "launch_time" field.</summary>
    public const int launch_timeFieldNumber = 3;
    /// <summary>
    /// Zero means unset here: WriteTo skips it and MergeFrom(NtfBattleEnd) does not copy it.
    /// </summary>
    private long launch_time_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long launch_time {
      get { return launch_time_; }
      set {
        launch_time_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and Equals(NtfBattleEnd) returns false for
      // null.
      return Equals(other as NtfBattleEnd);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfBattleEnd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so the same awards in a
      // different order are unequal.
      if(!award_.Equals(other.award_)) return false;
      if(!result_.Equals(other.result_)) return false;
      if (launch_time != other.launch_time) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field. Because 0L hashes to 0, skipping a zero
      // launch_time gives the same result; the check matches the presence rule in WriteTo.
      int hash = 1;
      hash ^= award_.GetHashCode();
      hash ^= result_.GetHashCode();
      if (launch_time != 0L) hash ^= launch_time.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes no bytes, so a default message serializes to zero bytes.
      award_.WriteTo(output, _repeated_award_codec);
      result_.WriteTo(output, _repeated_result_codec);
      if (launch_time != 0L) {
        // Tag 24 is (field 3 << 3) | wire type 0, a varint.
        output.WriteRawTag(24);
        output.WriteInt64(launch_time);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The total must equal the byte count WriteTo produces, because callers size buffers from
      // it.
      size += award_.CalculateSize(_repeated_award_codec);
      size += result_.CalculateSize(_repeated_result_codec);
      if (launch_time != 0L) {
        // The 1 counts the one-byte tag 24. For example, launch_time 300 needs a 2-byte varint,
        // giving 3 bytes in total; any negative value takes a 10-byte varint, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(launch_time);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfBattleEnd other) {
      // A null source leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Add appends rather than replaces: merging a message with 2 awards into one with 3 leaves
      // 5.
      award_.Add(other.award_);
      result_.Add(other.result_);
      // A zero in the source is treated as unset, so a merge can never reset launch_time back to
      // 0.
      if (other.launch_time != 0L) {
        launch_time = other.launch_time;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with unknown tags are skipped and not kept, so they are dropped when this
            // message is written again.
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 appends one parsed BattleAward; occurrences may be
            // interleaved with other fields.
            award_.AddEntriesFrom(input, _repeated_award_codec);
            break;
          }
          case 18: {
            result_.AddEntriesFrom(input, _repeated_result_codec);
            break;
          }
          case 24: {
            // If tag 24 occurs more than once, the last value read wins.
            launch_time = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds three varint scalars (id, rank, next_out_time), each omitted from the wire when zero.
  /// </summary>
  public sealed class NtfKnockOutInfo : pb::IMessage<NtfKnockOutInfo> {
    private static readonly pb::MessageParser<NtfKnockOutInfo> _parser = new pb::MessageParser<NtfKnockOutInfo>(() => new NtfKnockOutInfo());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfKnockOutInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[53]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfKnockOutInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfKnockOutInfo(NtfKnockOutInfo other) : this() {
      // All three fields are value types, so a plain assignment makes an independent copy.
      id_ = other.id_;
      rank_ = other.rank_;
      next_out_time_ = other.next_out_time_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfKnockOutInfo Clone() {
      return new NtfKnockOutInfo(this);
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

    /// <summary>Field number for the "rank" field.</summary>
    public const int rankFieldNumber = 2;
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "next_out_time" field.</summary>
    public const int next_out_timeFieldNumber = 3;
    private long next_out_time_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long next_out_time {
      get { return next_out_time_; }
      set {
        next_out_time_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfKnockOutInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfKnockOutInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares through the public properties, which return the backing fields unchanged.
      if (id != other.id) return false;
      if (rank != other.rank) return false;
      if (next_out_time != other.next_out_time) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped, so the default instance hashes to 1.
      if (id != 0L) hash ^= id.GetHashCode();
      if (rank != 0) hash ^= rank.GetHashCode();
      if (next_out_time != 0L) hash ^= next_out_time.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (id != 0L) {
        // Tags 8, 16 and 24 are fields 1, 2 and 3 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt64(id);
      }
      if (rank != 0) {
        output.WriteRawTag(16);
        // rank is an int32, but a negative value is sign-extended to a 10-byte varint on the wire.
        output.WriteInt32(rank);
      }
      if (next_out_time != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(next_out_time);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (rank != 0) {
        // For example, rank 5 gives 1 tag byte plus a 1-byte varint, 2 bytes; rank -1 gives 1 + 10
        // = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(rank);
      }
      if (next_out_time != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(next_out_time);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfKnockOutInfo other) {
      if (other == null) {
        return;
      }
      // Each non-zero source field overwrites its counterpart; zero source fields leave the
      // current values in place.
      if (other.id != 0L) {
        id = other.id;
      }
      if (other.rank != 0) {
        rank = other.rank;
      }
      if (other.next_out_time != 0L) {
        next_out_time = other.next_out_time;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The cases follow the tags written in WriteTo; a changed field number must change
            // both places.
            id = input.ReadInt64();
            break;
          }
          case 16: {
            // ReadInt32 reads the varint and truncates it to 32 bits, which matches how WriteInt32
            // wrote it.
            rank = input.ReadInt32();
            break;
          }
          case 24: {
            next_out_time = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Wraps a single repeated list of NtfPlayerMove messages and has no scalar fields.
  /// </summary>
  public sealed class NtfBattleData : pb::IMessage<NtfBattleData> {
    private static readonly pb::MessageParser<NtfBattleData> _parser = new pb::MessageParser<NtfBattleData>(() => new NtfBattleData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfBattleData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 54 in the shared reflection's message list identifies this type's descriptor.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleData(NtfBattleData other) : this() {
      // The clone gets its own list instance, so changing its contents does not affect the source.
      moveList_ = other.moveList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleData Clone() {
      return new NtfBattleData(this);
    }

    /// <summary>Field number for the "moveList" field.</summary>
    public const int moveListFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2; each move is written as a separate
    /// length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.NtfPlayerMove> _repeated_moveList_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.NtfPlayerMove.Parser);
    private readonly pbc::RepeatedField<global::Protocols.NtfPlayerMove> moveList_ = new pbc::RepeatedField<global::Protocols.NtfPlayerMove>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.NtfPlayerMove> moveList {
      get { return moveList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfBattleData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfBattleData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only when both lists have the same length and equal moves at every index.
      if(!moveList_.Equals(other.moveList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= moveList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty moveList writes nothing, so an empty message encodes as zero bytes.
      moveList_.WriteTo(output, _repeated_moveList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += moveList_.CalculateSize(_repeated_moveList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfBattleData other) {
      if (other == null) {
        return;
      }
      // Appends the source's moves after the existing ones; a merge does not remove existing
      // moves.
      moveList_.Add(other.moveList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Every tag-10 entry appends one move, so the moves keep the order in which they
            // appear on the wire.
            moveList_.AddEntriesFrom(input, _repeated_moveList_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Pairs one 64-bit scalar (oldControler) with a repeated list of 64-bit ids (AIAirplaneID).
  /// </summary>
  public sealed class NtfChangeAIControl : pb::IMessage<NtfChangeAIControl> {
    private static readonly pb::MessageParser<NtfChangeAIControl> _parser = new pb::MessageParser<NtfChangeAIControl>(() => new NtfChangeAIControl());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfChangeAIControl> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfChangeAIControl() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfChangeAIControl(NtfChangeAIControl other) : this() {
      oldControler_ = other.oldControler_;
      // The id list is cloned into a new RepeatedField; oldControler is copied by value.
      AIAirplaneID_ = other.AIAirplaneID_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfChangeAIControl Clone() {
      return new NtfChangeAIControl(this);
    }

    /// <summary>Field number for the "oldControler" field.</summary>
    public const int oldControlerFieldNumber = 1;
    private long oldControler_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long oldControler {
      get { return oldControler_; }
      set {
        oldControler_ = value;
      }
    }

    /// <summary>Field number for the "AIAirplaneID" field.</summary>
    public const int AIAirplaneIDFieldNumber = 2;
    /// <summary>
    /// Tag 18 has wire type 2, so the ids are written packed: one tag, one length, then all the
    /// varints. For example, ids [1, 300] give 1 tag byte + 1 length byte + 3 data bytes = 5 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_AIAirplaneID_codec
        = pb::FieldCodec.ForInt64(18);
    /// <summary>
    /// The list is readonly and has no property setter, so callers add or clear ids on this
    /// instance.
    /// </summary>
    private readonly pbc::RepeatedField<long> AIAirplaneID_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<long> AIAirplaneID {
      get { return AIAirplaneID_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfChangeAIControl);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfChangeAIControl other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The scalar is compared first; list equality then checks element by element in order.
      if (oldControler != other.oldControler) return false;
      if(!AIAirplaneID_.Equals(other.AIAirplaneID_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero is skipped, which matches WriteTo omitting it, and the id list's hash is always mixed
      // in.
      if (oldControler != 0L) hash ^= oldControler.GetHashCode();
      hash ^= AIAirplaneID_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (oldControler != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(oldControler);
      }
      // An empty id list writes nothing at all, not even a zero-length packed block.
      AIAirplaneID_.WriteTo(output, _repeated_AIAirplaneID_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (oldControler != 0L) {
        // One tag byte (8) plus the varint, for example 1 + 1 = 2 bytes when oldControler is 100.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(oldControler);
      }
      // Includes the packed block's tag and length prefix, matching what WriteTo emits for the
      // same codec.
      size += AIAirplaneID_.CalculateSize(_repeated_AIAirplaneID_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfChangeAIControl other) {
      if (other == null) {
        return;
      }
      // A zero oldControler in the source is ignored, so a merge keeps the current controller
      // value.
      if (other.oldControler != 0L) {
        oldControler = other.oldControler;
      }
      // Ids are appended, so a merge can produce duplicate ids; nothing removes duplicates.
      AIAirplaneID_.Add(other.AIAirplaneID_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            oldControler = input.ReadInt64();
            break;
          }
          // Both encodings are accepted: 18 is the packed block and 16 is one varint per tag.
          // Without case 16, unpacked ids would fall to the default branch and be skipped.
          case 18:
          case 16: {
            AIAirplaneID_.AddEntriesFrom(input, _repeated_AIAirplaneID_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
