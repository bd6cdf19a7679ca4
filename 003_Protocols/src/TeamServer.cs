/*
 * Six Protocol Buffers message types for team play carry chat text, a member's ready flag, a match
 * request and its reply, a request to leave matching, and a notice that matching was cancelled.
 * Each class implements the Google.Protobuf IMessage contract directly. A static parser creates an
 * empty instance and fills it through MergeFrom(CodedInputStream). WriteTo and CalculateSize visit
 * the same fields in the same order and skip any field that holds its default (0, false, empty
 * string or enum 0). A receiver therefore cannot tell a field sent as zero from one that was never
 * set. Descriptor points each class at a fixed slot in ProtoShareBattleReflection's message list.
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
/// 聊天包
/// </summary>
public sealed class NtfTeamChat : pb::IMessage<NtfTeamChat> {
  /// <summary>
  /// One parser instance is shared by all callers. Its factory returns a blank message, which the
  /// library's parse methods then fill from the input stream.
  /// </summary>
  private static readonly pb::MessageParser<NtfTeamChat> _parser = new pb::MessageParser<NtfTeamChat>(() => new NtfTeamChat());
  public static pb::MessageParser<NtfTeamChat> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Slot 19 must match this message's position among the descriptor's message types. The classes
    // below use slots 20 through 24, so those indices must move together if the message order
    // changes.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[19]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public NtfTeamChat() {
  }

  /// <summary>
  /// The copy constructor copies all three fields. Sharing msg_ between copies is harmless because
  /// .NET strings are immutable.
  /// </summary>
  public NtfTeamChat(NtfTeamChat other) : this() {
    team_id_ = other.team_id_;
    msg_ = other.msg_;
    player_id_ = other.player_id_;
  }

  public NtfTeamChat Clone() {
    return new NtfTeamChat(this);
  }

  public const int team_idFieldNumber = 1;
  private long team_id_;

  public const int msgFieldNumber = 2;
  /// <summary>
  /// msg_ starts as "" and its setter rejects null. This lets the Length checks in hashing, writing
  /// and merging run without a null test.
  /// </summary>
  private string msg_ = "";

  public const int player_idFieldNumber = 3;
  private long player_id_;

  public long team_id {
    get { return team_id_; }
    set {
      team_id_ = value;
    }
  }

  public string msg {
    get { return msg_; }
    set {
      // CheckNotNull throws ArgumentNullException when given null, so msg can never hold null.
      msg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public long player_id {
    get { return player_id_; }
    set {
      player_id_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as NtfTeamChat);
  }
  public bool Equals(NtfTeamChat other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (team_id != other.team_id) return false;
    // Strings are compared by value here, not by reference.
    if (msg != other.msg) return false;
    if (player_id != other.player_id) return false;
    return true;
  }

  public override int GetHashCode() {
    // The hash starts at 1 and XORs in only non-default fields, so an empty message hashes to 1.
    // The same rule keeps equal messages hashing alike whichever fields are set.
    int hash = 1;
    if (team_id != 0L) hash ^= team_id.GetHashCode();
    if (msg.Length != 0) hash ^= msg.GetHashCode();
    if (player_id != 0L) hash ^= player_id.GetHashCode();
    return hash;
  }

  public override string ToString() {
    // The result is a JSON rendering meant for logs and debugging, not a wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Each field is written as a tag byte followed by its value, and only when the value differs
    // from the default. Tag 8 is (1 << 3) | 0: field 1 with varint wire type.
    if (team_id != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(team_id);
    }
    if (msg.Length != 0) {
      // Tag 18 is (2 << 3) | 2: field 2, length-delimited, so the string is written as a length
      // prefix followed by its UTF-8 bytes.
      output.WriteRawTag(18);
      output.WriteString(msg);
    }
    if (player_id != 0L) {
      // Tag 24 is (3 << 3) | 0: field 3 as a varint.
      output.WriteRawTag(24);
      output.WriteInt64(player_id);
    }
  }

  /// <summary>
  /// This must add up exactly what WriteTo emits. The leading 1 in each term is the tag byte, which
  /// fits in one byte for field numbers below 16. For example, team_id = 5 adds 1 + 1 = 2 bytes,
  /// while a negative team_id adds 1 + 10 = 11, because negative int64 varints always take ten
  /// bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (team_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(team_id);
    }
    if (msg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(msg);
    }
    if (player_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(player_id);
    }
    return size;
  }

  /// <summary>
  /// Only non-default values are copied from other. A zero or empty field in other cannot clear a
  /// value already set here, and a null other leaves this message unchanged.
  /// </summary>
  public void MergeFrom(NtfTeamChat other) {
    if (other == null) {
      return;
    }
    if (other.team_id != 0L) {
      team_id = other.team_id;
    }
    if (other.msg.Length != 0) {
      msg = other.msg;
    }
    if (other.player_id != 0L) {
      player_id = other.player_id;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order.
    // If a tag repeats, the later value overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are skipped rather than rejected, so input carrying extra fields
          // still parses.
          input.SkipLastField();
          break;
        case 8: {
          team_id = input.ReadInt64();
          break;
        }
        case 18: {
          // ReadString goes through the setter, and the value it returns is never null.
          msg = input.ReadString();
          break;
        }
        case 24: {
          player_id = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 成员准备状态改变
/// </summary>
public sealed class NtfTeamReady : pb::IMessage<NtfTeamReady> {
  private static readonly pb::MessageParser<NtfTeamReady> _parser = new pb::MessageParser<NtfTeamReady>(() => new NtfTeamReady());
  public static pb::MessageParser<NtfTeamReady> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[20]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public NtfTeamReady() {
  }

  /// <summary>
  /// Both fields are value types, so copying them makes the new message fully independent.
  /// </summary>
  public NtfTeamReady(NtfTeamReady other) : this() {
    team_id_ = other.team_id_;
    confirmed_ = other.confirmed_;
  }

  public NtfTeamReady Clone() {
    return new NtfTeamReady(this);
  }

  public const int team_idFieldNumber = 1;
  private long team_id_;

  public const int confirmedFieldNumber = 2;
  /// <summary>
  /// confirmed defaults to false and is written only when true.
  /// </summary>
  private bool confirmed_;

  public long team_id {
    get { return team_id_; }
    set {
      team_id_ = value;
    }
  }

  public bool confirmed {
    get { return confirmed_; }
    set {
      confirmed_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as NtfTeamReady);
  }
  public bool Equals(NtfTeamReady other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (team_id != other.team_id) return false;
    if (confirmed != other.confirmed) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (team_id != 0L) hash ^= team_id.GetHashCode();
    // A false flag leaves the hash unchanged, matching WriteTo, which omits it.
    if (confirmed != false) hash ^= confirmed.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (team_id != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(team_id);
    }
    if (confirmed != false) {
      // Tag 16 is (2 << 3) | 0: field 2 as a varint. A bool is written as the single byte 1.
      output.WriteRawTag(16);
      output.WriteBool(confirmed);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (team_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(team_id);
    }
    if (confirmed != false) {
      // A true bool always encodes as one byte, so the size is one tag byte plus one value byte,
      // with no size lookup needed.
      size += 1 + 1;
    }
    return size;
  }

  public void MergeFrom(NtfTeamReady other) {
    if (other == null) {
      return;
    }
    if (other.team_id != 0L) {
      team_id = other.team_id;
    }
    // Because only true is copied, merging can set confirmed but can never reset it to false.
    if (other.confirmed != false) {
      confirmed = other.confirmed;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          team_id = input.ReadInt64();
          break;
        }
        case 16: {
          confirmed = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 请求游戏匹配
/// </summary>
public sealed class ReqTeamMatch : pb::IMessage<ReqTeamMatch> {
  private static readonly pb::MessageParser<ReqTeamMatch> _parser = new pb::MessageParser<ReqTeamMatch>(() => new ReqTeamMatch());
  public static pb::MessageParser<ReqTeamMatch> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[21]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ReqTeamMatch() {
  }

  /// <summary>
  /// All four fields are copied. map_id is an immutable string and gameSubMode is an enum value.
  /// </summary>
  public ReqTeamMatch(ReqTeamMatch other) : this() {
    player_id_ = other.player_id_;
    team_id_ = other.team_id_;
    map_id_ = other.map_id_;
    gameSubMode_ = other.gameSubMode_;
  }

  public ReqTeamMatch Clone() {
    return new ReqTeamMatch(this);
  }

  public const int player_idFieldNumber = 1;
  private long player_id_;

  public const int team_idFieldNumber = 2;
  private long team_id_;

  public const int map_idFieldNumber = 3;
  /// <summary>
  /// map_id starts as "" and its setter rejects null, the same as msg in the chat message.
  /// </summary>
  private string map_id_ = "";

  public const int gameSubModeFieldNumber = 4;
  /// <summary>
  /// An enum field left unassigned holds numeric value 0, and that value is treated as the default
  /// and not serialized.
  /// </summary>
  private global::Protocols.GameSubMode gameSubMode_;

  public long player_id {
    get { return player_id_; }
    set {
      player_id_ = value;
    }
  }

  public long team_id {
    get { return team_id_; }
    set {
      team_id_ = value;
    }
  }

  public string map_id {
    get { return map_id_; }
    set {
      map_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public global::Protocols.GameSubMode gameSubMode {
    get { return gameSubMode_; }
    set {
      gameSubMode_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ReqTeamMatch);
  }
  public bool Equals(ReqTeamMatch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (player_id != other.player_id) return false;
    if (team_id != other.team_id) return false;
    if (map_id != other.map_id) return false;
    if (gameSubMode != other.gameSubMode) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (player_id != 0L) hash ^= player_id.GetHashCode();
    if (team_id != 0L) hash ^= team_id.GetHashCode();
    if (map_id.Length != 0) hash ^= map_id.GetHashCode();
    // The enum is compared with 0 numerically, so whichever member has value 0 is treated as
    // unset.
    if (gameSubMode != 0) hash ^= gameSubMode.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (player_id != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(player_id);
    }
    if (team_id != 0L) {
      // Here team_id is field 2, so its tag is 16, unlike the chat and ready messages where
      // team_id is field 1 with tag 8.
      output.WriteRawTag(16);
      output.WriteInt64(team_id);
    }
    if (map_id.Length != 0) {
      // Tag 26 is (3 << 3) | 2: map_id is field 3, length-delimited.
      output.WriteRawTag(26);
      output.WriteString(map_id);
    }
    if (gameSubMode != 0) {
      // Tag 32 is (4 << 3) | 0: the enum is sent as its integer value in a varint.
      output.WriteRawTag(32);
      output.WriteEnum((int) gameSubMode);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (player_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(player_id);
    }
    if (team_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(team_id);
    }
    if (map_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(map_id);
    }
    if (gameSubMode != 0) {
      // ComputeEnumSize sizes the enum's integer value. A negative value would take ten bytes,
      // just like an int32.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) gameSubMode);
    }
    return size;
  }

  public void MergeFrom(ReqTeamMatch other) {
    if (other == null) {
      return;
    }
    if (other.player_id != 0L) {
      player_id = other.player_id;
    }
    if (other.team_id != 0L) {
      team_id = other.team_id;
    }
    if (other.map_id.Length != 0) {
      map_id = other.map_id;
    }
    // A sub-mode of 0 in other cannot overwrite a non-zero sub-mode already set here.
    if (other.gameSubMode != 0) {
      gameSubMode = other.gameSubMode;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          player_id = input.ReadInt64();
          break;
        }
        case 16: {
          team_id = input.ReadInt64();
          break;
        }
        case 26: {
          map_id = input.ReadString();
          break;
        }
        case 32: {
          // The value is stored in the backing field directly. Casting an int to an enum in C#
          // does not check it, so a number with no named member is kept as it is.
          gameSubMode_ = (global::Protocols.GameSubMode) input.ReadEnum();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 回应游戏匹配
/// </summary>
public sealed class AckTeamMatch : pb::IMessage<AckTeamMatch> {
  private static readonly pb::MessageParser<AckTeamMatch> _parser = new pb::MessageParser<AckTeamMatch>(() => new AckTeamMatch());
  public static pb::MessageParser<AckTeamMatch> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[22]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public AckTeamMatch() {
  }

  public AckTeamMatch(AckTeamMatch other) : this() {
    error_code_ = other.error_code_;
    // The error code and the wait time are copied as plain values.
    wait_seconds_ = other.wait_seconds_;
  }

  public AckTeamMatch Clone() {
    return new AckTeamMatch(this);
  }

  public const int error_codeFieldNumber = 1;
  /// <summary>
  /// error_code 0 is the default and is omitted on the wire, so a reply with no error code set
  /// arrives with 0.
  /// </summary>
  private global::Protocols.TeamError error_code_;

  public const int wait_secondsFieldNumber = 2;
  /// <summary>
  /// wait_seconds is a signed int32. A value of 0 is not sent, and the receiver reads it back as 0.
  /// </summary>
  private int wait_seconds_;

  public global::Protocols.TeamError error_code {
    get { return error_code_; }
    set {
      error_code_ = value;
    }
  }

  public int wait_seconds {
    get { return wait_seconds_; }
    set {
      wait_seconds_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as AckTeamMatch);
  }
  public bool Equals(AckTeamMatch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (error_code != other.error_code) return false;
    if (wait_seconds != other.wait_seconds) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (error_code != 0) hash ^= error_code.GetHashCode();
    // A wait of 0 leaves the hash unchanged, consistent with it being omitted from the output.
    if (wait_seconds != 0) hash ^= wait_seconds.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (error_code != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) error_code);
    }
    if (wait_seconds != 0) {
      output.WriteRawTag(16);
      // Tag 16 marks field 2 as a varint. WriteInt32 sign-extends negatives, so -1 is written as
      // ten bytes.
      output.WriteInt32(wait_seconds);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (error_code != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    if (wait_seconds != 0) {
      // This uses the same sign-extended varint rule as WriteInt32. For example, wait_seconds = 30
      // costs 1 + 1 = 2 bytes, while -1 costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(wait_seconds);
    }
    return size;
  }

  public void MergeFrom(AckTeamMatch other) {
    if (other == null) {
      return;
    }
    if (other.error_code != 0) {
      error_code = other.error_code;
    }
    // Only a non-zero wait replaces the current one. A zero in other leaves it untouched.
    if (other.wait_seconds != 0) {
      wait_seconds = other.wait_seconds;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          // The enum is assigned to the backing field without checking it against named TeamError
          // members.
          error_code_ = (global::Protocols.TeamError) input.ReadEnum();
          break;
        }
        case 16: {
          wait_seconds = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 请求退出匹配
/// </summary>
public sealed class ReqTeamQuitMatch : pb::IMessage<ReqTeamQuitMatch> {
  private static readonly pb::MessageParser<ReqTeamQuitMatch> _parser = new pb::MessageParser<ReqTeamQuitMatch>(() => new ReqTeamQuitMatch());
  public static pb::MessageParser<ReqTeamQuitMatch> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[23]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ReqTeamQuitMatch() {
  }

  public ReqTeamQuitMatch(ReqTeamQuitMatch other) : this() {
    // The only field is team_id, so the copy is a single assignment.
    team_id_ = other.team_id_;
  }

  public ReqTeamQuitMatch Clone() {
    return new ReqTeamQuitMatch(this);
  }

  public const int team_idFieldNumber = 1;
  private long team_id_;

  public long team_id {
    get { return team_id_; }
    set {
      team_id_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ReqTeamQuitMatch);
  }
  public bool Equals(ReqTeamQuitMatch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (team_id != other.team_id) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    // With one field, the hash is 1 when team_id is 0, and otherwise 1 XOR the hash of team_id.
    if (team_id != 0L) hash ^= team_id.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (team_id != 0L) {
      // Tag 8 marks field 1 as a varint. A team_id of 0 produces an empty message body.
      output.WriteRawTag(8);
      output.WriteInt64(team_id);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (team_id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(team_id);
    }
    return size;
  }

  public void MergeFrom(ReqTeamQuitMatch other) {
    if (other == null) {
      return;
    }
    // A team_id of 0 in other is treated as unset and does not replace the current value.
    if (other.team_id != 0L) {
      team_id = other.team_id;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          // Any later tag 8 in the same input overwrites this value. Other tags fall through to
          // the default branch and are skipped.
          team_id = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 告诉成员取消匹配
/// </summary>
public sealed class NtfQuitMatch : pb::IMessage<NtfQuitMatch> {
  private static readonly pb::MessageParser<NtfQuitMatch> _parser = new pb::MessageParser<NtfQuitMatch>(() => new NtfQuitMatch());
  public static pb::MessageParser<NtfQuitMatch> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[24]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public NtfQuitMatch() {
  }

  public NtfQuitMatch(NtfQuitMatch other) : this() {
    // The single enum field is copied by value.
    failError_ = other.failError_;
  }

  public NtfQuitMatch Clone() {
    return new NtfQuitMatch(this);
  }

  public const int failErrorFieldNumber = 1;
  /// <summary>
  /// failError holds a MatchError value. Its 0 member counts as unset and is never serialized.
  /// </summary>
  private global::Protocols.MatchError failError_;

  public global::Protocols.MatchError failError {
    get { return failError_; }
    set {
      failError_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as NtfQuitMatch);
  }
  public bool Equals(NtfQuitMatch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (failError != other.failError) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    // A zero failError contributes nothing to the hash, which then stays at 1.
    if (failError != 0) hash ^= failError.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (failError != 0) {
      output.WriteRawTag(8);
      // Tag 8 marks field 1, and the enum's integer value is written as a varint.
      output.WriteEnum((int) failError);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (failError != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) failError);
    }
    return size;
  }

  public void MergeFrom(NtfQuitMatch other) {
    if (other == null) {
      return;
    }
    if (other.failError != 0) {
      failError = other.failError;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          // Any integer read from the stream is cast to MatchError and stored, even if no named
          // member has that value.
          failError_ = (global::Protocols.MatchError) input.ReadEnum();
          break;
        }
      }
    }
  }

}

#endregion
}

#endregion Designer generated code
