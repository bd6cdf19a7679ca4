/*
 * Holds two battle messages that use the protobuf wire format: BattleResult carries a player's
 * per-match figures, and BattleAward carries the match's rewards, stars and prize and medal lists.
 * Each message has a shared static parser, and its Descriptor is taken by position from
 * ProtoShareBattleReflection. WriteTo and CalculateSize walk the fields in field-number order and
 * skip any scalar that is zero. MergeFrom reads tags until the stream is exhausted and routes each
 * one to its field. Equality, hashing and cloning all use the same field set, so a new field must
 * be added to every one of these members together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>
  ///对局分析
  /// </summary>
  public sealed class BattleResult : pb::IMessage<BattleResult> {
    /// <summary>
    /// One parser instance is shared by all callers; its factory yields an empty BattleResult,
    /// which the parser then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BattleResult> _parser = new pb::MessageParser<BattleResult>(() => new BattleResult());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BattleResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The index is this message's position in the file descriptor's message list, so it has to
      // move if message declarations are reordered in the schema.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[56]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleResult(BattleResult other) : this() {
      id_ = other.id_;
      total_time_ = other.total_time_;
      distance_ = other.distance_;
      rank_ = other.rank_;
      camp_ = other.camp_;
      point_ = other.point_;
      kill_ = other.kill_;
      death_ = other.death_;
      impact_ = other.impact_;
      escape_ = other.escape_;
      lead_time_ = other.lead_time_;
      kill_rate_ = other.kill_rate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleResult Clone() {
      // Cloning goes through the copy constructor, so a new field must be copied there or Clone
      // will silently drop it.
      return new BattleResult(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int idFieldNumber = 1;
    /// <summary>
    /// The backing field starts at zero, and zero doubles as "not set": nothing tracks field
    /// presence, so an explicit zero and an absent field look the same.
    /// </summary>
    private long id_;
    /// <summary>
    /// 对局角色
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long id {
      get { return id_; }
      // Setters store any value unchecked; negative numbers are accepted and still serialize, just
      // in a longer form.
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "total_time" field.</summary>
    public const int total_timeFieldNumber = 2;
    private int total_time_;
    /// <summary>
    /// 总时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int total_time {
      get { return total_time_; }
      set {
        total_time_ = value;
      }
    }

    /// <summary>Field number for the "distance" field.</summary>
    public const int distanceFieldNumber = 3;
    private int distance_;
    /// <summary>
    /// 移动距离
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int distance {
      get { return distance_; }
      set {
        distance_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int rankFieldNumber = 4;
    private int rank_;
    /// <summary>
    /// 赛后排名
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "camp" field.</summary>
    public const int campFieldNumber = 5;
    /// <summary>
    /// camp is a 64-bit field like id, so it is written with WriteInt64 and sized with
    /// ComputeInt64Size rather than the Int32 variants the other scalars use.
    /// </summary>
    private long camp_;
    /// <summary>
    /// 阵营
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long camp {
      get { return camp_; }
      set {
        camp_ = value;
      }
    }

    /// <summary>Field number for the "point" field.</summary>
    public const int pointFieldNumber = 6;
    private int point_;
    /// <summary>
    /// 经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int point {
      get { return point_; }
      set {
        point_ = value;
      }
    }

    /// <summary>Field number for the "kill" field.</summary>
    public const int killFieldNumber = 7;
    private int kill_;
    /// <summary>
    /// 击杀
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int kill {
      get { return kill_; }
      set {
        kill_ = value;
      }
    }

    /// <summary>Field number for the "death" field.</summary>
    public const int deathFieldNumber = 8;
    private int death_;
    /// <summary>
    /// 死亡
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int death {
      get { return death_; }
      set {
        death_ = value;
      }
    }

    /// <summary>Field number for the "impact" field.</summary>
    public const int impactFieldNumber = 9;
    private int impact_;
    /// <summary>
    /// 影响回合
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int impact {
      get { return impact_; }
      set {
        impact_ = value;
      }
    }

    /// <summary>Field number for the "escape" field.</summary>
    public const int escapeFieldNumber = 10;
    private int escape_;
    /// <summary>
    /// 逃跑
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int escape {
      get { return escape_; }
      set {
        escape_ = value;
      }
    }

    /// <summary>Field number for the "lead_time" field.</summary>
    public const int lead_timeFieldNumber = 11;
    private int lead_time_;
    /// <summary>
    /// 领先时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int lead_time {
      get { return lead_time_; }
      set {
        lead_time_ = value;
      }
    }

    /// <summary>Field number for the "kill_rate" field.</summary>
    public const int kill_rateFieldNumber = 12;
    private int kill_rate_;
    /// <summary>
    /// 击杀率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int kill_rate {
      get { return kill_rate_; }
      set {
        kill_rate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A cast that fails yields null, so comparing against a different type falls through to the
      // typed overload and returns false.
      return Equals(other as BattleResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BattleResult other) {
      // A null argument never equals an instance, which keeps the field comparisons below from
      // dereferencing null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one and the first mismatch returns false; two messages whose
      // only difference is zero versus never set compare equal, since both hold 0.
      if (id != other.id) return false;
      if (total_time != other.total_time) return false;
      if (distance != other.distance) return false;
      if (rank != other.rank) return false;
      if (camp != other.camp) return false;
      if (point != other.point) return false;
      if (kill != other.kill) return false;
      if (death != other.death) return false;
      if (impact != other.impact) return false;
      if (escape != other.escape) return false;
      if (lead_time != other.lead_time) return false;
      if (kill_rate != other.kill_rate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each non-zero field, so an all-zero message hashes to 1;
      // because XOR cancels, kill = 3 and death = 3 together also leave 1, which still agrees with
      // Equals.
      int hash = 1;
      if (id != 0L) hash ^= id.GetHashCode();
      if (total_time != 0) hash ^= total_time.GetHashCode();
      if (distance != 0) hash ^= distance.GetHashCode();
      if (rank != 0) hash ^= rank.GetHashCode();
      if (camp != 0L) hash ^= camp.GetHashCode();
      if (point != 0) hash ^= point.GetHashCode();
      if (kill != 0) hash ^= kill.GetHashCode();
      if (death != 0) hash ^= death.GetHashCode();
      if (impact != 0) hash ^= impact.GetHashCode();
      if (escape != 0) hash ^= escape.GetHashCode();
      if (lead_time != 0) hash ^= lead_time.GetHashCode();
      if (kill_rate != 0) hash ^= kill_rate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // JsonFormatter produces JSON text for logs and debugging; by default it leaves out fields
      // at their default value, so an all-zero result prints as {}.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero values are not written at all, which is how default fields stay off the wire; the
      // reader then simply leaves them at zero.
      if (id != 0L) {
        // A tag is (field number << 3) | wire type, so 8 is field 1 with varint type 0; each later
        // tag rises by 8, up to 96 for field 12.
        output.WriteRawTag(8);
        // id goes out as a varint, so 300 takes two bytes after the tag byte and a negative id
        // takes ten.
        output.WriteInt64(id);
      }
      if (total_time != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(total_time);
      }
      if (distance != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(distance);
      }
      if (rank != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(rank);
      }
      if (camp != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(camp);
      }
      if (point != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(point);
      }
      if (kill != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(kill);
      }
      if (death != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(death);
      }
      if (impact != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(impact);
      }
      if (escape != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(escape);
      }
      if (lead_time != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(lead_time);
      }
      if (kill_rate != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(kill_rate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The size is built from the same conditions as WriteTo, so both methods have to skip the
      // same fields or the length prefixes written by callers will be wrong.
      int size = 0;
      if (id != 0L) {
        // The 1 is the single tag byte, which is enough while field numbers stay at 15 or below;
        // for example id = 300 adds 1 + 2 = 3 bytes and kill = 5 adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (total_time != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(total_time);
      }
      if (distance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      if (rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(rank);
      }
      if (camp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(camp);
      }
      if (point != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(point);
      }
      if (kill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(kill);
      }
      if (death != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(death);
      }
      if (impact != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(impact);
      }
      if (escape != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(escape);
      }
      if (lead_time != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(lead_time);
      }
      if (kill_rate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(kill_rate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BattleResult other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-zero fields of other overwrite this one, so merging can never reset a field to
      // zero; with rank 2 here, a source rank of 0 leaves 2 while a source rank of 5 sets 5.
      if (other.id != 0L) {
        id = other.id;
      }
      if (other.total_time != 0) {
        total_time = other.total_time;
      }
      if (other.distance != 0) {
        distance = other.distance;
      }
      if (other.rank != 0) {
        rank = other.rank;
      }
      if (other.camp != 0L) {
        camp = other.camp;
      }
      if (other.point != 0) {
        point = other.point;
      }
      if (other.kill != 0) {
        kill = other.kill;
      }
      if (other.death != 0) {
        death = other.death;
      }
      if (other.impact != 0) {
        impact = other.impact;
      }
      if (other.escape != 0) {
        escape = other.escape;
      }
      if (other.lead_time != 0) {
        lead_time = other.lead_time;
      }
      if (other.kill_rate != 0) {
        kill_rate = other.kill_rate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop; a field that appears more than once keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags, including known field numbers that arrive with an unexpected wire type,
          // have their payload skipped and are dropped, so they are not written out again.
          default:
            input.SkipLastField();
            break;
          // Each case value is the same tag constant WriteTo uses for that field, so the two
          // methods must change together.
          case 8: {
            id = input.ReadInt64();
            break;
          }
          case 16: {
            total_time = input.ReadInt32();
            break;
          }
          case 24: {
            distance = input.ReadInt32();
            break;
          }
          case 32: {
            rank = input.ReadInt32();
            break;
          }
          case 40: {
            camp = input.ReadInt64();
            break;
          }
          case 48: {
            point = input.ReadInt32();
            break;
          }
          case 56: {
            kill = input.ReadInt32();
            break;
          }
          case 64: {
            death = input.ReadInt32();
            break;
          }
          case 72: {
            impact = input.ReadInt32();
            break;
          }
          case 80: {
            escape = input.ReadInt32();
            break;
          }
          case 88: {
            lead_time = input.ReadInt32();
            break;
          }
          case 96: {
            kill_rate = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///奖励分析
  /// </summary>
  public sealed class BattleAward : pb::IMessage<BattleAward> {
    /// <summary>
    /// As with BattleResult, the parser builds an empty BattleAward and then merges the incoming
    /// bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<BattleAward> _parser = new pb::MessageParser<BattleAward>(() => new BattleAward());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BattleAward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This entry must sit right after BattleResult's in the descriptor's message list, since
      // both are looked up by position.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[57]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleAward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleAward(BattleAward other) : this() {
      id_ = other.id_;
      win_team_ = other.win_team_;
      gold_ = other.gold_;
      exp_ = other.exp_;
      score_ = other.score_;
      basic_stars_ = other.basic_stars_;
      extra_stars1_ = other.extra_stars1_;
      extra_stars2_ = other.extra_stars2_;
      // The field initializer has already created an empty list; the constructor may replace it
      // with the clone because readonly fields can be assigned inside a constructor.
      prizes_ = other.prizes_.Clone();
      medals_ = other.medals_.Clone();
      loadLength_ = other.loadLength_;
      rank_ = other.rank_;
      fightsOfTaday_ = other.fightsOfTaday_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleAward Clone() {
      return new BattleAward(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int idFieldNumber = 1;
    private long id_;
    /// <summary>
    /// 角色ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "win_team" field.</summary>
    public const int win_teamFieldNumber = 2;
    private int win_team_;
    /// <summary>
    /// 胜利方
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int win_team {
      get { return win_team_; }
      set {
        win_team_ = value;
      }
    }

    /// <summary>Field number for the "gold" field.</summary>
    public const int goldFieldNumber = 3;
    private int gold_;
    /// <summary>
    /// 金币
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int gold {
      get { return gold_; }
      set {
        gold_ = value;
      }
    }

    /// <summary>Field number for the "exp" field.</summary>
    public const int expFieldNumber = 4;
    private int exp_;
    /// <summary>
    /// 经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    /// <summary>Field number for the "score" field.</summary>
    public const int scoreFieldNumber = 5;
    private int score_;
    /// <summary>
    /// 评分
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    /// <summary>Field number for the "basic_stars" field.</summary>
    public const int basic_starsFieldNumber = 6;
    private int basic_stars_;
    /// <summary>
    /// 基础星级分数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int basic_stars {
      get { return basic_stars_; }
      set {
        basic_stars_ = value;
      }
    }

    /// <summary>Field number for the "extra_stars1" field.</summary>
    public const int extra_stars1FieldNumber = 7;
    private int extra_stars1_;
    /// <summary>
    /// 附加星级1分数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int extra_stars1 {
      get { return extra_stars1_; }
      set {
        extra_stars1_ = value;
      }
    }

    /// <summary>Field number for the "extra_stars2" field.</summary>
    public const int extra_stars2FieldNumber = 8;
    private int extra_stars2_;
    /// <summary>
    /// 附加星级2分数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int extra_stars2 {
      get { return extra_stars2_; }
      set {
        extra_stars2_ = value;
      }
    }

    /// <summary>Field number for the "prizes" field.</summary>
    public const int prizesFieldNumber = 9;
    /// <summary>
    /// Tag 74 is (9 &lt;&lt; 3) | 2, field 9 with the length-delimited wire type; the codec writes
    /// that tag before every string in the list.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_prizes_codec
        = pb::FieldCodec.ForString(74);
    /// <summary>
    /// The list is readonly and exposed without a setter, so callers add, remove or clear entries
    /// in place instead of replacing the collection.
    /// </summary>
    private readonly pbc::RepeatedField<string> prizes_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// 战利品
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> prizes {
      get { return prizes_; }
    }

    /// <summary>Field number for the "medals" field.</summary>
    public const int medalsFieldNumber = 10;
    /// <summary>
    /// Tag 82 is (10 &lt;&lt; 3) | 2, field 10 as length-delimited strings, mirroring the prizes
    /// codec.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_medals_codec
        = pb::FieldCodec.ForString(82);
    private readonly pbc::RepeatedField<string> medals_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// 角色奖牌
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> medals {
      get { return medals_; }
    }

    /// <summary>Field number for the "loadLength" field.</summary>
    public const int loadLengthFieldNumber = 11;
    /// <summary>
    /// loadLength carries no description of its own; it is handled like the other int32 scalars,
    /// omitted when zero and tagged 88 on the wire.
    /// </summary>
    private int loadLength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int loadLength {
      get { return loadLength_; }
      set {
        loadLength_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int rankFieldNumber = 12;
    private int rank_;
    /// <summary>
    /// 赛后排名
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "fightsOfTaday" field.</summary>
    public const int fightsOfTadayFieldNumber = 13;
    /// <summary>
    /// fightsOfTaday is field 13, the highest here; its tag 104 still fits in one byte, so the size
    /// calculation's single tag byte holds.
    /// </summary>
    private int fightsOfTaday_;
    /// <summary>
    /// 今日是第几局战斗
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int fightsOfTaday {
      get { return fightsOfTaday_; }
      set {
        fightsOfTaday_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BattleAward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BattleAward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (id != other.id) return false;
      if (win_team != other.win_team) return false;
      if (gold != other.gold) return false;
      if (exp != other.exp) return false;
      if (score != other.score) return false;
      if (basic_stars != other.basic_stars) return false;
      if (extra_stars1 != other.extra_stars1) return false;
      if (extra_stars2 != other.extra_stars2) return false;
      // List equality compares element by element in order, so the same strings in a different
      // order make the messages unequal.
      if(!prizes_.Equals(other.prizes_)) return false;
      if(!medals_.Equals(other.medals_)) return false;
      if (loadLength != other.loadLength) return false;
      if (rank != other.rank) return false;
      if (fightsOfTaday != other.fightsOfTaday) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0L) hash ^= id.GetHashCode();
      if (win_team != 0) hash ^= win_team.GetHashCode();
      if (gold != 0) hash ^= gold.GetHashCode();
      if (exp != 0) hash ^= exp.GetHashCode();
      if (score != 0) hash ^= score.GetHashCode();
      if (basic_stars != 0) hash ^= basic_stars.GetHashCode();
      if (extra_stars1 != 0) hash ^= extra_stars1.GetHashCode();
      if (extra_stars2 != 0) hash ^= extra_stars2.GetHashCode();
      // The lists are hashed whether or not they are empty, unlike the scalars, which are only
      // mixed in when non-zero; an empty list's hash still agrees with Equals because two empty
      // lists are equal.
      hash ^= prizes_.GetHashCode();
      hash ^= medals_.GetHashCode();
      if (loadLength != 0) hash ^= loadLength.GetHashCode();
      if (rank != 0) hash ^= rank.GetHashCode();
      if (fightsOfTaday != 0) hash ^= fightsOfTaday.GetHashCode();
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
      if (win_team != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(win_team);
      }
      if (gold != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(gold);
      }
      if (exp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(exp);
      }
      if (score != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(score);
      }
      if (basic_stars != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(basic_stars);
      }
      if (extra_stars1 != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(extra_stars1);
      }
      if (extra_stars2 != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(extra_stars2);
      }
      // Each string is written as its own tag-74 record with a length prefix; an empty list writes
      // nothing, so absence and emptiness look the same to a reader.
      prizes_.WriteTo(output, _repeated_prizes_codec);
      medals_.WriteTo(output, _repeated_medals_codec);
      // Writing stays in field-number order, so loadLength and the later scalars follow the two
      // lists; readers accept any order, but keeping it makes output stable.
      if (loadLength != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(loadLength);
      }
      if (rank != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(rank);
      }
      if (fightsOfTaday != 0) {
        // 104 is (13 << 3) | 0, the varint tag for fightsOfTaday.
        output.WriteRawTag(104);
        output.WriteInt32(fightsOfTaday);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (win_team != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(win_team);
      }
      if (gold != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(gold);
      }
      if (exp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(exp);
      }
      if (score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(score);
      }
      if (basic_stars != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(basic_stars);
      }
      if (extra_stars1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(extra_stars1);
      }
      if (extra_stars2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(extra_stars2);
      }
      // Each list contributes one tag byte plus a length prefix plus the UTF-8 bytes for every
      // element; for example the single prize "ab" adds 1 + 1 + 2 = 4.
      size += prizes_.CalculateSize(_repeated_prizes_codec);
      size += medals_.CalculateSize(_repeated_medals_codec);
      if (loadLength != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(loadLength);
      }
      if (rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(rank);
      }
      if (fightsOfTaday != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(fightsOfTaday);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BattleAward other) {
      if (other == null) {
        return;
      }
      if (other.id != 0L) {
        id = other.id;
      }
      if (other.win_team != 0) {
        win_team = other.win_team;
      }
      if (other.gold != 0) {
        gold = other.gold;
      }
      if (other.exp != 0) {
        exp = other.exp;
      }
      if (other.score != 0) {
        score = other.score;
      }
      if (other.basic_stars != 0) {
        basic_stars = other.basic_stars;
      }
      if (other.extra_stars1 != 0) {
        extra_stars1 = other.extra_stars1;
      }
      if (other.extra_stars2 != 0) {
        extra_stars2 = other.extra_stars2;
      }
      // Lists are appended rather than replaced, so merging the same award twice leaves every
      // prize and medal in the lists twice.
      prizes_.Add(other.prizes_);
      medals_.Add(other.medals_);
      if (other.loadLength != 0) {
        loadLength = other.loadLength;
      }
      if (other.rank != 0) {
        rank = other.rank;
      }
      if (other.fightsOfTaday != 0) {
        fightsOfTaday = other.fightsOfTaday;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Parsing appends to the existing lists, so calling MergeFrom on an instance that already
      // holds entries accumulates rather than resets them.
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
            win_team = input.ReadInt32();
            break;
          }
          case 24: {
            gold = input.ReadInt32();
            break;
          }
          case 32: {
            exp = input.ReadInt32();
            break;
          }
          case 40: {
            score = input.ReadInt32();
            break;
          }
          case 48: {
            basic_stars = input.ReadInt32();
            break;
          }
          case 56: {
            extra_stars1 = input.ReadInt32();
            break;
          }
          case 64: {
            extra_stars2 = input.ReadInt32();
            break;
          }
          case 74: {
            // AddEntriesFrom reads the one string that this tag introduces and appends it; the
            // list grows by one entry each time tag 74 appears in the input.
            prizes_.AddEntriesFrom(input, _repeated_prizes_codec);
            break;
          }
          case 82: {
            medals_.AddEntriesFrom(input, _repeated_medals_codec);
            break;
          }
          case 88: {
            loadLength = input.ReadInt32();
            break;
          }
          case 96: {
            rank = input.ReadInt32();
            break;
          }
          // The last scalar case; any tag above 104 or with a different wire type lands in the
          // default branch and is skipped.
          case 104: {
            fightsOfTaday = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
