/*
 * Defines protocol-buffer message classes named as request and acknowledgement pairs: a game-end
 * pair, a team-creation pair and a team-join pair. Each class reports its schema from the shared
 * ProtoShareBattleReflection descriptor and copies itself through a copy constructor used by
 * Clone. Each compares and hashes by field content. To serialise, CalculateSize and WriteTo both
 * skip fields holding their default value (0, empty string, null sub-message, empty list), so the
 * two must stay in step. To parse, the static Parser builds an empty instance and fills it through
 * MergeFrom(CodedInputStream), while MergeFrom(other) folds one instance into another.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  #region Messages
  /// <summary>
  /// Holds an optional BattleResult sub-message (field 1) and a string singleID (field 2). A null
  /// result and an empty singleID both mean unset and are left off the wire.
  /// </summary>
  public sealed class ReqSingleGameEnd : pb::IMessage<ReqSingleGameEnd> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqSingleGameEnd> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 is the zero-based position of this message type in the ProtoShareBattleReflection
      // descriptor; the later classes use 8 through 12, so reordering the message declarations
      // there changes which schema each class reports.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqSingleGameEnd() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqSingleGameEnd(ReqSingleGameEnd other) : this() {
      // Goes through the result property and assigns a Clone of the other's BattleResult instead
      // of the same reference; a null result stays null.
      result = other.result_ != null ? other.result.Clone() : null;
      singleID_ = other.singleID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqSingleGameEnd Clone() {
      return new ReqSingleGameEnd(this);
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int resultFieldNumber = 1;
    /// <summary>
    /// Null means not set: WriteTo, CalculateSize and GetHashCode all skip the field while it is
    /// null.
    /// </summary>
    private global::Protocols.BattleResult result_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.BattleResult result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    /// <summary>Field number for the "singleID" field.</summary>
    public const int singleIDFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string rather than null, so the Length checks in GetHashCode, WriteTo,
    /// CalculateSize and MergeFrom never meet a null.
    /// </summary>
    private string singleID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string singleID {
      get { return singleID_; }
      set {
        // CheckNotNull throws on null, keeping the rule that singleID_ is never null.
        singleID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqSingleGameEnd);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqSingleGameEnd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals covers the cases where either side's result is null and otherwise uses
      // BattleResult's own Equals, so the comparison is by content.
      if (!object.Equals(result, other.result)) return false;
      if (singleID != other.singleID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hashes of only the non-default fields, so an instance with
      // nothing set hashes to 1; equal instances have equal fields and so equal hashes.
      int hash = 1;
      if (result_ != null) hash ^= result.GetHashCode();
      if (singleID.Length != 0) hash ^= singleID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (result_ != null) {
        // Tag 10 is field number 1 shifted left three bits plus wire type 2 (length-delimited): (1
        // << 3) | 2 = 10. WriteMessage then writes the nested message's length followed by its
        // bytes.
        output.WriteRawTag(10);
        output.WriteMessage(result);
      }
      if (singleID.Length != 0) {
        // Tag 18 = (2 << 3) | 2, field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(singleID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo emits, because a containing message writes this value
      // as the length prefix before calling WriteTo. Every tag here costs one byte, since field
      // numbers up to 15 fit in a single tag byte.
      int size = 0;
      if (result_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(result);
      }
      if (singleID.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes; for singleID "abc" that
        // is 1 + 3, so the field adds 1 + 4 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(singleID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqSingleGameEnd other) {
      if (other == null) {
        return;
      }
      // A set sub-message in other is merged field by field into this one, creating an empty
      // BattleResult first if needed, rather than replacing the reference.
      if (other.result_ != null) {
        if (result_ == null) {
          result_ = new global::Protocols.BattleResult();
        }
        result.MergeFrom(other.result);
      }
      // An empty string counts as unset, so it never overwrites an existing singleID.
      if (other.singleID.Length != 0) {
        singleID = other.singleID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is skipped and discarded, including a known field number
            // arriving with another wire type, so WriteTo never writes it back.
            input.SkipLastField();
            break;
          case 10: {
            // If field 1 appears more than once in the stream, the later copies are merged into
            // the same instance rather than replacing it.
            if (result_ == null) {
              result_ = new global::Protocols.BattleResult();
            }
            input.ReadMessage(result_);
            break;
          }
          case 18: {
            singleID = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shared static parser whose factory makes an empty instance; parsing runs
    /// MergeFrom(CodedInputStream) on that fresh instance.
    /// </summary>
    private static readonly pb::MessageParser<ReqSingleGameEnd> _parser = new pb::MessageParser<ReqSingleGameEnd>(() => new ReqSingleGameEnd());
  }

  /// <summary>
  /// Carries one optional BattleAward sub-message (field 1), with null meaning unset as for result
  /// in ReqSingleGameEnd.
  /// </summary>
  public sealed class AckSingleGameEnd : pb::IMessage<AckSingleGameEnd> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckSingleGameEnd> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckSingleGameEnd() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckSingleGameEnd(AckSingleGameEnd other) : this() {
      // Assigns a Clone of the other's award rather than the same reference, and keeps null as
      // null.
      award = other.award_ != null ? other.award.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckSingleGameEnd Clone() {
      return new AckSingleGameEnd(this);
    }

    /// <summary>Field number for the "award" field.</summary>
    public const int awardFieldNumber = 1;
    private global::Protocols.BattleAward award_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.BattleAward award {
      get { return award_; }
      set {
        award_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckSingleGameEnd);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckSingleGameEnd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both awards null counts as equal; one null and one set counts as unequal.
      if (!object.Equals(award, other.award)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (award_ != null) hash ^= award.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (award_ != null) {
        // Same tag 10 as result in ReqSingleGameEnd: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(award);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (award_ != null) {
        // A non-null award is always written, so if its CalculateSize is 0 the field still costs 2
        // bytes: one tag byte and a one-byte zero length.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(award);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckSingleGameEnd other) {
      if (other == null) {
        return;
      }
      // Merges into the existing award, creating an empty one first if this side has none.
      if (other.award_ != null) {
        if (award_ == null) {
          award_ = new global::Protocols.BattleAward();
        }
        award.MergeFrom(other.award);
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
          case 10: {
            if (award_ == null) {
              award_ = new global::Protocols.BattleAward();
            }
            // ReadMessage reads the length prefix and merges that many bytes into award_.
            input.ReadMessage(award_);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<AckSingleGameEnd> _parser = new pb::MessageParser<AckSingleGameEnd>(() => new AckSingleGameEnd());
  }

  /// <summary>
  /// Holds a single GameSubMode enum in field 1; the value 0 counts as unset and is never written.
  /// </summary>
  public sealed class ReqCreateTeam : pb::IMessage<ReqCreateTeam> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqCreateTeam> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateTeam() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateTeam(ReqCreateTeam other) : this() {
      // The enum is a value type, so a plain field copy is already independent of the other
      // instance.
      gameSubMode_ = other.gameSubMode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateTeam Clone() {
      return new ReqCreateTeam(this);
    }

    /// <summary>Field number for the "gameSubMode" field.</summary>
    public const int gameSubModeFieldNumber = 1;
    private global::Protocols.GameSubMode gameSubMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.GameSubMode gameSubMode {
      get { return gameSubMode_; }
      set {
        gameSubMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqCreateTeam);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqCreateTeam other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the enum values directly, so an unset field (0) equals an explicit 0.
      if (gameSubMode != other.gameSubMode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A 0 gameSubMode contributes nothing, so the hash stays 1.
      if (gameSubMode != 0) hash ^= gameSubMode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (gameSubMode != 0) {
        // Tag 8 = (1 << 3) | 0, field 1 as a varint.
        output.WriteRawTag(8);
        output.WriteEnum((int) gameSubMode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (gameSubMode != 0) {
        // ComputeEnumSize sizes the int value as a varint; a value of 3 takes one byte, so the
        // field adds 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) gameSubMode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqCreateTeam other) {
      if (other == null) {
        return;
      }
      // A 0 in other leaves the current value unchanged.
      if (other.gameSubMode != 0) {
        gameSubMode = other.gameSubMode;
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
            // Stores the cast number straight into the backing field, so a number with no matching
            // GameSubMode member is kept as is rather than rejected.
            gameSubMode_ = (global::Protocols.GameSubMode) input.ReadEnum();
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<ReqCreateTeam> _parser = new pb::MessageParser<ReqCreateTeam>(() => new ReqCreateTeam());
  }

  /// <summary>
  /// Carries two int64 fields, teamID (1) and owner (2), plus a repeated list of PlayerBattleInfo
  /// messages in field 3.
  /// </summary>
  public sealed class AckCreateTeam : pb::IMessage<AckCreateTeam> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckCreateTeam> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckCreateTeam() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckCreateTeam(AckCreateTeam other) : this() {
      teamID_ = other.teamID_;
      owner_ = other.owner_;
      // Assigns a Clone of the other's list rather than the same RepeatedField; the readonly field
      // may be assigned here because this is a constructor.
      battle_info_ = other.battle_info_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckCreateTeam Clone() {
      return new AckCreateTeam(this);
    }

    /// <summary>Field number for the "teamID" field.</summary>
    public const int teamIDFieldNumber = 1;
    private long teamID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long teamID {
      get { return teamID_; }
      set {
        teamID_ = value;
      }
    }

    /// <summary>Field number for the "owner" field.</summary>
    public const int ownerFieldNumber = 2;
    private long owner_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long owner {
      get { return owner_; }
      set {
        owner_ = value;
      }
    }

    /// <summary>Field number for the "battle_info" field.</summary>
    public const int battle_infoFieldNumber = 3;
    /// <summary>
    /// Tag 26 = (3 &lt;&lt; 3) | 2. The codec tells the RepeatedField how to write each element
    /// with that tag and length prefix, and how to read one back with PlayerBattleInfo.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.PlayerBattleInfo> _repeated_battle_info_codec
        = pb::FieldCodec.ForMessage(26, global::Protocols.PlayerBattleInfo.Parser);
    /// <summary>
    /// Exposed only through a getter, so callers change its contents but never replace it; the copy
    /// constructor is the only place that swaps the instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.PlayerBattleInfo> battle_info_ = new pbc::RepeatedField<global::Protocols.PlayerBattleInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PlayerBattleInfo> battle_info {
      get { return battle_info_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckCreateTeam);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckCreateTeam other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (teamID != other.teamID) return false;
      if (owner != other.owner) return false;
      // RepeatedField.Equals compares element by element in order, so the same entries in a
      // different order are unequal.
      if(!battle_info_.Equals(other.battle_info_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (teamID != 0L) hash ^= teamID.GetHashCode();
      if (owner != 0L) hash ^= owner.GetHashCode();
      // The list hash is mixed in whether or not the list is empty.
      hash ^= battle_info_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (teamID != 0L) {
        // Tag 8 = field 1 varint; the next field uses tag 16 = (2 << 3) | 0.
        output.WriteRawTag(8);
        output.WriteInt64(teamID);
      }
      if (owner != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(owner);
      }
      // Writes each element as its own tag-26 record; an empty list writes nothing.
      battle_info_.WriteTo(output, _repeated_battle_info_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (teamID != 0L) {
        // ComputeInt64Size counts varint bytes: teamID 300 takes 2 bytes, so the field adds 3; any
        // negative value takes 10 bytes, so the field adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(teamID);
      }
      if (owner != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(owner);
      }
      // Adds the tag, length prefix and body of every element, matching what WriteTo emits through
      // the same codec.
      size += battle_info_.CalculateSize(_repeated_battle_info_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckCreateTeam other) {
      if (other == null) {
        return;
      }
      if (other.teamID != 0L) {
        teamID = other.teamID;
      }
      if (other.owner != 0L) {
        owner = other.owner;
      }
      // Appends other's elements after the existing ones instead of replacing them, so merging the
      // same source twice duplicates the entries.
      battle_info_.Add(other.battle_info_);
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
            // Goes through the setter; if field 1 repeats in the stream, the last value wins.
            teamID = input.ReadInt64();
            break;
          }
          case 16: {
            owner = input.ReadInt64();
            break;
          }
          case 26: {
            // Each tag-26 record adds one entry, in stream order, to the end of the list.
            battle_info_.AddEntriesFrom(input, _repeated_battle_info_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<AckCreateTeam> _parser = new pb::MessageParser<AckCreateTeam>(() => new AckCreateTeam());
  }

  /// <summary>
  /// Holds a single int64 teamID in field 1; 0 counts as unset.
  /// </summary>
  public sealed class ReqJoinTeam : pb::IMessage<ReqJoinTeam> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqJoinTeam> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqJoinTeam() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqJoinTeam(ReqJoinTeam other) : this() {
      // Plain copy of the single value field.
      teamID_ = other.teamID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqJoinTeam Clone() {
      return new ReqJoinTeam(this);
    }

    /// <summary>Field number for the "teamID" field.</summary>
    public const int teamIDFieldNumber = 1;
    private long teamID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long teamID {
      get { return teamID_; }
      set {
        teamID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqJoinTeam);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqJoinTeam other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (teamID != other.teamID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // With teamID 0 the hash stays at its seed of 1.
      if (teamID != 0L) hash ^= teamID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (teamID != 0L) {
        // Tag 8 = (1 << 3) | 0, field 1 as a varint.
        output.WriteRawTag(8);
        output.WriteInt64(teamID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (teamID != 0L) {
        // For teamID 5 this is 1 tag byte plus 1 varint byte, 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(teamID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqJoinTeam other) {
      if (other == null) {
        return;
      }
      // A 0 teamID in other leaves this one unchanged.
      if (other.teamID != 0L) {
        teamID = other.teamID;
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
            // The last occurrence of field 1 in the stream wins.
            teamID = input.ReadInt64();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Static parser shared by every parse of this type, starting each parse from an empty
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<ReqJoinTeam> _parser = new pb::MessageParser<ReqJoinTeam>(() => new ReqJoinTeam());
  }

  /// <summary>
  /// Carries a TeamError msg (1), teamID (2), owner (3), gameSubMode (4) and a PlayerBattleInfo
  /// list (5). teamID and owner sit at field numbers 2 and 3 here but 1 and 2 in AckCreateTeam, so
  /// bytes written by one class and read by the other land in different properties.
  /// </summary>
  public sealed class AckJoinTeam : pb::IMessage<AckJoinTeam> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckJoinTeam> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckJoinTeam() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckJoinTeam(AckJoinTeam other) : this() {
      msg_ = other.msg_;
      teamID_ = other.teamID_;
      owner_ = other.owner_;
      gameSubMode_ = other.gameSubMode_;
      // Scalar and enum fields copy by value; only the list needs a Clone so the two instances
      // don't share one RepeatedField.
      battle_info_ = other.battle_info_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckJoinTeam Clone() {
      return new AckJoinTeam(this);
    }

    /// <summary>Field number for the "msg" field.</summary>
    public const int msgFieldNumber = 1;
    /// <summary>
    /// A TeamError of 0 counts as unset: it is neither hashed nor written.
    /// </summary>
    private global::Protocols.TeamError msg_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.TeamError msg {
      get { return msg_; }
      set {
        msg_ = value;
      }
    }

    /// <summary>Field number for the "teamID" field.</summary>
    public const int teamIDFieldNumber = 2;
    private long teamID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long teamID {
      get { return teamID_; }
      set {
        teamID_ = value;
      }
    }

    /// <summary>Field number for the "owner" field.</summary>
    public const int ownerFieldNumber = 3;
    private long owner_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long owner {
      get { return owner_; }
      set {
        owner_ = value;
      }
    }

    /// <summary>Field number for the "gameSubMode" field.</summary>
    public const int gameSubModeFieldNumber = 4;
    private global::Protocols.GameSubMode gameSubMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.GameSubMode gameSubMode {
      get { return gameSubMode_; }
      set {
        gameSubMode_ = value;
      }
    }

    /// <summary>Field number for the "battle_info" field.</summary>
    public const int battle_infoFieldNumber = 5;
    private static readonly pb::FieldCodec<global::Protocols.PlayerBattleInfo> _repeated_battle_info_codec
        = pb::FieldCodec.ForMessage(42, global::Protocols.PlayerBattleInfo.Parser);
    private readonly pbc::RepeatedField<global::Protocols.PlayerBattleInfo> battle_info_ = new pbc::RepeatedField<global::Protocols.PlayerBattleInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PlayerBattleInfo> battle_info {
      get { return battle_info_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckJoinTeam);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckJoinTeam other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Returns false at the first differing field, checking the cheap scalar fields before the
      // list.
      if (msg != other.msg) return false;
      if (teamID != other.teamID) return false;
      if (owner != other.owner) return false;
      if (gameSubMode != other.gameSubMode) return false;
      if(!battle_info_.Equals(other.battle_info_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (msg != 0) hash ^= msg.GetHashCode();
      if (teamID != 0L) hash ^= teamID.GetHashCode();
      if (owner != 0L) hash ^= owner.GetHashCode();
      if (gameSubMode != 0) hash ^= gameSubMode.GetHashCode();
      hash ^= battle_info_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (msg != 0) {
        // Tags 8, 16, 24 and 32 are fields 1 to 4 with wire type 0 (varint): field number times 8.
        output.WriteRawTag(8);
        output.WriteEnum((int) msg);
      }
      if (teamID != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(teamID);
      }
      if (owner != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(owner);
      }
      if (gameSubMode != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) gameSubMode);
      }
      // List entries go last, after the four scalar fields, in field-number order.
      battle_info_.WriteTo(output, _repeated_battle_info_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (msg != 0) {
        // Same one-tag-byte-plus-varint sizing for each scalar; the list adds its own per-element
        // total.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) msg);
      }
      if (teamID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(teamID);
      }
      if (owner != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(owner);
      }
      if (gameSubMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) gameSubMode);
      }
      size += battle_info_.CalculateSize(_repeated_battle_info_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckJoinTeam other) {
      if (other == null) {
        return;
      }
      // Each scalar is copied only when non-zero in other, so a 0 msg or gameSubMode never clears
      // a value already set here.
      if (other.msg != 0) {
        msg = other.msg;
      }
      if (other.teamID != 0L) {
        teamID = other.teamID;
      }
      if (other.owner != 0L) {
        owner = other.owner;
      }
      if (other.gameSubMode != 0) {
        gameSubMode = other.gameSubMode;
      }
      // Appends rather than replaces, as in AckCreateTeam.
      battle_info_.Add(other.battle_info_);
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
            // Stores the cast number directly, so a value with no TeamError member is kept rather
            // than rejected.
            msg_ = (global::Protocols.TeamError) input.ReadEnum();
            break;
          }
          case 16: {
            teamID = input.ReadInt64();
            break;
          }
          case 24: {
            owner = input.ReadInt64();
            break;
          }
          case 32: {
            // Same direct cast as msg: unknown GameSubMode numbers are kept.
            gameSubMode_ = (global::Protocols.GameSubMode) input.ReadEnum();
            break;
          }
          case 42: {
            // One entry is appended per tag-42 record, in stream order.
            battle_info_.AddEntriesFrom(input, _repeated_battle_info_codec);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Static parser whose factory builds the empty instance that MergeFrom(CodedInputStream)
    /// fills.
    /// </summary>
    private static readonly pb::MessageParser<AckJoinTeam> _parser = new pb::MessageParser<AckJoinTeam>(() => new AckJoinTeam());
  }

  #endregion

}

#endregion Designer generated code
