/*
 * Defines three protobuf message types: PlayerDetailData holds twelve repeated lists, FriendData
 * holds five singular fields (three sub-messages and two longs), and RankListSketch holds a
 * repeated list plus an int-to-int map. Every type follows the same cycle: Parser builds an empty
 * instance and calls MergeFrom(CodedInputStream), which reads tags until input ends and routes
 * each to its field. CalculateSize and WriteTo walk the fields in ascending field-number order to
 * encode them, and MergeFrom(other) combines two in-memory instances. Descriptor ties each type to
 * an entry in ProtoShareReflection's file descriptor, which reflection-based tools such as
 * JsonFormatter read.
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
/// Message made only of repeated fields; each field has a static codec carrying its wire tag and
/// element parser, a readonly list, and a field-number constant. The lists are never null, so
/// "absent" and "empty" are the same state.
/// </summary>
public sealed class PlayerDetailData : pb::IMessage<PlayerDetailData> {
  /// <summary>
  /// The codec tag is (field number &lt;&lt; 3) | 2, wire type 2 being length-delimited as used for
  /// embedded messages; here 1*8+2 = 10, and the same formula yields every tag in this class, e.g.
  /// 13*8+2 = 106 for rankAward_list.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.AvatarData> _repeated_avatar_list_codec
      = pb::FieldCodec.ForMessage(10, global::Protocols.AvatarData.Parser);
  /// <summary>
  /// Created once per instance and exposed only through a getter, so callers change contents in
  /// place; Equals, WriteTo and MergeFrom rely on it being non-null and skip null checks.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protocols.AvatarData> avatar_list_ = new pbc::RepeatedField<global::Protocols.AvatarData>();
  /// <summary>Field number for the "avatar_list" field.</summary>
  public const int avatar_listFieldNumber = 1;

  private static readonly pb::FieldCodec<global::Protocols.EmojiData> _repeated_emoji_list_codec
      = pb::FieldCodec.ForMessage(18, global::Protocols.EmojiData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.EmojiData> emoji_list_ = new pbc::RepeatedField<global::Protocols.EmojiData>();
  /// <summary>Field number for the "emoji_list" field.</summary>
  public const int emoji_listFieldNumber = 2;

  private static readonly pb::FieldCodec<global::Protocols.ScoreData> _repeated_score_list_codec
      = pb::FieldCodec.ForMessage(26, global::Protocols.ScoreData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.ScoreData> score_list_ = new pbc::RepeatedField<global::Protocols.ScoreData>();
  /// <summary>Field number for the "score_list" field.</summary>
  public const int score_listFieldNumber = 3;

  private static readonly pb::FieldCodec<global::Protocols.VehicleData> _repeated_vehicle_list_codec
      = pb::FieldCodec.ForMessage(34, global::Protocols.VehicleData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.VehicleData> vehicle_list_ = new pbc::RepeatedField<global::Protocols.VehicleData>();
  /// <summary>Field number for the "vehicle_list" field.</summary>
  public const int vehicle_listFieldNumber = 4;

  private static readonly pb::FieldCodec<global::Protocols.MedalData> _repeated_medal_list_codec
      = pb::FieldCodec.ForMessage(42, global::Protocols.MedalData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.MedalData> medal_list_ = new pbc::RepeatedField<global::Protocols.MedalData>();
  /// <summary>Field number for the "medal_list" field.</summary>
  public const int medal_listFieldNumber = 5;

  private static readonly pb::FieldCodec<global::Protocols.CampaignData> _repeated_campaign_list_codec
      = pb::FieldCodec.ForMessage(50, global::Protocols.CampaignData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.CampaignData> campaign_list_ = new pbc::RepeatedField<global::Protocols.CampaignData>();
  /// <summary>Field number for the "campaign_list" field.</summary>
  public const int campaign_listFieldNumber = 6;

  private static readonly pb::FieldCodec<global::Protocols.FriendData> _repeated_friend_list_codec
      = pb::FieldCodec.ForMessage(58, global::Protocols.FriendData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.FriendData> friend_list_ = new pbc::RepeatedField<global::Protocols.FriendData>();
  /// <summary>Field number for the "friend_list" field.</summary>
  public const int friend_listFieldNumber = 7;

  /// <summary>
  /// recent_list reuses FriendData.Parser like friend_list; only the tag (66 = 8*8+2) differs,
  /// which is what keeps entries of the two lists apart on the wire.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.FriendData> _repeated_recent_list_codec
      = pb::FieldCodec.ForMessage(66, global::Protocols.FriendData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.FriendData> recent_list_ = new pbc::RepeatedField<global::Protocols.FriendData>();
  /// <summary>Field number for the "recent_list" field.</summary>
  public const int recent_listFieldNumber = 8;

  /// <summary>
  /// Tag 82 = 10*8+2, so this list is field number 10 even though it follows field 8 in the class.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.FriendData> _repeated_friend_request_list_codec
      = pb::FieldCodec.ForMessage(82, global::Protocols.FriendData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.FriendData> friend_request_list_ = new pbc::RepeatedField<global::Protocols.FriendData>();
  /// <summary>Field number for the "friend_request_list" field.</summary>
  public const int friend_request_listFieldNumber = 10;

  /// <summary>
  /// Strings use ForString with tag 90 = 11*8+2; each element is written as its own tag plus
  /// length-prefixed UTF-8 record rather than packed together.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_boxID_List_codec
      = pb::FieldCodec.ForString(90);
  private readonly pbc::RepeatedField<string> boxID_List_ = new pbc::RepeatedField<string>();
  /// <summary>Field number for the "boxID_List" field.</summary>
  public const int boxID_ListFieldNumber = 11;

  private static readonly pb::FieldCodec<global::Protocols.WingmanData> _repeated_wingman_List_codec
      = pb::FieldCodec.ForMessage(98, global::Protocols.WingmanData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.WingmanData> wingman_List_ = new pbc::RepeatedField<global::Protocols.WingmanData>();
  /// <summary>Field number for the "wingman_List" field.</summary>
  public const int wingman_ListFieldNumber = 12;

  private static readonly pb::FieldCodec<global::Protocols.RankAwardData> _repeated_rankAward_list_codec
      = pb::FieldCodec.ForMessage(106, global::Protocols.RankAwardData.Parser);
  private readonly pbc::RepeatedField<global::Protocols.RankAwardData> rankAward_list_ = new pbc::RepeatedField<global::Protocols.RankAwardData>();
  /// <summary>Field number for the "rankAward_list" field.</summary>
  public const int rankAward_listFieldNumber = 13;

  /// <summary>
  /// The factory lambda hands the parser a fresh empty instance, which parsing then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<PlayerDetailData> _parser = new pb::MessageParser<PlayerDetailData>(() => new PlayerDetailData());
  public static pb::MessageParser<PlayerDetailData> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 2 is this message's position in the MessageTypes list of the shared file descriptor;
    // reordering messages there would make this return the wrong descriptor.
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[2]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailData() {
  }

  /// <summary>
  /// Copy constructor: each readonly list is replaced with a Clone, and RepeatedField.Clone also
  /// clones message elements, so editing an element in the copy does not change the original.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailData(PlayerDetailData other) : this() {
    avatar_list_ = other.avatar_list_.Clone();
    emoji_list_ = other.emoji_list_.Clone();
    score_list_ = other.score_list_.Clone();
    vehicle_list_ = other.vehicle_list_.Clone();
    medal_list_ = other.medal_list_.Clone();
    campaign_list_ = other.campaign_list_.Clone();
    friend_list_ = other.friend_list_.Clone();
    recent_list_ = other.recent_list_.Clone();
    friend_request_list_ = other.friend_request_list_.Clone();
    boxID_List_ = other.boxID_List_.Clone();
    wingman_List_ = other.wingman_List_.Clone();
    rankAward_list_ = other.rankAward_list_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailData Clone() {
    return new PlayerDetailData(this);
  }

  /// <summary>
  /// No setter exists; to replace the contents, Clear the list and Add the new elements.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.AvatarData> avatar_list {
    get { return avatar_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.EmojiData> emoji_list {
    get { return emoji_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.ScoreData> score_list {
    get { return score_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.VehicleData> vehicle_list {
    get { return vehicle_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.MedalData> medal_list {
    get { return medal_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.CampaignData> campaign_list {
    get { return campaign_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.FriendData> friend_list {
    get { return friend_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.FriendData> recent_list {
    get { return recent_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.FriendData> friend_request_list {
    get { return friend_request_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> boxID_List {
    get { return boxID_List_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.WingmanData> wingman_List {
    get { return wingman_List_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.RankAwardData> rankAward_list {
    get { return rankAward_list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PlayerDetailData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PlayerDetailData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!avatar_list_.Equals(other.avatar_list_)) return false;
    if(!emoji_list_.Equals(other.emoji_list_)) return false;
    if(!score_list_.Equals(other.score_list_)) return false;
    if(!vehicle_list_.Equals(other.vehicle_list_)) return false;
    if(!medal_list_.Equals(other.medal_list_)) return false;
    if(!campaign_list_.Equals(other.campaign_list_)) return false;
    if(!friend_list_.Equals(other.friend_list_)) return false;
    if(!recent_list_.Equals(other.recent_list_)) return false;
    if(!friend_request_list_.Equals(other.friend_request_list_)) return false;
    if(!boxID_List_.Equals(other.boxID_List_)) return false;
    if(!wingman_List_.Equals(other.wingman_List_)) return false;
    if(!rankAward_list_.Equals(other.rankAward_list_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each list's hash; lists that compare equal hash equally, so two
    // instances equal under Equals also get the same hash.
    int hash = 1;
    hash ^= avatar_list_.GetHashCode();
    hash ^= emoji_list_.GetHashCode();
    hash ^= score_list_.GetHashCode();
    hash ^= vehicle_list_.GetHashCode();
    hash ^= medal_list_.GetHashCode();
    hash ^= campaign_list_.GetHashCode();
    hash ^= friend_list_.GetHashCode();
    hash ^= recent_list_.GetHashCode();
    hash ^= friend_request_list_.GetHashCode();
    hash ^= boxID_List_.GetHashCode();
    hash ^= wingman_List_.GetHashCode();
    hash ^= rankAward_list_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces the JSON diagnostic form for logging; it is not the binary wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    avatar_list_.WriteTo(output, _repeated_avatar_list_codec);
    emoji_list_.WriteTo(output, _repeated_emoji_list_codec);
    score_list_.WriteTo(output, _repeated_score_list_codec);
    vehicle_list_.WriteTo(output, _repeated_vehicle_list_codec);
    medal_list_.WriteTo(output, _repeated_medal_list_codec);
    campaign_list_.WriteTo(output, _repeated_campaign_list_codec);
    friend_list_.WriteTo(output, _repeated_friend_list_codec);
    recent_list_.WriteTo(output, _repeated_recent_list_codec);
    friend_request_list_.WriteTo(output, _repeated_friend_request_list_codec);
    boxID_List_.WriteTo(output, _repeated_boxID_List_codec);
    wingman_List_.WriteTo(output, _repeated_wingman_List_codec);
    rankAward_list_.WriteTo(output, _repeated_rankAward_list_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += avatar_list_.CalculateSize(_repeated_avatar_list_codec);
    size += emoji_list_.CalculateSize(_repeated_emoji_list_codec);
    size += score_list_.CalculateSize(_repeated_score_list_codec);
    size += vehicle_list_.CalculateSize(_repeated_vehicle_list_codec);
    size += medal_list_.CalculateSize(_repeated_medal_list_codec);
    size += campaign_list_.CalculateSize(_repeated_campaign_list_codec);
    size += friend_list_.CalculateSize(_repeated_friend_list_codec);
    size += recent_list_.CalculateSize(_repeated_recent_list_codec);
    size += friend_request_list_.CalculateSize(_repeated_friend_request_list_codec);
    size += boxID_List_.CalculateSize(_repeated_boxID_List_codec);
    size += wingman_List_.CalculateSize(_repeated_wingman_List_codec);
    size += rankAward_list_.CalculateSize(_repeated_rankAward_list_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PlayerDetailData other) {
    if (other == null) {
      return;
    }
    avatar_list_.Add(other.avatar_list_);
    emoji_list_.Add(other.emoji_list_);
    score_list_.Add(other.score_list_);
    vehicle_list_.Add(other.vehicle_list_);
    medal_list_.Add(other.medal_list_);
    campaign_list_.Add(other.campaign_list_);
    friend_list_.Add(other.friend_list_);
    recent_list_.Add(other.recent_list_);
    friend_request_list_.Add(other.friend_request_list_);
    boxID_List_.Add(other.boxID_List_);
    wingman_List_.Add(other.wingman_List_);
    rankAward_list_.Add(other.rankAward_list_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        // Each occurrence of the tag adds entries to the list in wire order, so records of one
        // field may be split and interleaved with other fields' records in the stream.
        case 10: {
          avatar_list_.AddEntriesFrom(input, _repeated_avatar_list_codec);
          break;
        }
        case 18: {
          emoji_list_.AddEntriesFrom(input, _repeated_emoji_list_codec);
          break;
        }
        case 26: {
          score_list_.AddEntriesFrom(input, _repeated_score_list_codec);
          break;
        }
        case 34: {
          vehicle_list_.AddEntriesFrom(input, _repeated_vehicle_list_codec);
          break;
        }
        case 42: {
          medal_list_.AddEntriesFrom(input, _repeated_medal_list_codec);
          break;
        }
        case 50: {
          campaign_list_.AddEntriesFrom(input, _repeated_campaign_list_codec);
          break;
        }
        case 58: {
          friend_list_.AddEntriesFrom(input, _repeated_friend_list_codec);
          break;
        }
        case 66: {
          recent_list_.AddEntriesFrom(input, _repeated_recent_list_codec);
          break;
        }
        case 82: {
          friend_request_list_.AddEntriesFrom(input, _repeated_friend_request_list_codec);
          break;
        }
        case 90: {
          boxID_List_.AddEntriesFrom(input, _repeated_boxID_List_codec);
          break;
        }
        case 98: {
          wingman_List_.AddEntriesFrom(input, _repeated_wingman_List_codec);
          break;
        }
        case 106: {
          rankAward_list_.AddEntriesFrom(input, _repeated_rankAward_list_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with five singular fields: the three sub-message fields are null when absent, and the
/// two longs use 0 as "not set", since neither case is written to the wire.
/// </summary>
public sealed class FriendData : pb::IMessage<FriendData> {
  private static readonly pb::MessageParser<FriendData> _parser = new pb::MessageParser<FriendData>(() => new FriendData());
  public static pb::MessageParser<FriendData> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[3]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FriendData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FriendData(FriendData other) : this() {
    // Sub-messages are deep-copied through Clone only when present, so a null stays null; the
    // longs are copied by value.
    info = other.info_ != null ? other.info.Clone() : null;
    addTime_ = other.addTime_;
    scoreDataOfWeek = other.scoreDataOfWeek_ != null ? other.scoreDataOfWeek.Clone() : null;
    scoreDataOfSeason = other.scoreDataOfSeason_ != null ? other.scoreDataOfSeason.Clone() : null;
    updateRankTime_ = other.updateRankTime_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FriendData Clone() {
    return new FriendData(this);
  }

  /// <summary>Field number for the "info" field.</summary>
  public const int infoFieldNumber = 1;
  /// <summary>
  /// Setter performs no check and accepts null, which marks the field as absent for WriteTo,
  /// CalculateSize and GetHashCode.
  /// </summary>
  private global::Protocols.PlayerInfo info_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.PlayerInfo info {
    get { return info_; }
    set {
      info_ = value;
    }
  }

  /// <summary>Field number for the "addTime" field.</summary>
  public const int addTimeFieldNumber = 2;
  /// <summary>
  /// A value of 0 is indistinguishable from never set: it is neither written nor used by
  /// MergeFrom(other).
  /// </summary>
  private long addTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long addTime {
    get { return addTime_; }
    set {
      addTime_ = value;
    }
  }

  /// <summary>Field number for the "scoreDataOfWeek" field.</summary>
  public const int scoreDataOfWeekFieldNumber = 3;
  private global::Protocols.ScoreData scoreDataOfWeek_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ScoreData scoreDataOfWeek {
    get { return scoreDataOfWeek_; }
    set {
      scoreDataOfWeek_ = value;
    }
  }

  /// <summary>Field number for the "scoreDataOfSeason" field.</summary>
  public const int scoreDataOfSeasonFieldNumber = 4;
  private global::Protocols.ScoreData scoreDataOfSeason_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ScoreData scoreDataOfSeason {
    get { return scoreDataOfSeason_; }
    set {
      scoreDataOfSeason_ = value;
    }
  }

  /// <summary>Field number for the "updateRankTime" field.</summary>
  public const int updateRankTimeFieldNumber = 5;
  private long updateRankTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long updateRankTime {
    get { return updateRankTime_; }
    set {
      updateRankTime_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as FriendData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(FriendData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and one null as unequal, otherwise it defers to
    // PlayerInfo's own Equals.
    if (!object.Equals(info, other.info)) return false;
    if (addTime != other.addTime) return false;
    if (!object.Equals(scoreDataOfWeek, other.scoreDataOfWeek)) return false;
    if (!object.Equals(scoreDataOfSeason, other.scoreDataOfSeason)) return false;
    if (updateRankTime != other.updateRankTime) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Null and zero fields are left out of the hash, matching how WriteTo skips them, so a default
    // instance hashes to 1.
    if (info_ != null) hash ^= info.GetHashCode();
    if (addTime != 0L) hash ^= addTime.GetHashCode();
    if (scoreDataOfWeek_ != null) hash ^= scoreDataOfWeek.GetHashCode();
    if (scoreDataOfSeason_ != null) hash ^= scoreDataOfSeason.GetHashCode();
    if (updateRankTime != 0L) hash ^= updateRankTime.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (info_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(info);
    }
    if (addTime != 0L) {
      // WriteInt64 uses a plain varint, so a negative addTime takes ten bytes while small positive
      // values take one or two.
      output.WriteRawTag(16);
      output.WriteInt64(addTime);
    }
    if (scoreDataOfWeek_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(scoreDataOfWeek);
    }
    if (scoreDataOfSeason_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(scoreDataOfSeason);
    }
    if (updateRankTime != 0L) {
      output.WriteRawTag(40);
      output.WriteInt64(updateRankTime);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (info_ != null) {
      // The "1 +" is the tag byte: all five tags here are below 128 and fit in one varint byte.
      // ComputeMessageSize already includes the sub-message's length prefix.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(info);
    }
    if (addTime != 0L) {
      // Example: addTime = 100 encodes in one varint byte, so this adds 1 + 1 = 2 bytes; addTime =
      // 300 needs two varint bytes, adding 3.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(addTime);
    }
    if (scoreDataOfWeek_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(scoreDataOfWeek);
    }
    if (scoreDataOfSeason_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(scoreDataOfSeason);
    }
    if (updateRankTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(updateRankTime);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(FriendData other) {
    if (other == null) {
      return;
    }
    if (other.info_ != null) {
      if (info_ == null) {
        info_ = new global::Protocols.PlayerInfo();
      }
      info.MergeFrom(other.info);
    }
    if (other.addTime != 0L) {
      addTime = other.addTime;
    }
    if (other.scoreDataOfWeek_ != null) {
      if (scoreDataOfWeek_ == null) {
        scoreDataOfWeek_ = new global::Protocols.ScoreData();
      }
      scoreDataOfWeek.MergeFrom(other.scoreDataOfWeek);
    }
    if (other.scoreDataOfSeason_ != null) {
      if (scoreDataOfSeason_ == null) {
        scoreDataOfSeason_ = new global::Protocols.ScoreData();
      }
      scoreDataOfSeason.MergeFrom(other.scoreDataOfSeason);
    }
    if (other.updateRankTime != 0L) {
      updateRankTime = other.updateRankTime;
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
          if (info_ == null) {
            info_ = new global::Protocols.PlayerInfo();
          }
          // ReadMessage reads the length prefix and then merges that many bytes into info_, so
          // fields already present in info_ stay unless overwritten.
          input.ReadMessage(info_);
          break;
        }
        case 16: {
          // An explicit 0 on the wire is stored here, overwriting any earlier value, even though
          // WriteTo would never emit it.
          addTime = input.ReadInt64();
          break;
        }
        case 26: {
          if (scoreDataOfWeek_ == null) {
            scoreDataOfWeek_ = new global::Protocols.ScoreData();
          }
          input.ReadMessage(scoreDataOfWeek_);
          break;
        }
        case 34: {
          if (scoreDataOfSeason_ == null) {
            scoreDataOfSeason_ = new global::Protocols.ScoreData();
          }
          input.ReadMessage(scoreDataOfSeason_);
          break;
        }
        case 40: {
          updateRankTime = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message pairing a repeated TopRankInfo list with an int-to-int map; map entries are encoded as
/// nested key/value records under one field number.
/// </summary>
public sealed class RankListSketch : pb::IMessage<RankListSketch> {
  private static readonly pb::FieldCodec<global::Protocols.TopRankInfo> _repeated_topNList_codec
      = pb::FieldCodec.ForMessage(10, global::Protocols.TopRankInfo.Parser);
  private readonly pbc::RepeatedField<global::Protocols.TopRankInfo> topNList_ = new pbc::RepeatedField<global::Protocols.TopRankInfo>();
  /// <summary>Field number for the "topNList" field.</summary>
  public const int topNListFieldNumber = 1;

  /// <summary>
  /// Each map entry becomes its own record with tag 18 (field 2, wire type 2) holding the key under
  /// tag 8 and the value under tag 16. Example: {50: 1200} encodes as 18, 5, 8, 50, 16, 176, 9,
  /// where 1200 becomes the two varint bytes 176 and 9.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_scoreOfPCT_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
  /// <summary>
  /// Readonly and never null like the lists; an empty map writes nothing.
  /// </summary>
  private readonly pbc::MapField<int, int> scoreOfPCT_ = new pbc::MapField<int, int>();
  /// <summary>Field number for the "scoreOfPCT" field.</summary>
  public const int scoreOfPCTFieldNumber = 2;

  private static readonly pb::MessageParser<RankListSketch> _parser = new pb::MessageParser<RankListSketch>(() => new RankListSketch());
  public static pb::MessageParser<RankListSketch> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 4 is this message's position among the shared descriptor's message types.
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[4]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RankListSketch() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RankListSketch(RankListSketch other) : this() {
    topNList_ = other.topNList_.Clone();
    // The map is cloned as well, so later changes to either instance's map do not show in the
    // other.
    scoreOfPCT_ = other.scoreOfPCT_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RankListSketch Clone() {
    return new RankListSketch(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.TopRankInfo> topNList {
    get { return topNList_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, int> scoreOfPCT {
    get { return scoreOfPCT_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RankListSketch);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RankListSketch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!topNList_.Equals(other.topNList_)) return false;
    // Map equality compares the set of key/value pairs; two maps with the same entries are equal
    // whatever order they were inserted in.
    if (!scoreOfPCT.Equals(other.scoreOfPCT)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= topNList_.GetHashCode();
    hash ^= scoreOfPCT.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    topNList_.WriteTo(output, _repeated_topNList_codec);
    // Writes one tag-18 record per map entry after all topNList records; with an empty map it adds
    // nothing.
    scoreOfPCT_.WriteTo(output, _map_scoreOfPCT_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += topNList_.CalculateSize(_repeated_topNList_codec);
    // Map size counts, per entry, the tag byte, the length prefix and the encoded key and value;
    // {50: 1200} from the example above totals 7 bytes.
    size += scoreOfPCT_.CalculateSize(_map_scoreOfPCT_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RankListSketch other) {
    if (other == null) {
      return;
    }
    topNList_.Add(other.topNList_);
    // The list is appended to as in PlayerDetailData, and the other instance's map entries are
    // added into this map.
    scoreOfPCT_.Add(other.scoreOfPCT_);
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
          topNList_.AddEntriesFrom(input, _repeated_topNList_codec);
          break;
        }
        case 18: {
          // Each tag-18 record yields one key/value entry; if the same key appears twice in the
          // input, the later value replaces the earlier one.
          scoreOfPCT_.AddEntriesFrom(input, _map_scoreOfPCT_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
