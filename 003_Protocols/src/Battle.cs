/*
 * Defines three protobuf message classes for battle traffic: a per-player battle record, a
 * single-player start request carrying one string, and its reply carrying one error enum. Each
 * class has a static parser that builds an empty instance and fills it through
 * MergeFrom(CodedInputStream), and a descriptor looked up by index in ProtoShareBattleReflection.
 * Each also has a deep-copying Clone, value-based Equals and GetHashCode, and a
 * WriteTo/CalculateSize pair that leaves default-valued fields off the wire. CalculateSize must
 * count exactly the bytes WriteTo emits, because callers size buffers from it. The only state
 * shared between instances is the static parsers and field codecs.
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
/// One player's battle record, with fields numbered 1 to 20. Scalars and strings equal to their
/// defaults (0, false, empty) and nested messages that are null are not serialized, so a receiver
/// cannot tell "unset" from "set to the default".
/// </summary>
public sealed class PlayerBattleInfo : pb::IMessage<PlayerBattleInfo> {
  /// <summary>
  /// The factory lambda runs on every parse, so each parsed message starts from a fresh empty
  /// instance before its bytes are merged in.
  /// </summary>
  private static readonly pb::MessageParser<PlayerBattleInfo> _parser = new pb::MessageParser<PlayerBattleInfo>(() => new PlayerBattleInfo());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PlayerBattleInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 selects this message from the file descriptor's message list, so it must match the
    // message's position in that descriptor; a shifted index would attach the wrong field metadata
    // to JSON formatting and reflection.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerBattleInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerBattleInfo(PlayerBattleInfo other) : this() {
    // Scalars and strings are copied by assignment, which is enough because strings are immutable.
    // The nested messages and repeated lists below are cloned, so changing the copy never reaches
    // the source.
    id_ = other.id_;
    name_ = other.name_;
    avatar_ = other.avatar_;
    level_ = other.level_;
    score_ = other.score_;
    firework_ = other.firework_;
    camp_ = other.camp_;
    isReady_ = other.isReady_;
    // A null nested message stays null in the copy rather than becoming an empty instance, which
    // keeps the "absent" state that WriteTo and Equals test for.
    aircraft_param = other.aircraft_param_ != null ? other.aircraft_param.Clone() : null;
    aircraft_info = other.aircraft_info_ != null ? other.aircraft_info.Clone() : null;
    talent_info_ = other.talent_info_.Clone();
    allowed_ip_ = other.allowed_ip_;
    medal_mask_ = other.medal_mask_.Clone();
    rating_ = other.rating_;
    firstWin_ = other.firstWin_;
    teamPlayersCount_ = other.teamPlayersCount_;
    canGetScore_ = other.canGetScore_;
    fightsOfTaday_ = other.fightsOfTaday_;
    isAI_ = other.isAI_;
    OwnerAIPlanes_ = other.OwnerAIPlanes_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerBattleInfo Clone() {
    // Delegates to the copy constructor, so any new field has to be added there or Clone will drop
    // it.
    return new PlayerBattleInfo(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int idFieldNumber = 1;
  /// <summary>
  /// Zero is the default, so an id of 0 is neither written nor able to overwrite another id in
  /// MergeFrom(PlayerBattleInfo).
  /// </summary>
  private long id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int nameFieldNumber = 2;
  /// <summary>
  /// String fields start empty, never null, and the setter rejects null through CheckNotNull, so
  /// the .Length tests in WriteTo, CalculateSize, GetHashCode and MergeFrom never meet a null.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "avatar" field.</summary>
  public const int avatarFieldNumber = 3;
  private string avatar_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string avatar {
    get { return avatar_; }
    set {
      avatar_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int levelFieldNumber = 4;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "score" field.</summary>
  public const int scoreFieldNumber = 5;
  private int score_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int score {
    get { return score_; }
    set {
      score_ = value;
    }
  }

  /// <summary>Field number for the "firework" field.</summary>
  public const int fireworkFieldNumber = 6;
  private string firework_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string firework {
    get { return firework_; }
    set {
      firework_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "camp" field.</summary>
  public const int campFieldNumber = 7;
  private long camp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long camp {
    get { return camp_; }
    set {
      camp_ = value;
    }
  }

  /// <summary>Field number for the "isReady" field.</summary>
  public const int isReadyFieldNumber = 8;
  private bool isReady_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool isReady {
    get { return isReady_; }
    set {
      isReady_ = value;
    }
  }

  /// <summary>Field number for the "aircraft_param" field.</summary>
  public const int aircraft_paramFieldNumber = 9;
  /// <summary>
  /// For a nested message, null means unset. The serialization, hashing and merge code test for
  /// null here rather than comparing against a default value.
  /// </summary>
  private global::Protocols.AircraftParam aircraft_param_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.AircraftParam aircraft_param {
    get { return aircraft_param_; }
    set {
      aircraft_param_ = value;
    }
  }

  /// <summary>Field number for the "aircraft_info" field.</summary>
  public const int aircraft_infoFieldNumber = 10;
  private global::Protocols.AircraftInfo aircraft_info_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.AircraftInfo aircraft_info {
    get { return aircraft_info_; }
    set {
      aircraft_info_ = value;
    }
  }

  /// <summary>Field number for the "talent_info" field.</summary>
  public const int talent_infoFieldNumber = 11;
  /// <summary>
  /// 90 is the precomputed tag (field 11 &lt;&lt; 3) | 2, length-delimited, which is written before
  /// each TalentInfo element.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.TalentInfo> _repeated_talent_info_codec
      = pb::FieldCodec.ForMessage(90, global::Protocols.TalentInfo.Parser);
  /// <summary>
  /// Repeated fields are readonly and have no setter, so callers change the list in place. Both
  /// MergeFrom overloads append to it rather than replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protocols.TalentInfo> talent_info_ = new pbc::RepeatedField<global::Protocols.TalentInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.TalentInfo> talent_info {
    get { return talent_info_; }
  }

  /// <summary>Field number for the "allowed_ip" field.</summary>
  public const int allowed_ipFieldNumber = 12;
  private string allowed_ip_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string allowed_ip {
    get { return allowed_ip_; }
    set {
      allowed_ip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "medal_mask" field.</summary>
  public const int medal_maskFieldNumber = 13;
  /// <summary>
  /// 106 is (13 &lt;&lt; 3) | 2. Each string element is written with its own tag and length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_medal_mask_codec
      = pb::FieldCodec.ForString(106);
  private readonly pbc::RepeatedField<string> medal_mask_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> medal_mask {
    get { return medal_mask_; }
  }

  /// <summary>Field number for the "rating" field.</summary>
  public const int ratingFieldNumber = 14;
  private int rating_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int rating {
    get { return rating_; }
    set {
      rating_ = value;
    }
  }

  /// <summary>Field number for the "firstWin" field.</summary>
  public const int firstWinFieldNumber = 15;
  private bool firstWin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool firstWin {
    get { return firstWin_; }
    set {
      firstWin_ = value;
    }
  }

  /// <summary>Field number for the "teamPlayersCount" field.</summary>
  public const int teamPlayersCountFieldNumber = 16;
  private int teamPlayersCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int teamPlayersCount {
    get { return teamPlayersCount_; }
    set {
      teamPlayersCount_ = value;
    }
  }

  /// <summary>Field number for the "canGetScore" field.</summary>
  public const int canGetScoreFieldNumber = 17;
  private bool canGetScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool canGetScore {
    get { return canGetScore_; }
    set {
      canGetScore_ = value;
    }
  }

  /// <summary>Field number for the "fightsOfTaday" field.</summary>
  public const int fightsOfTadayFieldNumber = 18;
  private int fightsOfTaday_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int fightsOfTaday {
    get { return fightsOfTaday_; }
    set {
      fightsOfTaday_ = value;
    }
  }

  /// <summary>Field number for the "isAI" field.</summary>
  public const int isAIFieldNumber = 19;
  private bool isAI_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool isAI {
    get { return isAI_; }
    set {
      isAI_ = value;
    }
  }

  /// <summary>Field number for the "OwnerAIPlanes" field.</summary>
  public const int OwnerAIPlanesFieldNumber = 20;
  /// <summary>
  /// 162 is (20 &lt;&lt; 3) | 2. This is the packed form, so WriteTo emits every id inside one
  /// length-delimited block instead of tagging each value.
  /// </summary>
  private static readonly pb::FieldCodec<long> _repeated_OwnerAIPlanes_codec
      = pb::FieldCodec.ForInt64(162);
  private readonly pbc::RepeatedField<long> OwnerAIPlanes_ = new pbc::RepeatedField<long>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> OwnerAIPlanes {
    get { return OwnerAIPlanes_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as-cast yields null for a non-PlayerBattleInfo argument, and the typed overload returns
    // false for null.
    return Equals(other as PlayerBattleInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PlayerBattleInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one by one in field order. Strings are compared by value through the ==
    // operator, so two separate instances holding the same text are equal.
    if (id != other.id) return false;
    if (name != other.name) return false;
    if (avatar != other.avatar) return false;
    if (level != other.level) return false;
    if (score != other.score) return false;
    if (firework != other.firework) return false;
    if (camp != other.camp) return false;
    if (isReady != other.isReady) return false;
    // object.Equals returns true when both nested messages are null and false when only one is;
    // otherwise it defers to the nested type's Equals.
    if (!object.Equals(aircraft_param, other.aircraft_param)) return false;
    if (!object.Equals(aircraft_info, other.aircraft_info)) return false;
    // RepeatedField equality requires the same count and equal elements in the same order, so
    // identical talents listed in a different order make the messages unequal.
    if(!talent_info_.Equals(other.talent_info_)) return false;
    if (allowed_ip != other.allowed_ip) return false;
    if(!medal_mask_.Equals(other.medal_mask_)) return false;
    if (rating != other.rating) return false;
    if (firstWin != other.firstWin) return false;
    if (teamPlayersCount != other.teamPlayersCount) return false;
    if (canGetScore != other.canGetScore) return false;
    if (fightsOfTaday != other.fightsOfTaday) return false;
    if (isAI != other.isAI) return false;
    if(!OwnerAIPlanes_.Equals(other.OwnerAIPlanes_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in the hash of each non-default scalar, string and nested
    // message, so a field at its default adds nothing. This matches Equals, because equal messages
    // hold the same non-default fields.
    int hash = 1;
    if (id != 0L) hash ^= id.GetHashCode();
    if (name.Length != 0) hash ^= name.GetHashCode();
    if (avatar.Length != 0) hash ^= avatar.GetHashCode();
    if (level != 0) hash ^= level.GetHashCode();
    if (score != 0) hash ^= score.GetHashCode();
    if (firework.Length != 0) hash ^= firework.GetHashCode();
    if (camp != 0L) hash ^= camp.GetHashCode();
    if (isReady != false) hash ^= isReady.GetHashCode();
    if (aircraft_param_ != null) hash ^= aircraft_param.GetHashCode();
    if (aircraft_info_ != null) hash ^= aircraft_info.GetHashCode();
    // Repeated fields are XORed in unconditionally, since their hash depends on their contents
    // rather than on a default test.
    hash ^= talent_info_.GetHashCode();
    if (allowed_ip.Length != 0) hash ^= allowed_ip.GetHashCode();
    hash ^= medal_mask_.GetHashCode();
    if (rating != 0) hash ^= rating.GetHashCode();
    if (firstWin != false) hash ^= firstWin.GetHashCode();
    if (teamPlayersCount != 0) hash ^= teamPlayersCount.GetHashCode();
    if (canGetScore != false) hash ^= canGetScore.GetHashCode();
    if (fightsOfTaday != 0) hash ^= fightsOfTaday.GetHashCode();
    if (isAI != false) hash ^= isAI.GetHashCode();
    hash ^= OwnerAIPlanes_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces a JSON rendering meant for logging and debugging, not for the wire.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in field-number order and skips each default. Any change to a condition here
  /// needs the same change in CalculateSize.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (id != 0L) {
      // 8 is (1 << 3) | 0, meaning field 1 encoded as a varint. The other single-byte tags follow
      // the same rule; for example, 18 for name is (2 << 3) | 2.
      output.WriteRawTag(8);
      output.WriteInt64(id);
    }
    if (name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(name);
    }
    if (avatar.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(avatar);
    }
    if (level != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(level);
    }
    if (score != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(score);
    }
    if (firework.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(firework);
    }
    if (camp != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(camp);
    }
    if (isReady != false) {
      output.WriteRawTag(64);
      output.WriteBool(isReady);
    }
    if (aircraft_param_ != null) {
      output.WriteRawTag(74);
      // WriteMessage writes the nested message's length before its body, which lets a reader find
      // where it ends.
      output.WriteMessage(aircraft_param);
    }
    if (aircraft_info_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(aircraft_info);
    }
    // Writes each element with tag 90. An empty list writes nothing.
    talent_info_.WriteTo(output, _repeated_talent_info_codec);
    if (allowed_ip.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(allowed_ip);
    }
    medal_mask_.WriteTo(output, _repeated_medal_mask_codec);
    if (rating != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(rating);
    }
    if (firstWin != false) {
      output.WriteRawTag(120);
      output.WriteBool(firstWin);
    }
    if (teamPlayersCount != 0) {
      // The tag for field 16 is 16 << 3 = 128, which does not fit in one varint byte. It is
      // encoded as 0x80 0x01, hence the two-byte form; fields 17 to 19 use 136, 144 and 152 in the
      // same way.
      output.WriteRawTag(128, 1);
      output.WriteInt32(teamPlayersCount);
    }
    if (canGetScore != false) {
      output.WriteRawTag(136, 1);
      output.WriteBool(canGetScore);
    }
    if (fightsOfTaday != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(fightsOfTaday);
    }
    if (isAI != false) {
      output.WriteRawTag(152, 1);
      output.WriteBool(isAI);
    }
    // When the list is non-empty, tag 162 is written once, followed by the byte length and then
    // the varint of each id. An empty list writes nothing.
    OwnerAIPlanes_.WriteTo(output, _repeated_OwnerAIPlanes_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each branch mirrors a branch of WriteTo: tag bytes plus the encoded value size. The repeated
    // codecs include their own tag and length bytes.
    int size = 0;
    if (id != 0L) {
      // The leading 1 counts the single tag byte used by fields 1 to 15.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
    }
    if (name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(name);
    }
    if (avatar.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(avatar);
    }
    if (level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
    }
    if (score != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(score);
    }
    if (firework.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(firework);
    }
    if (camp != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(camp);
    }
    if (isReady != false) {
      // A true bool encodes as the single varint byte 1, so it costs one byte of tag and one of
      // value. false is never written.
      size += 1 + 1;
    }
    if (aircraft_param_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(aircraft_param);
    }
    if (aircraft_info_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(aircraft_info);
    }
    size += talent_info_.CalculateSize(_repeated_talent_info_codec);
    if (allowed_ip.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(allowed_ip);
    }
    size += medal_mask_.CalculateSize(_repeated_medal_mask_codec);
    if (rating != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(rating);
    }
    if (firstWin != false) {
      size += 1 + 1;
    }
    if (teamPlayersCount != 0) {
      // Fields 16 to 19 use two tag bytes, as WriteTo shows with its (128, 1) style tags.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(teamPlayersCount);
    }
    if (canGetScore != false) {
      size += 2 + 1;
    }
    if (fightsOfTaday != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(fightsOfTaday);
    }
    if (isAI != false) {
      size += 2 + 1;
    }
    size += OwnerAIPlanes_.CalculateSize(_repeated_OwnerAIPlanes_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PlayerBattleInfo other) {
    // Merging from null does nothing and throws no exception.
    if (other == null) {
      return;
    }
    // Only non-default source values overwrite the target, so a merge can never reset a field to
    // 0, false or empty. To clear a field, assign it directly.
    if (other.id != 0L) {
      id = other.id;
    }
    if (other.name.Length != 0) {
      name = other.name;
    }
    if (other.avatar.Length != 0) {
      avatar = other.avatar;
    }
    if (other.level != 0) {
      level = other.level;
    }
    if (other.score != 0) {
      score = other.score;
    }
    if (other.firework.Length != 0) {
      firework = other.firework;
    }
    if (other.camp != 0L) {
      camp = other.camp;
    }
    if (other.isReady != false) {
      isReady = other.isReady;
    }
    if (other.aircraft_param_ != null) {
      // An absent target sub-message is created empty and then merged into recursively, so
      // sub-fields that are set in the target but default in the source survive the merge.
      if (aircraft_param_ == null) {
        aircraft_param_ = new global::Protocols.AircraftParam();
      }
      aircraft_param.MergeFrom(other.aircraft_param);
    }
    if (other.aircraft_info_ != null) {
      if (aircraft_info_ == null) {
        aircraft_info_ = new global::Protocols.AircraftInfo();
      }
      aircraft_info.MergeFrom(other.aircraft_info);
    }
    // Lists are appended rather than replaced. Merging the same source twice therefore duplicates
    // its talents, medals and plane ids.
    talent_info_.Add(other.talent_info_);
    if (other.allowed_ip.Length != 0) {
      allowed_ip = other.allowed_ip;
    }
    medal_mask_.Add(other.medal_mask_);
    if (other.rating != 0) {
      rating = other.rating;
    }
    if (other.firstWin != false) {
      firstWin = other.firstWin;
    }
    if (other.teamPlayersCount != 0) {
      teamPlayersCount = other.teamPlayersCount;
    }
    if (other.canGetScore != false) {
      canGetScore = other.canGetScore;
    }
    if (other.fightsOfTaday != 0) {
      fightsOfTaday = other.fightsOfTaday;
    }
    if (other.isAI != false) {
      isAI = other.isAI;
    }
    OwnerAIPlanes_.Add(other.OwnerAIPlanes_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    // The loop runs until then rather than stopping after field 20.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Fields with unknown tags are skipped and discarded, so serializing the message again
          // drops them.
          input.SkipLastField();
          break;
        case 8: {
          // A scalar that appears more than once takes its last value, because each read
          // overwrites the previous one.
          id = input.ReadInt64();
          break;
        }
        case 18: {
          name = input.ReadString();
          break;
        }
        case 26: {
          avatar = input.ReadString();
          break;
        }
        case 32: {
          level = input.ReadInt32();
          break;
        }
        case 40: {
          score = input.ReadInt32();
          break;
        }
        case 50: {
          firework = input.ReadString();
          break;
        }
        case 56: {
          camp = input.ReadInt64();
          break;
        }
        case 64: {
          isReady = input.ReadBool();
          break;
        }
        case 74: {
          // A nested message that appears more than once is merged into the same instance rather
          // than replaced, following the same rule as MergeFrom(PlayerBattleInfo).
          if (aircraft_param_ == null) {
            aircraft_param_ = new global::Protocols.AircraftParam();
          }
          input.ReadMessage(aircraft_param_);
          break;
        }
        case 82: {
          if (aircraft_info_ == null) {
            aircraft_info_ = new global::Protocols.AircraftInfo();
          }
          input.ReadMessage(aircraft_info_);
          break;
        }
        case 90: {
          // Each occurrence of tag 90 adds one TalentInfo, parsed with the codec's parser.
          talent_info_.AddEntriesFrom(input, _repeated_talent_info_codec);
          break;
        }
        case 98: {
          allowed_ip = input.ReadString();
          break;
        }
        case 106: {
          medal_mask_.AddEntriesFrom(input, _repeated_medal_mask_codec);
          break;
        }
        case 112: {
          rating = input.ReadInt32();
          break;
        }
        case 120: {
          firstWin = input.ReadBool();
          break;
        }
        case 128: {
          teamPlayersCount = input.ReadInt32();
          break;
        }
        case 136: {
          canGetScore = input.ReadBool();
          break;
        }
        case 144: {
          fightsOfTaday = input.ReadInt32();
          break;
        }
        case 152: {
          isAI = input.ReadBool();
          break;
        }
        // 160 is (20 << 3) | 0, one unpacked varint id, and 162 is the packed block.
        // AddEntriesFrom accepts both forms, so senders that use either encoding parse correctly.
        case 160:
        case 162: {
          OwnerAIPlanes_.AddEntriesFrom(input, _repeated_OwnerAIPlanes_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Request holding a single campaign_id string. When the string is empty the message serializes to
/// zero bytes.
/// </summary>
public sealed class ReqSingleGameStart : pb::IMessage<ReqSingleGameStart> {
  private static readonly pb::MessageParser<ReqSingleGameStart> _parser = new pb::MessageParser<ReqSingleGameStart>(() => new ReqSingleGameStart());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqSingleGameStart> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 in the same descriptor list, directly after PlayerBattleInfo.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSingleGameStart() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSingleGameStart(ReqSingleGameStart other) : this() {
    // The only field is an immutable string, so assignment is a full copy.
    campaign_id_ = other.campaign_id_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSingleGameStart Clone() {
    return new ReqSingleGameStart(this);
  }

  /// <summary>Field number for the "campaign_id" field.</summary>
  public const int campaign_idFieldNumber = 1;
  private string campaign_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string campaign_id {
    get { return campaign_id_; }
    set {
      campaign_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ReqSingleGameStart);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqSingleGameStart other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings are compared by value, so an empty campaign_id equals a freshly constructed request.
    if (campaign_id != other.campaign_id) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty campaign_id leaves the hash at 1.
    if (campaign_id.Length != 0) hash ^= campaign_id.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (campaign_id.Length != 0) {
      // 10 is (1 << 3) | 2: field 1, with a length prefix ahead of the UTF-8 text.
      output.WriteRawTag(10);
      output.WriteString(campaign_id);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (campaign_id.Length != 0) {
      // One tag byte, plus the length prefix and UTF-8 byte count that ComputeStringSize returns.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(campaign_id);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqSingleGameStart other) {
    if (other == null) {
      return;
    }
    // An empty source cannot clear a campaign_id the target already holds.
    if (other.campaign_id.Length != 0) {
      campaign_id = other.campaign_id;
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
          // A repeated campaign_id tag keeps the last string read; any other tag is skipped.
          campaign_id = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Reply to a single-player start request. Success_Battle is the default, so a reply carrying Success_Battle serializes
/// to zero bytes and an empty payload parses as Success_Battle.
/// </summary>
public sealed class AckSingleGameStart : pb::IMessage<AckSingleGameStart> {
  /// <summary>
  /// Each parse of a reply starts from an instance already holding Success_Battle.
  /// </summary>
  private static readonly pb::MessageParser<AckSingleGameStart> _parser = new pb::MessageParser<AckSingleGameStart>(() => new AckSingleGameStart());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckSingleGameStart> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 6, the message that follows ReqSingleGameStart in the descriptor list.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSingleGameStart() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSingleGameStart(AckSingleGameStart other) : this() {
    // An enum is a value type, so assignment copies the code completely.
    error_code_ = other.error_code_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSingleGameStart Clone() {
    return new AckSingleGameStart(this);
  }

  /// <summary>Field number for the "error_code" field.</summary>
  public const int error_codeFieldNumber = 1;
  /// <summary>
  /// Success_Battle is the default that WriteTo, CalculateSize, GetHashCode and MergeFrom all test against, so
  /// these five places must name the same value.
  /// </summary>
  private global::Protocols.BattleError error_code_ = global::Protocols.BattleError.Success_Battle;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.BattleError error_code {
    get { return error_code_; }
    set {
      error_code_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AckSingleGameStart);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckSingleGameStart other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the enum values directly, so a reply parsed from zero bytes equals a freshly
    // constructed one.
    if (error_code != other.error_code) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // A reply holding Success_Battle hashes to 1, matching any other default reply.
    if (error_code != global::Protocols.BattleError.Success_Battle) hash ^= error_code.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Only a code other than Success_Battle goes on the wire.
    if (error_code != global::Protocols.BattleError.Success_Battle) {
      output.WriteRawTag(8);
      // The enum is written as the varint of its integer value under tag 8, which is (1 << 3) | 0.
      output.WriteEnum((int) error_code);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (error_code != global::Protocols.BattleError.Success_Battle) {
      // One tag byte plus the varint size of the integer behind the code.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckSingleGameStart other) {
    if (other == null) {
      return;
    }
    // A source holding Success_Battle cannot overwrite a code the target already holds.
    if (other.error_code != global::Protocols.BattleError.Success_Battle) {
      error_code = other.error_code;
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
          // ReadEnum returns an int, and the cast keeps numbers that BattleError does not name, so
          // an unrecognized code survives as its raw value. The backing field is set directly
          // here, which bypasses the property setter.
          error_code_ = (global::Protocols.BattleError) input.ReadEnum();
          break;
        }
      }
    }
  }

}

#endregion Messages
}

#endregion Designer generated code
