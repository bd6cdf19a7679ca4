#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

#region Messages

/// 死亡通知
public sealed partial class NtfDeath : pb::IMessage<NtfDeath> {
  /// <summary>
  /// One parser is shared per type, but its factory lambda builds a new NtfDeath for every parse,
  /// so parsed messages never share state through it.
  /// </summary>
  private static readonly pb::MessageParser<NtfDeath> _parser = new pb::MessageParser<NtfDeath>(() => new NtfDeath());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfDeath> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position, 47, in the reflection file's message list, and the
    // next four classes use 48 to 51. Each index must keep matching the message order there, or
    // reflection and JSON formatting will describe the wrong type.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[47]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// This partial hook has no body here. If no other part of the class implements it, C# removes
  /// the call from the constructor entirely.
  /// </summary>
  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfDeath() {
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfDeath(NtfDeath other) : this() {
    idfrom_ = other.idfrom_;
    // Scalars are copied by value, but position is cloned so that the copy and the source never
    // share one mutable Position. A null position stays null.
    position = other.position_ != null ? other.position.Clone() : null;
    time_ = other.time_;
    medKitID_ = other.medKitID_;
    // The backing field is copied as it stands, including any enum number outside DeathType's
    // declared members that a parse may have stored.
    DeathType_ = other.DeathType_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfDeath Clone() {
    return new NtfDeath(this);
  }

  /// <summary>Field number for the "idfrom" field.</summary>
  public const int idfromFieldNumber = 1;
  private long idfrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long idfrom {
    get { return idfrom_; }
    set {
      idfrom_ = value;
    }
  }

  /// <summary>Field number for the "position" field.</summary>
  public const int positionFieldNumber = 2;
  private global::Protocols.Position position_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.Position position {
    get { return position_; }
    set {
      position_ = value;
    }
  }

  /// <summary>Field number for the "time" field.</summary>
  public const int timeFieldNumber = 3;
  private long time_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  /// <summary>Field number for the "medKitID" field.</summary>
  public const int medKitIDFieldNumber = 4;
  private int medKitID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int medKitID {
    get { return medKitID_; }
    set {
      medKitID_ = value;
    }
  }

  /// <summary>Field number for the "DeathType" field.</summary>
  public const int DeathTypeFieldNumber = 5;
  /// <summary>
  /// Normal_Death is the value treated as the default: WriteTo omits it, and MergeFrom never copies it
  /// over a set value.
  /// </summary>
  private global::Protocols.DeathType DeathType_ = global::Protocols.DeathType.Normal_Death;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.DeathType DeathType {
    get { return DeathType_; }
    set {
      DeathType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NtfDeath);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfDeath other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (idfrom != other.idfrom) return false;
    // The static object.Equals handles a null on either side before it calls Position's own
    // Equals. Two messages with no position are equal, but one with a null position and one with
    // an empty Position are not.
    if (!object.Equals(position, other.position)) return false;
    if (time != other.time) return false;
    if (medKitID != other.medKitID) return false;
    if (DeathType != other.DeathType) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in only fields that differ from their default, so an
    // all-default message hashes to 1. Equal messages always hash alike, because Equals compares
    // the same five fields and default values compare equal.
    int hash = 1;
    if (idfrom != 0L) hash ^= idfrom.GetHashCode();
    if (position_ != null) hash ^= position.GetHashCode();
    if (time != 0L) hash ^= time.GetHashCode();
    if (medKitID != 0) hash ^= medKitID.GetHashCode();
    if (DeathType != global::Protocols.DeathType.Normal_Death) hash ^= DeathType.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Returns the message as JSON text through the library's diagnostic formatter, for logs and
    // debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields holding their default (0, null, Normal_Death) are never written. A receiver therefore
    // cannot tell an explicit zero from an absent field, and an empty message writes zero bytes.
    if (idfrom != 0L) {
      // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0. The rest
      // follow the same rule: 18 = (2 << 3) | 2 for the length-delimited position, and 24, 32 and
      // 40 for varint fields 3, 4 and 5.
      output.WriteRawTag(8);
      output.WriteInt64(idfrom);
    }
    if (position_ != null) {
      output.WriteRawTag(18);
      // WriteMessage writes position's length and then its bytes. An empty but non-null Position
      // therefore still costs two bytes (tag 18, length 0) and reads back as a non-null Position.
      output.WriteMessage(position);
    }
    if (time != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(time);
    }
    if (medKitID != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(medKitID);
    }
    if (DeathType != global::Protocols.DeathType.Normal_Death) {
      output.WriteRawTag(40);
      // The enum goes out as its int value, so numbers that DeathType does not declare still
      // survive a round trip.
      output.WriteEnum((int) DeathType);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // This must count exactly what WriteTo writes, field for field, because callers size their
    // buffers from it. Every tag takes one byte here, since all field numbers are below 16. For
    // example, idfrom = 300 costs 1 + 2 = 3 bytes, while a negative medKitID costs 1 + 10, because
    // negative int32 values are sign-extended to ten varint bytes.
    int size = 0;
    if (idfrom != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
    }
    if (position_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
    }
    if (time != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(time);
    }
    if (medKitID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(medKitID);
    }
    if (DeathType != global::Protocols.DeathType.Normal_Death) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DeathType);
    }
    return size;
  }

  /// <summary>
  /// Only non-default values of other are copied, so a merge can never reset a field to 0 or
  /// Normal_Death. position is merged field by field into the existing object, or into a new one when
  /// none is set yet.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfDeath other) {
    if (other == null) {
      return;
    }
    if (other.idfrom != 0L) {
      idfrom = other.idfrom;
    }
    if (other.position_ != null) {
      // An existing Position is kept and merged into rather than replaced, so its fields that
      // other's position leaves at default survive.
      if (position_ == null) {
        position_ = new global::Protocols.Position();
      }
      position.MergeFrom(other.position);
    }
    if (other.time != 0L) {
      time = other.time;
    }
    if (other.medKitID != 0) {
      medKitID = other.medKitID;
    }
    if (other.DeathType != global::Protocols.DeathType.Normal_Death) {
      DeathType = other.DeathType;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or at the current length limit, and that ends the
    // loop. When this runs inside ReadMessage for a nested message, the limit is that message's
    // declared length.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag that is not listed is skipped, including a known field number sent with a
        // different wire type, because its tag value differs. Data from a sender with more fields
        // is dropped rather than failing the parse.
        default:
          input.SkipLastField();
          break;
        case 8: {
          // A value read from the wire is stored even when it is 0, unlike MergeFrom(NtfDeath). If
          // the same tag appears more than once, the last value wins.
          idfrom = input.ReadInt64();
          break;
        }
        case 18: {
          // A repeated position tag merges into the same object instead of replacing it, so later
          // occurrences only override the fields they carry.
          if (position_ == null) {
            position_ = new global::Protocols.Position();
          }
          input.ReadMessage(position_);
          break;
        }
        case 24: {
          time = input.ReadInt64();
          break;
        }
        case 32: {
          medKitID = input.ReadInt32();
          break;
        }
        case 40: {
          // Casting the raw int keeps enum numbers that DeathType does not declare instead of
          // rejecting them. The backing field is set directly, which has the same effect as the
          // property setter.
          DeathType_ = (global::Protocols.DeathType) input.ReadEnum();
          break;
        }
      }
    }
  }

}

