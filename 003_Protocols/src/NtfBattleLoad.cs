/*
 * Defines two protobuf message classes, NtfBattleLoad and ReqCreateBattle, built on the
 * Google.Protobuf runtime. Each one holds scalar fields, strings, an enum and a repeated list of
 * PlayerBattleInfo. Each class pairs WriteTo with CalculateSize to encode itself, and
 * MergeFrom(CodedInputStream) to decode itself by switching on wire tags. Field values travel
 * between instances through the copy constructor, Clone and MergeFrom. CalculateSize must count
 * exactly the bytes WriteTo emits, and both must use the same tags that the decoding switch
 * expects.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
namespace Protocols {

  #region Messages
  /// <summary>
  ///战场加载
  /// </summary>
  public sealed class NtfBattleLoad : pb::IMessage<NtfBattleLoad> {
    /// <summary>
    /// The shared parser builds a fresh empty NtfBattleLoad through this factory for each parse,
    /// then fills it through MergeFrom, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<NtfBattleLoad> _parser = new pb::MessageParser<NtfBattleLoad>(() => new NtfBattleLoad());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfBattleLoad> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Reads entry 25 from the message types of the ProtoShareBattleReflection file descriptor,
      // so reflection and JSON formatting see this message's field layout.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleLoad() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleLoad(NtfBattleLoad other) : this() {
      // Strings are immutable, so copying their references is enough; only the player list needs
      // its own copy.
      gameSubMode_ = other.gameSubMode_;
      mapId_ = other.mapId_;
      distance_ = other.distance_;
      serverTime_ = other.serverTime_;
      battleId_ = other.battleId_;
      battlesvrip_ = other.battlesvrip_;
      battlesvrport_ = other.battlesvrport_;
      token_ = other.token_;
      // Clones the list rather than sharing it, so adding or removing players on the copy leaves
      // the original's list unchanged.
      playerList_ = other.playerList_.Clone();
      aILevel_ = other.aILevel_;
      mapReverse_ = other.mapReverse_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleLoad Clone() {
      // Returns an independent copy through the copy constructor, which carries every field
      // including the cloned player list.
      return new NtfBattleLoad(this);
    }

    /// <summary>Field number for the "gameSubMode" field.</summary>
    public const int gameSubModeFieldNumber = 1;
    /// <summary>
    /// An unset enum field holds 0, which is the IndividualMode member that the serialization
    /// checks below treat as the default.
    /// </summary>
    private global::Protocols.GameSubMode gameSubMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.GameSubMode gameSubMode {
      get { return gameSubMode_; }
      set {
        gameSubMode_ = value;
      }
    }

    /// <summary>Field number for the "map_id" field.</summary>
    public const int map_idFieldNumber = 2;
    private string mapId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string map_id {
      get { return mapId_; }
      set {
        // Passing null throws ArgumentNullException, so map_id is never null; an empty string
        // stands for "not set".
        mapId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "server_time" field.</summary>
    public const int server_timeFieldNumber = 4;
    private int serverTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int server_time {
      get { return serverTime_; }
      set {
        serverTime_ = value;
      }
    }

    /// <summary>Field number for the "battle_id" field.</summary>
    public const int battle_idFieldNumber = 5;
    private long battleId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long battle_id {
      get { return battleId_; }
      set {
        battleId_ = value;
      }
    }

    /// <summary>Field number for the "battlesvr_ip" field.</summary>
    public const int battlesvr_ipFieldNumber = 6;
    private string battlesvrip_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string battlesvr_ip {
      get { return battlesvrip_; }
      set {
        battlesvrip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "battlesvr_port" field.</summary>
    public const int battlesvr_portFieldNumber = 7;
    private int battlesvrport_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int battlesvr_port {
      get { return battlesvrport_; }
      set {
        battlesvrport_ = value;
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int tokenFieldNumber = 8;
    private string token_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string token {
      get { return token_; }
      set {
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "player_list" field.</summary>
    public const int player_listFieldNumber = 9;
    /// <summary>
    /// The tag 74 is field number 9 shifted left by three bits (72) plus wire type 2 for
    /// length-delimited data, so each list element is written as its own tagged, length-prefixed
    /// entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.PlayerBattleInfo> _repeated_playerList_codec
        = pb::FieldCodec.ForMessage(74, global::Protocols.PlayerBattleInfo.Parser);
    private readonly pbc::RepeatedField<global::Protocols.PlayerBattleInfo> playerList_ = new pbc::RepeatedField<global::Protocols.PlayerBattleInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PlayerBattleInfo> player_list {
      // The property has no setter, so callers change the list in place with Add, Clear or
      // indexing; the same list object lives for the message's lifetime.
      get { return playerList_; }
    }

    /// <summary>Field number for the "AILevel" field.</summary>
    public const int AILevelFieldNumber = 10;
    private int aILevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AILevel {
      get { return aILevel_; }
      set {
        aILevel_ = value;
      }
    }

    /// <summary>Field number for the "mapReverse" field.</summary>
    public const int mapReverseFieldNumber = 11;
    private bool mapReverse_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool mapReverse {
      get { return mapReverse_; }
      set {
        mapReverse_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast yields null for any object of another type, and the typed overload returns
      // false for null.
      return Equals(other as NtfBattleLoad);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfBattleLoad other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields one by one and stops at the first difference; strings compare by value
      // through the string != operator.
      if (gameSubMode != other.gameSubMode) return false;
      if (map_id != other.map_id) return false;
      if (distance != other.distance) return false;
      if (server_time != other.server_time) return false;
      if (battle_id != other.battle_id) return false;
      if (battlesvr_ip != other.battlesvr_ip) return false;
      if (battlesvr_port != other.battlesvr_port) return false;
      if (token != other.token) return false;
      // RepeatedField equality compares count and each element in order, so the same players in a
      // different order are unequal.
      if(!playerList_.Equals(other.playerList_)) return false;
      if (AILevel != other.AILevel) return false;
      if (mapReverse != other.mapReverse) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only the fields that differ from their defaults, so a default
      // field adds nothing, and two messages that Equals reports as equal get the same hash.
      int hash = 1;
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) hash ^= gameSubMode.GetHashCode();
      if (map_id.Length != 0) hash ^= map_id.GetHashCode();
      if (distance != 0) hash ^= distance.GetHashCode();
      if (server_time != 0) hash ^= server_time.GetHashCode();
      if (battle_id != 0L) hash ^= battle_id.GetHashCode();
      if (battlesvr_ip.Length != 0) hash ^= battlesvr_ip.GetHashCode();
      if (battlesvr_port != 0) hash ^= battlesvr_port.GetHashCode();
      if (token.Length != 0) hash ^= token.GetHashCode();
      hash ^= playerList_.GetHashCode();
      if (AILevel != 0) hash ^= AILevel.GetHashCode();
      if (mapReverse != false) hash ^= mapReverse.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON-style text of the current field values, meant for logs and debugging
      // rather than for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A field holding its default (IndividualMode, 0, an empty string, false or an empty list) is
      // not written. A reader cannot tell a zero from an unset field, and a message with every
      // field at its default serializes to zero bytes.
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        // Tag 8 is field 1 shifted left by three bits with wire type 0 (varint); the enum is
        // written as its integer value.
        output.WriteRawTag(8);
        output.WriteEnum((int) gameSubMode);
      }
      if (map_id.Length != 0) {
        // Tag 18 is field 2 with wire type 2, so WriteString emits a length prefix and then the
        // UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(map_id);
      }
      if (distance != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(distance);
      }
      if (server_time != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(server_time);
      }
      if (battle_id != 0L) {
        output.WriteRawTag(40);
        // For example, a battle_id of 1 takes one varint byte, while values at 2^63-1 take nine
        // bytes.
        output.WriteInt64(battle_id);
      }
      if (battlesvr_ip.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(battlesvr_ip);
      }
      if (battlesvr_port != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(battlesvr_port);
      }
      if (token.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(token);
      }
      // Writes every player as a separate entry with tag 74 and writes nothing for an empty list,
      // which matches the default-skipping of the scalar fields.
      playerList_.WriteTo(output, _repeated_playerList_codec);
      if (AILevel != 0) {
        // Tag 80 is field 10 shifted left by three bits with varint wire type 0.
        output.WriteRawTag(80);
        output.WriteInt32(AILevel);
      }
      if (mapReverse != false) {
        // Tag 88 is field 11 with varint wire type; true goes out as the single byte 1.
        output.WriteRawTag(88);
        output.WriteBool(mapReverse);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo branch by branch; the leading 1 in each line is the one-byte tag, because
      // every field number here is below 16.
      int size = 0;
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) gameSubMode);
      }
      if (map_id.Length != 0) {
        // ComputeStringSize includes the length prefix, so a map_id of "abc" counts 1 + 3 = 4
        // bytes, plus 1 for the tag, giving 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(map_id);
      }
      if (distance != 0) {
        // Worked sizes: a distance of 300 needs a two-byte varint, so 3 bytes in all; a negative
        // int32 is sign-extended to 64 bits and always takes 10 bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      if (server_time != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(server_time);
      }
      if (battle_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(battle_id);
      }
      if (battlesvr_ip.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battlesvr_ip);
      }
      if (battlesvr_port != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battlesvr_port);
      }
      if (token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(token);
      }
      // Adds, for each player, the tag byte, the length prefix and the player's own encoded size;
      // an empty list adds 0.
      size += playerList_.CalculateSize(_repeated_playerList_codec);
      if (AILevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AILevel);
      }
      if (mapReverse != false) {
        // One byte for tag 88 and one for the bool, which always encodes in a single byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfBattleLoad other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to
      // IndividualMode, 0, an empty string or false.
      if (other.gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        gameSubMode = other.gameSubMode;
      }
      if (other.map_id.Length != 0) {
        map_id = other.map_id;
      }
      if (other.distance != 0) {
        distance = other.distance;
      }
      if (other.server_time != 0) {
        server_time = other.server_time;
      }
      if (other.battle_id != 0L) {
        battle_id = other.battle_id;
      }
      if (other.battlesvr_ip.Length != 0) {
        battlesvr_ip = other.battlesvr_ip;
      }
      if (other.battlesvr_port != 0) {
        battlesvr_port = other.battlesvr_port;
      }
      if (other.token.Length != 0) {
        token = other.token;
      }
      // Appends the other message's players after the existing ones instead of replacing them;
      // merging the same message twice duplicates its players.
      playerList_.Add(other.playerList_);
      if (other.AILevel != 0) {
        AILevel = other.AILevel;
      }
      if (other.mapReverse != false) {
        mapReverse = other.mapReverse;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each pass handles exactly
      // one field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are skipped according to their wire type and then dropped, because
            // this class keeps no store of unknown fields.
            input.SkipLastField();
            break;
          case 8: {
            // Writes the backing field directly after a plain cast, so an integer that matches no
            // GameSubMode member is kept as-is rather than rejected.
            gameSubMode_ = (global::Protocols.GameSubMode) input.ReadEnum();
            break;
          }
          case 18: {
            // Repeated occurrences of the same scalar tag overwrite each other, so the last value
            // in the stream wins.
            map_id = input.ReadString();
            break;
          }
          case 24: {
            distance = input.ReadInt32();
            break;
          }
          case 32: {
            server_time = input.ReadInt32();
            break;
          }
          case 40: {
            battle_id = input.ReadInt64();
            break;
          }
          case 50: {
            battlesvr_ip = input.ReadString();
            break;
          }
          case 56: {
            battlesvr_port = input.ReadInt32();
            break;
          }
          case 66: {
            token = input.ReadString();
            break;
          }
          case 74: {
            // Each occurrence of tag 74 parses one PlayerBattleInfo and appends it, so parsing
            // into a message that already has players adds to them.
            playerList_.AddEntriesFrom(input, _repeated_playerList_codec);
            break;
          }
          case 80: {
            AILevel = input.ReadInt32();
            break;
          }
          case 88: {
            // Reading a bool goes through CheckNotNull only for strings; here any non-zero varint
            // yields true.
            mapReverse = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 请求创建副本
  /// </summary>
  public sealed class ReqCreateBattle : pb::IMessage<ReqCreateBattle> {
    /// <summary>
    /// Works like the NtfBattleLoad parser: the factory creates an empty ReqCreateBattle for each
    /// parse, and MergeFrom fills it.
    /// </summary>
    private static readonly pb::MessageParser<ReqCreateBattle> _parser = new pb::MessageParser<ReqCreateBattle>(() => new ReqCreateBattle());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqCreateBattle> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Uses entry 26 of the same file descriptor's message types.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateBattle() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateBattle(ReqCreateBattle other) : this() {
      // Copies all sixteen scalar fields by value and clones the player list, so the copy can be
      // edited without touching the original.
      battleId_ = other.battleId_;
      token_ = other.token_;
      owner_ = other.owner_;
      gameSubMode_ = other.gameSubMode_;
      mapId_ = other.mapId_;
      maxPlayer_ = other.maxPlayer_;
      mapCycle_ = other.mapCycle_;
      speed_ = other.speed_;
      skills_ = other.skills_;
      shuffleSkill_ = other.shuffleSkill_;
      arenaTime_ = other.arenaTime_;
      teamType_ = other.teamType_;
      startTime_ = other.startTime_;
      endTime_ = other.endTime_;
      battlesvrid_ = other.battlesvrid_;
      outTime_ = other.outTime_;
      // Only the list needs cloning; the remaining members are value types or immutable strings.
      playerList_ = other.playerList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqCreateBattle Clone() {
      return new ReqCreateBattle(this);
    }

    /// <summary>Field number for the "battle_id" field.</summary>
    public const int battle_idFieldNumber = 1;
    private long battleId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long battle_id {
      get { return battleId_; }
      set {
        battleId_ = value;
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int tokenFieldNumber = 2;
    private string token_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string token {
      get { return token_; }
      set {
        // Null throws ArgumentNullException, which keeps token and the other string properties
        // non-null, so the Length checks below never see null.
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "map_id" field.</summary>
    public const int map_idFieldNumber = 5;
    private string mapId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string map_id {
      get { return mapId_; }
      set {
        mapId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "max_player" field.</summary>
    public const int max_playerFieldNumber = 6;
    private int maxPlayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int max_player {
      get { return maxPlayer_; }
      set {
        maxPlayer_ = value;
      }
    }

    /// <summary>Field number for the "map_cycle" field.</summary>
    public const int map_cycleFieldNumber = 7;
    private int mapCycle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int map_cycle {
      get { return mapCycle_; }
      set {
        mapCycle_ = value;
      }
    }

    /// <summary>Field number for the "speed" field.</summary>
    public const int speedFieldNumber = 8;
    private int speed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int speed {
      get { return speed_; }
      set {
        speed_ = value;
      }
    }

    /// <summary>Field number for the "skills" field.</summary>
    public const int skillsFieldNumber = 9;
    private string skills_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string skills {
      get { return skills_; }
      set {
        skills_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "shuffle_skill" field.</summary>
    public const int shuffle_skillFieldNumber = 10;
    private int shuffleSkill_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int shuffle_skill {
      get { return shuffleSkill_; }
      set {
        shuffleSkill_ = value;
      }
    }

    /// <summary>Field number for the "arena_time" field.</summary>
    public const int arena_timeFieldNumber = 11;
    private int arenaTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int arena_time {
      get { return arenaTime_; }
      set {
        arenaTime_ = value;
      }
    }

    /// <summary>Field number for the "team_type" field.</summary>
    public const int team_typeFieldNumber = 12;
    private int teamType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int team_type {
      get { return teamType_; }
      set {
        teamType_ = value;
      }
    }

    /// <summary>Field number for the "start_time" field.</summary>
    public const int start_timeFieldNumber = 13;
    private long startTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long start_time {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    /// <summary>Field number for the "end_time" field.</summary>
    public const int end_timeFieldNumber = 14;
    private long endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long end_time {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    /// <summary>Field number for the "battlesvr_id" field.</summary>
    public const int battlesvr_idFieldNumber = 15;
    private int battlesvrid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int battlesvr_id {
      get { return battlesvrid_; }
      set {
        battlesvrid_ = value;
      }
    }

    /// <summary>Field number for the "out_time" field.</summary>
    public const int out_timeFieldNumber = 16;
    private long outTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long out_time {
      get { return outTime_; }
      set {
        outTime_ = value;
      }
    }

    /// <summary>Field number for the "player_list" field.</summary>
    public const int player_listFieldNumber = 17;
    /// <summary>
    /// The tag 138 is field 17 shifted left by three bits (136) plus wire type 2; it is above 127,
    /// so it takes two bytes on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.PlayerBattleInfo> _repeated_playerList_codec
        = pb::FieldCodec.ForMessage(138, global::Protocols.PlayerBattleInfo.Parser);
    private readonly pbc::RepeatedField<global::Protocols.PlayerBattleInfo> playerList_ = new pbc::RepeatedField<global::Protocols.PlayerBattleInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PlayerBattleInfo> player_list {
      // Read-only property: callers edit the contents of the one list that the message owns.
      get { return playerList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqCreateBattle);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqCreateBattle other) {
      // A null argument is unequal; comparing a message with itself returns true without comparing
      // any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (battle_id != other.battle_id) return false;
      if (token != other.token) return false;
      if (owner != other.owner) return false;
      if (gameSubMode != other.gameSubMode) return false;
      if (map_id != other.map_id) return false;
      if (max_player != other.max_player) return false;
      if (map_cycle != other.map_cycle) return false;
      if (speed != other.speed) return false;
      if (skills != other.skills) return false;
      if (shuffle_skill != other.shuffle_skill) return false;
      if (arena_time != other.arena_time) return false;
      if (team_type != other.team_type) return false;
      if (start_time != other.start_time) return false;
      if (end_time != other.end_time) return false;
      if (battlesvr_id != other.battlesvr_id) return false;
      if (out_time != other.out_time) return false;
      // The player list is compared last, after the cheaper scalar checks, using
      // element-by-element order.
      if(!playerList_.Equals(other.playerList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR over non-default fields only, so a message with every field at its default hashes to 1
      // XOR the empty list's hash.
      int hash = 1;
      if (battle_id != 0L) hash ^= battle_id.GetHashCode();
      if (token.Length != 0) hash ^= token.GetHashCode();
      if (owner != 0L) hash ^= owner.GetHashCode();
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) hash ^= gameSubMode.GetHashCode();
      if (map_id.Length != 0) hash ^= map_id.GetHashCode();
      if (max_player != 0) hash ^= max_player.GetHashCode();
      if (map_cycle != 0) hash ^= map_cycle.GetHashCode();
      if (speed != 0) hash ^= speed.GetHashCode();
      if (skills.Length != 0) hash ^= skills.GetHashCode();
      if (shuffle_skill != 0) hash ^= shuffle_skill.GetHashCode();
      if (arena_time != 0) hash ^= arena_time.GetHashCode();
      if (team_type != 0) hash ^= team_type.GetHashCode();
      if (start_time != 0L) hash ^= start_time.GetHashCode();
      if (end_time != 0L) hash ^= end_time.GetHashCode();
      if (battlesvr_id != 0) hash ^= battlesvr_id.GetHashCode();
      if (out_time != 0L) hash ^= out_time.GetHashCode();
      hash ^= playerList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (battle_id != 0L) {
        // Tag 8 is field 1 with varint wire type; battle_id and the other long fields are written
        // as plain varints, so negative values take 10 bytes.
        output.WriteRawTag(8);
        output.WriteInt64(battle_id);
      }
      if (token.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(token);
      }
      if (owner != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(owner);
      }
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        output.WriteRawTag(32);
        output.WriteEnum((int) gameSubMode);
      }
      if (map_id.Length != 0) {
        // Tag 42 is field 5 (40) plus wire type 2, so map_id is length-prefixed.
        output.WriteRawTag(42);
        output.WriteString(map_id);
      }
      if (max_player != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(max_player);
      }
      if (map_cycle != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(map_cycle);
      }
      if (speed != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(speed);
      }
      if (skills.Length != 0) {
        // Tag 74 marks skills as field 9, a string here rather than a list as in NtfBattleLoad,
        // since tags are scoped to each message.
        output.WriteRawTag(74);
        output.WriteString(skills);
      }
      if (shuffle_skill != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(shuffle_skill);
      }
      if (arena_time != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(arena_time);
      }
      if (team_type != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(team_type);
      }
      if (start_time != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(start_time);
      }
      if (end_time != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(end_time);
      }
      if (battlesvr_id != 0) {
        // Tag 120 is field 15 with varint wire type, the highest field number that still fits a
        // one-byte tag.
        output.WriteRawTag(120);
        output.WriteInt32(battlesvr_id);
      }
      if (out_time != 0L) {
        // Field 16 with varint type gives the tag value 128, whose varint encoding is the two
        // bytes 0x80 0x01, so the tag is written as raw bytes 128 and 1.
        output.WriteRawTag(128, 1);
        output.WriteInt64(out_time);
      }
      // Players are written last, with the two-byte tag 138 before each element.
      playerList_.WriteTo(output, _repeated_playerList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Same structure as WriteTo; every branch adds the tag length and then the encoded value's
      // size.
      int size = 0;
      if (battle_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(battle_id);
      }
      if (token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(token);
      }
      if (owner != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(owner);
      }
      if (gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) gameSubMode);
      }
      if (map_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(map_id);
      }
      if (max_player != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(max_player);
      }
      if (map_cycle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(map_cycle);
      }
      if (speed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(speed);
      }
      if (skills.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(skills);
      }
      if (shuffle_skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(shuffle_skill);
      }
      if (arena_time != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(arena_time);
      }
      if (team_type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(team_type);
      }
      if (start_time != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(start_time);
      }
      if (end_time != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(end_time);
      }
      if (battlesvr_id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battlesvr_id);
      }
      if (out_time != 0L) {
        // Two bytes of tag, because field 16 is the first field number that needs a two-byte tag;
        // an out_time of 1 therefore counts 2 + 1 = 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(out_time);
      }
      // Each player counts two tag bytes plus its length prefix and body.
      size += playerList_.CalculateSize(_repeated_playerList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqCreateBattle other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // A zero or empty source field keeps the current value, so MergeFrom cannot clear a field;
      // to reset one, assign it directly.
      if (other.battle_id != 0L) {
        battle_id = other.battle_id;
      }
      if (other.token.Length != 0) {
        token = other.token;
      }
      if (other.owner != 0L) {
        owner = other.owner;
      }
      if (other.gameSubMode != global::Protocols.GameSubMode.IndividualMode) {
        gameSubMode = other.gameSubMode;
      }
      if (other.map_id.Length != 0) {
        map_id = other.map_id;
      }
      if (other.max_player != 0) {
        max_player = other.max_player;
      }
      if (other.map_cycle != 0) {
        map_cycle = other.map_cycle;
      }
      if (other.speed != 0) {
        speed = other.speed;
      }
      if (other.skills.Length != 0) {
        skills = other.skills;
      }
      if (other.shuffle_skill != 0) {
        shuffle_skill = other.shuffle_skill;
      }
      if (other.arena_time != 0) {
        arena_time = other.arena_time;
      }
      if (other.team_type != 0) {
        team_type = other.team_type;
      }
      if (other.start_time != 0L) {
        start_time = other.start_time;
      }
      if (other.end_time != 0L) {
        end_time = other.end_time;
      }
      if (other.battlesvr_id != 0) {
        battlesvr_id = other.battlesvr_id;
      }
      if (other.out_time != 0L) {
        out_time = other.out_time;
      }
      // Appends the other list's players; existing entries are kept.
      playerList_.Add(other.playerList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag reports end of input with 0.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, such as fields this class does not define, are skipped by wire type
            // and not kept.
            input.SkipLastField();
            break;
          case 8: {
            battle_id = input.ReadInt64();
            break;
          }
          case 18: {
            token = input.ReadString();
            break;
          }
          case 24: {
            owner = input.ReadInt64();
            break;
          }
          case 32: {
            // Assigns the backing field through a bare cast, so out-of-range enum numbers survive
            // parsing unchanged.
            gameSubMode_ = (global::Protocols.GameSubMode) input.ReadEnum();
            break;
          }
          case 42: {
            map_id = input.ReadString();
            break;
          }
          case 48: {
            max_player = input.ReadInt32();
            break;
          }
          case 56: {
            map_cycle = input.ReadInt32();
            break;
          }
          case 64: {
            speed = input.ReadInt32();
            break;
          }
          case 74: {
            skills = input.ReadString();
            break;
          }
          case 80: {
            shuffle_skill = input.ReadInt32();
            break;
          }
          case 88: {
            arena_time = input.ReadInt32();
            break;
          }
          case 96: {
            team_type = input.ReadInt32();
            break;
          }
          case 104: {
            start_time = input.ReadInt64();
            break;
          }
          case 112: {
            end_time = input.ReadInt64();
            break;
          }
          case 120: {
            battlesvr_id = input.ReadInt32();
            break;
          }
          case 128: {
            // ReadTag returns the whole varint tag as one number, so the two wire bytes 0x80 0x01
            // come back as 128 here.
            out_time = input.ReadInt64();
            break;
          }
          case 138: {
            // Each tag 138 adds one parsed PlayerBattleInfo to the end of the list.
            playerList_.AddEntriesFrom(input, _repeated_playerList_codec);
            break;
          }
        }
      }
    }

  }

  #endregion
}
