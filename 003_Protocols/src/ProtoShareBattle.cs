/*
 * Defines four protobuf messages: Position, AircraftParam, AircraftInfo and TalentInfo, built from
 * int32 and string fields. Each one can write itself to a CodedOutputStream, report its encoded
 * size, parse from a CodedInputStream and merge in another instance of its type. Protobuf's
 * serializers size the output with CalculateSize and then emit it with WriteTo, which writes a tag
 * and value only for fields that are nonzero or nonempty. Parsing goes through the static Parser:
 * it builds an empty instance and fills it with MergeFrom(CodedInputStream). Each class finds its
 * Descriptor by position in ProtoShareBattleReflection's MessageTypes list, and instances are
 * plain mutable values compared field by field.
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
  /// Holds three int32 coordinates as fields 1 to 3. An all-zero Position encodes to zero bytes, so
  /// on the wire it looks the same as an empty message.
  /// </summary>
  public sealed class Position : pb::IMessage<Position> {
    /// <summary>
    /// A single parser serves every parse of this type, and its factory lambda makes a fresh
    /// Position each time, so parsed messages never share storage.
    /// </summary>
    private static readonly pb::MessageParser<Position> _parser = new pb::MessageParser<Position>(() => new Position());
    /// <summary>
    /// These field numbers must match the raw tags used in WriteTo and MergeFrom. A tag is (field
    /// number &lt;&lt; 3) | wire type, so with varint wire type 0, field 1 gives 8, field 2 gives
    /// 16 and field 3 gives 24.
    /// </summary>
    public const int xFieldNumber = 1;
    private int x_;
    public const int yFieldNumber = 2;
    private int y_;
    public const int zFieldNumber = 3;
    private int z_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Position> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the file descriptor. The four classes
      // here use indices 0 to 3 in order, and these must stay in step with the descriptor's
      // message order, or reflection and JSON formatting will describe the wrong type.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Position() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Position(Position other) : this() {
      // All three fields are value types, so the new instance shares nothing with the source.
      x_ = other.x_;
      y_ = other.y_;
      z_ = other.z_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Position Clone() {
      // Because every field is an int, Clone produces a fully independent copy.
      return new Position(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int x {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast gives null for any object that is not a Position, and the typed overload
      // turns null into false.
      return Equals(other as Position);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Position other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true at once, before any field is compared.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares values only, so a field set to 0 equals one never set, in line with the wire
      // format leaving zeros out.
      if (x != other.x) return false;
      if (y != other.y) return false;
      if (z != other.z) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each nonzero field; Int32.GetHashCode returns the value itself.
      // For x=3, y=5, z=0: 1^3=2, then 2^5=7. Equal nonzero values cancel, so x=4, y=4 also gives
      // 1, the same as an all-zero Position, and Equals has the final say.
      int hash = 1;
      if (x != 0) hash ^= x.GetHashCode();
      if (y != 0) hash ^= y.GetHashCode();
      if (z != 0) hash ^= z.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero values are left out entirely; a reader restores them as 0 from the field default.
      if (x != 0) {
        // Raw tag 8 means field 1 with varint wire type, and it is written before the value, as
        // with every field below.
        output.WriteRawTag(8);
        // WriteInt32 sign-extends a negative value to 64 bits, so -1 takes ten bytes after the
        // tag.
        output.WriteInt32(x);
      }
      if (y != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(y);
      }
      if (z != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(z);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly what WriteTo emits, field by field, since output buffers are sized from
      // this number. Add or remove a field in both methods together.
      int size = 0;
      if (x != 0) {
        // Adds one tag byte, which is enough because field numbers up to 15 fit one varint byte,
        // plus the varint length of the value. x=300 needs 2 value bytes, so this adds 3; any
        // negative x adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(x);
      }
      if (y != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(y);
      }
      if (z != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(z);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Position other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only nonzero source values overwrite, so a merge can set a field but never reset it to 0.
      // To clear a field, assign 0 to the property directly.
      if (other.x != 0) {
        x = other.x;
      }
      if (other.y != 0) {
        y = other.y;
      }
      if (other.z != 0) {
        z = other.z;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, and
      // that ends the loop. If a field appears more than once in the stream, it is read each time
      // and the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any unmatched tag is skipped instead of failing, including a known field number
            // arriving with a different wire type, so extra fields in the input are dropped.
            input.SkipLastField();
            break;
          case 8: {
            x = input.ReadInt32();
            break;
          }
          case 16: {
            y = input.ReadInt32();
            break;
          }
          case 24: {
            z = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Eleven int32 fields numbered 1 to 5 and 7 to 12. Number 6 is not used, so a field 6 in the
  /// input falls to the default branch and is skipped.
  /// </summary>
  public sealed class AircraftParam : pb::IMessage<AircraftParam> {
    private static readonly pb::MessageParser<AircraftParam> _parser = new pb::MessageParser<AircraftParam>(() => new AircraftParam());
    public const int max_hpFieldNumber = 1;
    private int max_hp_;
    public const int max_speedFieldNumber = 2;
    private int max_speed_;
    public const int max_accelerationFieldNumber = 3;
    private int max_acceleration_;
    public const int maneuverabilityFieldNumber = 4;
    private int maneuverability_;
    public const int attack_speedFieldNumber = 5;
    private int attack_speed_;
    /// <summary>
    /// Field 7 gives raw tag 7&lt;&lt;3 = 56, which is why the tags in WriteTo and MergeFrom jump
    /// from 40 to 56.
    /// </summary>
    public const int boost_useFieldNumber = 7;
    private int boost_use_;
    public const int aim_rangeFieldNumber = 8;
    private int aim_range_;
    public const int aim_lockTimeFieldNumber = 9;
    private int aim_lockTime_;
    public const int boost_powerFieldNumber = 10;
    private int boost_power_;
    public const int stabilityFieldNumber = 11;
    private int stability_;
    public const int attackFieldNumber = 12;
    private int attack_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AircraftParam> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in the file descriptor.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftParam() {
    }

    /// <summary>
    /// Copies all eleven ints. When adding a field, update this list together with Equals,
    /// GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftParam(AircraftParam other) : this() {
      max_hp_ = other.max_hp_;
      max_speed_ = other.max_speed_;
      max_acceleration_ = other.max_acceleration_;
      maneuverability_ = other.maneuverability_;
      attack_speed_ = other.attack_speed_;
      boost_use_ = other.boost_use_;
      aim_range_ = other.aim_range_;
      aim_lockTime_ = other.aim_lockTime_;
      boost_power_ = other.boost_power_;
      stability_ = other.stability_;
      attack_ = other.attack_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftParam Clone() {
      return new AircraftParam(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int max_hp {
      get { return max_hp_; }
      set {
        max_hp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int max_speed {
      get { return max_speed_; }
      set {
        max_speed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int max_acceleration {
      get { return max_acceleration_; }
      set {
        max_acceleration_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int maneuverability {
      get { return maneuverability_; }
      set {
        maneuverability_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int attack_speed {
      get { return attack_speed_; }
      set {
        attack_speed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int boost_use {
      get { return boost_use_; }
      set {
        boost_use_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int aim_range {
      get { return aim_range_; }
      set {
        aim_range_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int aim_lockTime {
      get { return aim_lockTime_; }
      set {
        aim_lockTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int boost_power {
      get { return boost_power_; }
      set {
        boost_power_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int stability {
      get { return stability_; }
      set {
        stability_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int attack {
      get { return attack_; }
      set {
        attack_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AircraftParam);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AircraftParam other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Checks fields in declaration order and returns at the first difference.
      if (max_hp != other.max_hp) return false;
      if (max_speed != other.max_speed) return false;
      if (max_acceleration != other.max_acceleration) return false;
      if (maneuverability != other.maneuverability) return false;
      if (attack_speed != other.attack_speed) return false;
      if (boost_use != other.boost_use) return false;
      if (aim_range != other.aim_range) return false;
      if (aim_lockTime != other.aim_lockTime) return false;
      if (boost_power != other.boost_power) return false;
      if (stability != other.stability) return false;
      if (attack != other.attack) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Uses the same XOR fold as Position. With only max_hp=100 and attack=3 set: 1^100=101, then
      // 101^3=102.
      int hash = 1;
      if (max_hp != 0) hash ^= max_hp.GetHashCode();
      if (max_speed != 0) hash ^= max_speed.GetHashCode();
      if (max_acceleration != 0) hash ^= max_acceleration.GetHashCode();
      if (maneuverability != 0) hash ^= maneuverability.GetHashCode();
      if (attack_speed != 0) hash ^= attack_speed.GetHashCode();
      if (boost_use != 0) hash ^= boost_use.GetHashCode();
      if (aim_range != 0) hash ^= aim_range.GetHashCode();
      if (aim_lockTime != 0) hash ^= aim_lockTime.GetHashCode();
      if (boost_power != 0) hash ^= boost_power.GetHashCode();
      if (stability != 0) hash ^= stability.GetHashCode();
      if (attack != 0) hash ^= attack.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in ascending field-number order. Each tag is the field number times 8, from
      // 8 up to 96, and every one of them is below 128, so each tag is a single byte.
      if (max_hp != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(max_hp);
      }
      if (max_speed != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(max_speed);
      }
      if (max_acceleration != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(max_acceleration);
      }
      if (maneuverability != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(maneuverability);
      }
      if (attack_speed != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(attack_speed);
      }
      if (boost_use != 0) {
        // Tag 56 is field 7 as a varint.
        output.WriteRawTag(56);
        output.WriteInt32(boost_use);
      }
      if (aim_range != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(aim_range);
      }
      if (aim_lockTime != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(aim_lockTime);
      }
      if (boost_power != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(boost_power);
      }
      if (stability != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(stability);
      }
      if (attack != 0) {
        // Tag 96 is field 12 as a varint, the highest tag in this message.
        output.WriteRawTag(96);
        output.WriteInt32(attack);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each set field adds one tag byte plus its value bytes. For example, max_hp=100 (1 byte)
      // and max_speed=200 (2 bytes, since it is over 127) give 2+3=5.
      int size = 0;
      if (max_hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(max_hp);
      }
      if (max_speed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(max_speed);
      }
      if (max_acceleration != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(max_acceleration);
      }
      if (maneuverability != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maneuverability);
      }
      if (attack_speed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(attack_speed);
      }
      if (boost_use != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(boost_use);
      }
      if (aim_range != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(aim_range);
      }
      if (aim_lockTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(aim_lockTime);
      }
      if (boost_power != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(boost_power);
      }
      if (stability != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(stability);
      }
      if (attack != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(attack);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AircraftParam other) {
      if (other == null) {
        return;
      }
      // A zero in the source counts as unset here, so the current value is kept.
      if (other.max_hp != 0) {
        max_hp = other.max_hp;
      }
      if (other.max_speed != 0) {
        max_speed = other.max_speed;
      }
      if (other.max_acceleration != 0) {
        max_acceleration = other.max_acceleration;
      }
      if (other.maneuverability != 0) {
        maneuverability = other.maneuverability;
      }
      if (other.attack_speed != 0) {
        attack_speed = other.attack_speed;
      }
      if (other.boost_use != 0) {
        boost_use = other.boost_use;
      }
      if (other.aim_range != 0) {
        aim_range = other.aim_range;
      }
      if (other.aim_lockTime != 0) {
        aim_lockTime = other.aim_lockTime;
      }
      if (other.boost_power != 0) {
        boost_power = other.boost_power;
      }
      if (other.stability != 0) {
        stability = other.stability;
      }
      if (other.attack != 0) {
        attack = other.attack;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each case matches the full tag, both field number and wire type, so a value sent with an
      // unexpected wire type is skipped rather than misread.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            max_hp = input.ReadInt32();
            break;
          }
          case 16: {
            max_speed = input.ReadInt32();
            break;
          }
          case 24: {
            max_acceleration = input.ReadInt32();
            break;
          }
          case 32: {
            maneuverability = input.ReadInt32();
            break;
          }
          case 40: {
            attack_speed = input.ReadInt32();
            break;
          }
          // Case 56 is field 7, matching what WriteTo uses for boost_use.
          case 56: {
            boost_use = input.ReadInt32();
            break;
          }
          case 64: {
            aim_range = input.ReadInt32();
            break;
          }
          case 72: {
            aim_lockTime = input.ReadInt32();
            break;
          }
          case 80: {
            boost_power = input.ReadInt32();
            break;
          }
          case 88: {
            stability = input.ReadInt32();
            break;
          }
          case 96: {
            attack = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Five string fields (1 to 4 and 6) and one int32, level, at field 7; number 5 is unused. Tags
  /// belong to each message separately, so level's tag 56 does not clash with boost_use's tag 56 in
  /// AircraftParam.
  /// </summary>
  public sealed class AircraftInfo : pb::IMessage<AircraftInfo> {
    private static readonly pb::MessageParser<AircraftInfo> _parser = new pb::MessageParser<AircraftInfo>(() => new AircraftInfo());
    public const int aircraft_idFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, not null. The Length checks in GetHashCode, WriteTo,
    /// CalculateSize and MergeFrom depend on that.
    /// </summary>
    private string aircraft_id_ = "";
    public const int colorFieldNumber = 2;
    private string color_ = "";
    public const int wingmanFieldNumber = 3;
    private string wingman_ = "";
    public const int paintFieldNumber = 4;
    private string paint_ = "";
    public const int trailFieldNumber = 6;
    private string trail_ = "";
    public const int levelFieldNumber = 7;
    private int level_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AircraftInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 selects the third message type in the file descriptor.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftInfo(AircraftInfo other) : this() {
      // .NET strings are immutable, so copying the references still gives an independent copy.
      aircraft_id_ = other.aircraft_id_;
      color_ = other.color_;
      wingman_ = other.wingman_;
      paint_ = other.paint_;
      trail_ = other.trail_;
      level_ = other.level_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AircraftInfo Clone() {
      return new AircraftInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string aircraft_id {
      get { return aircraft_id_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule the
        // Length checks rely on. To clear a field, assign "" instead.
        aircraft_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string color {
      get { return color_; }
      set {
        color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string wingman {
      get { return wingman_; }
      set {
        wingman_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string paint {
      get { return paint_; }
      set {
        paint_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string trail {
      get { return trail_; }
      set {
        trail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AircraftInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AircraftInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares contents ordinally, not references.
      if (aircraft_id != other.aircraft_id) return false;
      if (color != other.color) return false;
      if (wingman != other.wingman) return false;
      if (paint != other.paint) return false;
      if (trail != other.trail) return false;
      if (level != other.level) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped just as zeros are, so "" and an unset field hash the same.
      if (aircraft_id.Length != 0) hash ^= aircraft_id.GetHashCode();
      if (color.Length != 0) hash ^= color.GetHashCode();
      if (wingman.Length != 0) hash ^= wingman.GetHashCode();
      if (paint.Length != 0) hash ^= paint.GetHashCode();
      if (trail.Length != 0) hash ^= trail.GetHashCode();
      if (level != 0) hash ^= level.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (aircraft_id.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): 1<<3|2. WriteString writes the
        // UTF-8 byte count as a varint, then the bytes.
        output.WriteRawTag(10);
        output.WriteString(aircraft_id);
      }
      if (color.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(color);
      }
      if (wingman.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(wingman);
      }
      if (paint.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(paint);
      }
      if (trail.Length != 0) {
        // Tag 50 is field 6 with wire type 2: 6<<3|2.
        output.WriteRawTag(50);
        output.WriteString(trail);
      }
      if (level != 0) {
        // Tag 56 is field 7 as a varint.
        output.WriteRawTag(56);
        output.WriteInt32(level);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (aircraft_id.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For "red" that is
        // 1+3=4, plus 1 tag byte makes 5. Non-ASCII characters take several bytes each, so the
        // size follows UTF-8 bytes, not string Length.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(aircraft_id);
      }
      if (color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(color);
      }
      if (wingman.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(wingman);
      }
      if (paint.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(paint);
      }
      if (trail.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(trail);
      }
      if (level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AircraftInfo other) {
      if (other == null) {
        return;
      }
      // Empty source strings do not overwrite, so a merge can never blank a string field.
      if (other.aircraft_id.Length != 0) {
        aircraft_id = other.aircraft_id;
      }
      if (other.color.Length != 0) {
        color = other.color;
      }
      if (other.wingman.Length != 0) {
        wingman = other.wingman;
      }
      if (other.paint.Length != 0) {
        paint = other.paint;
      }
      if (other.trail.Length != 0) {
        trail = other.trail;
      }
      if (other.level != 0) {
        level = other.level;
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
          // Tag 10 is field 1 length-delimited; ReadString reads the length prefix and decodes
          // that many UTF-8 bytes.
          case 10: {
            aircraft_id = input.ReadString();
            break;
          }
          case 18: {
            color = input.ReadString();
            break;
          }
          case 26: {
            wingman = input.ReadString();
            break;
          }
          case 34: {
            paint = input.ReadString();
            break;
          }
          // Tag 50 is field 6; field 5 has no case and is skipped if it arrives.
          case 50: {
            trail = input.ReadString();
            break;
          }
          // Tag 56 reads level as a varint.
          case 56: {
            level = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Pairs a string talent_id at field 1 with an int32 level at field 2, following the same rules
  /// for zero and empty values as the classes above.
  /// </summary>
  public sealed class TalentInfo : pb::IMessage<TalentInfo> {
    private static readonly pb::MessageParser<TalentInfo> _parser = new pb::MessageParser<TalentInfo>(() => new TalentInfo());
    public const int talent_idFieldNumber = 1;
    private string talent_id_ = "";
    public const int levelFieldNumber = 2;
    private int level_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TalentInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 selects the fourth and last message type in the file descriptor.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TalentInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TalentInfo(TalentInfo other) : this() {
      // Both fields are immutable or value types, so the copy is independent.
      talent_id_ = other.talent_id_;
      level_ = other.level_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TalentInfo Clone() {
      return new TalentInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string talent_id {
      get { return talent_id_; }
      set {
        // Rejects null with ArgumentNullException, keeping talent_id non-null for the Length
        // checks.
        talent_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TalentInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TalentInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (talent_id != other.talent_id) return false;
      if (level != other.level) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Same XOR fold: level=5 with an empty talent_id gives 1^5=4.
      if (talent_id.Length != 0) hash ^= talent_id.GetHashCode();
      if (level != 0) hash ^= level.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (talent_id.Length != 0) {
        // Tag 10 is talent_id as length-delimited field 1, and tag 16 below is level as varint
        // field 2.
        output.WriteRawTag(10);
        output.WriteString(talent_id);
      }
      if (level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(level);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For talent_id "abc" and level 5, the size is (1+1+3)+(1+1)=7 bytes, which is exactly what
      // WriteTo emits.
      if (talent_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(talent_id);
      }
      if (level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TalentInfo other) {
      if (other == null) {
        return;
      }
      // A merge only overwrites with a nonempty id or a nonzero level.
      if (other.talent_id.Length != 0) {
        talent_id = other.talent_id;
      }
      if (other.level != 0) {
        level = other.level;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until the tag is 0; tags other than 10 and 16 are skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            talent_id = input.ReadString();
            break;
          }
          case 16: {
            level = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