public sealed partial class MedKitData : pb::IMessage<MedKitData> {
  private static readonly pb::MessageParser<MedKitData> _parser = new pb::MessageParser<MedKitData>(() => new MedKitData());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<MedKitData> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 48 is the entry right after NtfDeath in the reflection file's message list.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[48]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MedKitData() {
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MedKitData(MedKitData other) : this() {
    // All three fields are value types, so the copy needs no cloning and shares nothing with the
    // source.
    ID_ = other.ID_;
    createTime_ = other.createTime_;
    enable_ = other.enable_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MedKitData Clone() {
    return new MedKitData(this);
  }

  /// <summary>Field number for the "ID" field.</summary>
  public const int IDFieldNumber = 1;
  private int ID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ID {
    get { return ID_; }
    set {
      ID_ = value;
    }
  }

  /// <summary>Field number for the "createTime" field.</summary>
  public const int createTimeFieldNumber = 2;
  private long createTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long createTime {
    get { return createTime_; }
    set {
      createTime_ = value;
    }
  }

  /// <summary>Field number for the "enable" field.</summary>
  public const int enableFieldNumber = 3;
  private bool enable_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool enable {
    get { return enable_; }
    set {
      enable_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as MedKitData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(MedKitData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ID != other.ID) return false;
    if (createTime != other.createTime) return false;
    if (enable != other.enable) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (ID != 0) hash ^= ID.GetHashCode();
    if (createTime != 0L) hash ^= createTime.GetHashCode();
    // enable contributes only when it is true. bool.GetHashCode returns 1 for true, so a true
    // enable just flips the lowest bit of the hash.
    if (enable != false) hash ^= enable.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (ID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ID);
    }
    if (createTime != 0L) {
      // Tag 16 is (2 << 3) | 0, a varint for createTime. enable follows as 24 = (3 << 3) | 0.
      output.WriteRawTag(16);
      output.WriteInt64(createTime);
    }
    if (enable != false) {
      output.WriteRawTag(24);
      output.WriteBool(enable);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
    }
    if (createTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(createTime);
    }
    if (enable != false) {
      // A true bool always encodes as one tag byte plus one value byte, so no size helper is
      // called. A message with all three fields at default has size 0.
      size += 1 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(MedKitData other) {
    if (other == null) {
      return;
    }
    if (other.ID != 0) {
      ID = other.ID;
    }
    if (other.createTime != 0L) {
      createTime = other.createTime;
    }
    // Only true is copied, so a merge can set enable but can never clear it. Clearing it needs a
    // direct assignment to the property.
    if (other.enable != false) {
      enable = other.enable;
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
        // Tag and field numbers match WriteTo: 8 for ID, 16 for createTime and 24 for enable.
        // Unknown tags fall through to the skip above.
        case 8: {
          ID = input.ReadInt32();
          break;
        }
        case 16: {
          createTime = input.ReadInt64();
          break;
        }
        case 24: {
          // ReadBool treats any non-zero varint as true, so a value written as 2 by another
          // encoder still reads as true.
          enable = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// 复活消息
public sealed partial class NtfRelive : pb::IMessage<NtfRelive> {
  private static readonly pb::MessageParser<NtfRelive> _parser = new pb::MessageParser<NtfRelive>(() => new NtfRelive());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfRelive> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 49 in the reflection file's message list, after MedKitData.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[49]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfRelive() {
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfRelive(NtfRelive other) : this() {
    idfrom_ = other.idfrom_;
    position = other.position_ != null ? other.position.Clone() : null;
    // position and direction are cloned separately. After copying, the new message shares no
    // Position instance with the source, even if the source held the same instance in both fields.
    direction = other.direction_ != null ? other.direction.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfRelive Clone() {
    return new NtfRelive(this);
  }

  /// <summary>Field number for the "idfrom" field.</summary>
  public const int idfromFieldNumber = 1;
  private long idfrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long idfrom {
    get { return idfrom_; }
    set {
      idfrom_ = value;
    }
  }

  /// <summary>Field number for the "position" field.</summary>
  public const int positionFieldNumber = 2;
  private global::Protocols.Position position_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.Position position {
    get { return position_; }
    set {
      position_ = value;
    }
  }

  /// <summary>Field number for the "direction" field.</summary>
  public const int directionFieldNumber = 3;
  /// <summary>
  /// direction uses the same Position message type as position. Nothing in this class limits or
  /// normalizes its values.
  /// </summary>
  private global::Protocols.Position direction_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.Position direction {
    get { return direction_; }
    set {
      direction_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NtfRelive);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfRelive other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (idfrom != other.idfrom) return false;
    if (!object.Equals(position, other.position)) return false;
    // Each nested field compares through object.Equals, so null matches only null, as described
    // for NtfDeath.
    if (!object.Equals(direction, other.direction)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (idfrom != 0L) hash ^= idfrom.GetHashCode();
    if (position_ != null) hash ^= position.GetHashCode();
    // The hashes of the two nested Positions are XORed in separately. If position and direction
    // hold equal values, their hashes cancel each other out.
    if (direction_ != null) hash ^= direction.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (idfrom != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(idfrom);
    }
    if (position_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(position);
    }
    if (direction_ != null) {
      // Tag 26 is (3 << 3) | 2, the length-delimited form used for the nested direction message.
      output.WriteRawTag(26);
      output.WriteMessage(direction);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (idfrom != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
    }
    if (position_ != null) {
      // ComputeMessageSize counts the length prefix as well as Position's own size. An empty
      // Position adds 1 + 1 = 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
    }
    if (direction_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(direction);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfRelive other) {
    if (other == null) {
      return;
    }
    if (other.idfrom != 0L) {
      idfrom = other.idfrom;
    }
    if (other.position_ != null) {
      if (position_ == null) {
        position_ = new global::Protocols.Position();
      }
      position.MergeFrom(other.position);
    }
    if (other.direction_ != null) {
      if (direction_ == null) {
        direction_ = new global::Protocols.Position();
      }
      // direction merges the same way as position: a missing one is created first, then other's
      // non-default fields are merged in.
      direction.MergeFrom(other.direction);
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
          idfrom = input.ReadInt64();
          break;
        }
        case 18: {
          if (position_ == null) {
            position_ = new global::Protocols.Position();
          }
          input.ReadMessage(position_);
          break;
        }
        // direction is filled by reading into the existing object, so a second direction tag in
        // the same input merges into the first.
        case 26: {
          if (direction_ == null) {
            direction_ = new global::Protocols.Position();
          }
          input.ReadMessage(direction_);
          break;
        }
      }
    }
  }

}

/// 加速
public sealed partial class NtfTurbo : pb::IMessage<NtfTurbo> {
  private static readonly pb::MessageParser<NtfTurbo> _parser = new pb::MessageParser<NtfTurbo>(() => new NtfTurbo());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfTurbo> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 50 in the reflection file's message list, after NtfRelive.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[50]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfTurbo() {
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfTurbo(NtfTurbo other) : this() {
    // Both fields are plain integers, so the copy is a full copy without cloning.
    playerID_ = other.playerID_;
    speedUpLeave_ = other.speedUpLeave_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfTurbo Clone() {
    return new NtfTurbo(this);
  }

  /// <summary>Field number for the "playerID" field.</summary>
  public const int playerIDFieldNumber = 1;
  private long playerID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long playerID {
    get { return playerID_; }
    set {
      playerID_ = value;
    }
  }

  /// <summary>Field number for the "speedUpLeave" field.</summary>
  public const int speedUpLeaveFieldNumber = 2;
  /// <summary>
  /// speedUpLeave is a signed int32 written as a plain varint. Any negative value always takes ten
  /// bytes on the wire.
  /// </summary>
  private int speedUpLeave_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int speedUpLeave {
    get { return speedUpLeave_; }
    set {
      speedUpLeave_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NtfTurbo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfTurbo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (playerID != other.playerID) return false;
    if (speedUpLeave != other.speedUpLeave) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (playerID != 0L) hash ^= playerID.GetHashCode();
    // Hashing follows the same non-default rule as the other classes: both fields at 0 give a hash
    // of 1.
    if (speedUpLeave != 0) hash ^= speedUpLeave.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (playerID != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(playerID);
    }
    if (speedUpLeave != 0) {
      // Tag 16 is (2 << 3) | 0 for speedUpLeave. playerID uses tag 8.
      output.WriteRawTag(16);
      output.WriteInt32(speedUpLeave);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (playerID != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerID);
    }
    if (speedUpLeave != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(speedUpLeave);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfTurbo other) {
    if (other == null) {
      return;
    }
    if (other.playerID != 0L) {
      playerID = other.playerID;
    }
    // A 0 in other cannot be told apart from an unset field, so a merge never lowers speedUpLeave
    // to 0. Assign the property directly for that.
    if (other.speedUpLeave != 0) {
      speedUpLeave = other.speedUpLeave;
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
          playerID = input.ReadInt64();
          break;
        }
        case 16: {
          // A speedUpLeave of 0 on the wire is stored here, unlike in the instance merge. In
          // practice WriteTo never writes a 0.
          speedUpLeave = input.ReadInt32();
          break;
        }
      }
    }
  }

}

public sealed partial class NtfFinishLine : pb::IMessage<NtfFinishLine> {
  private static readonly pb::MessageParser<NtfFinishLine> _parser = new pb::MessageParser<NtfFinishLine>(() => new NtfFinishLine());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfFinishLine> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 51 in the reflection file's message list, after NtfTurbo.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[51]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfFinishLine() {
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfFinishLine(NtfFinishLine other) : this() {
    idfrom_ = other.idfrom_;
    distance_ = other.distance_;
    // total_time_ and rank_ are copied like the other scalars. None of the four fields needs
    // cloning.
    total_time_ = other.total_time_;
    rank_ = other.rank_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfFinishLine Clone() {
    return new NtfFinishLine(this);
  }

  /// <summary>Field number for the "idfrom" field.</summary>
  public const int idfromFieldNumber = 1;
  private long idfrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long idfrom {
    get { return idfrom_; }
    set {
      idfrom_ = value;
    }
  }

  /// <summary>Field number for the "distance" field.</summary>
  public const int distanceFieldNumber = 2;
  private int distance_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int distance {
    get { return distance_; }
    set {
      distance_ = value;
    }
  }

  /// <summary>Field number for the "total_time" field.</summary>
  public const int total_timeFieldNumber = 3;
  private int total_time_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int total_time {
    get { return total_time_; }
    set {
      total_time_ = value;
    }
  }

  /// <summary>Field number for the "rank" field.</summary>
  public const int rankFieldNumber = 5;
  /// <summary>
  /// rank uses field number 5, and number 4 is not assigned in this message. rank's wire tag is
  /// therefore (5 &lt;&lt; 3) | 0 = 40, not 32.
  /// </summary>
  private long rank_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long rank {
    get { return rank_; }
    set {
      rank_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NtfFinishLine);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfFinishLine other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (idfrom != other.idfrom) return false;
    // distance and total_time are int32 while idfrom and rank are int64. Equality is a plain value
    // comparison for each.
    if (distance != other.distance) return false;
    if (total_time != other.total_time) return false;
    if (rank != other.rank) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (idfrom != 0L) hash ^= idfrom.GetHashCode();
    if (distance != 0) hash ^= distance.GetHashCode();
    if (total_time != 0) hash ^= total_time.GetHashCode();
    if (rank != 0L) hash ^= rank.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (idfrom != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(idfrom);
    }
    if (distance != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(distance);
    }
    // Tag 24 is (3 << 3) | 0 for total_time.
    if (total_time != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(total_time);
    }
    if (rank != 0L) {
      output.WriteRawTag(40);
      // Tag 40 carries rank as a varint. A reader that treats 32 as rank would skip this field.
      output.WriteInt64(rank);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (idfrom != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
    }
    if (distance != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
    }
    if (total_time != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(total_time);
    }
    if (rank != 0L) {
      // ComputeInt64Size gives 1 byte for values from 0 to 127, 2 for values up to 16383, and 10
      // for any negative value. A rank of 3 therefore adds 1 + 1 = 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(rank);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfFinishLine other) {
    if (other == null) {
      return;
    }
    if (other.idfrom != 0L) {
      idfrom = other.idfrom;
    }
    if (other.distance != 0) {
      distance = other.distance;
    }
    if (other.total_time != 0) {
      total_time = other.total_time;
    }
    // As in the other classes, a 0 in other leaves the current rank unchanged.
    if (other.rank != 0L) {
      rank = other.rank;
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
          idfrom = input.ReadInt64();
          break;
        }
        case 16: {
          distance = input.ReadInt32();
          break;
        }
        case 24: {
          total_time = input.ReadInt32();
          break;
        }
        // Case 40 must stay in step with WriteTo's tag for field 5. A tag of 32, for the
        // unassigned field 4, goes to the default branch and is skipped.
        case 40: {
          rank = input.ReadInt64();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
