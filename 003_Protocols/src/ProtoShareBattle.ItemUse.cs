/*
 * Defines three Protocol Buffers message classes for battle item use, built on Google.Protobuf:
 * NtfStartUseItem, PlayerResult and NtfItemResult. NtfItemResult carries a list of PlayerResult
 * entries in its idto field, and NtfStartUseItem holds two nested Position messages. Each class
 * writes itself with WriteTo, reports its encoded length with CalculateSize, and reads bytes
 * through MergeFrom(CodedInputStream), which dispatches on the wire tag. CalculateSize and WriteTo
 * must agree field for field. Each class skips a scalar field whose value equals its default, both
 * when writing and in MergeFrom(other).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

/// <summary>
/// Notice that a player began using an item or skill. A scalar field that equals its default (0,
/// empty string, ItemSkill, Start) is never written, so a receiver cannot tell a default
/// value from an absent one.
/// </summary>
public sealed class NtfStartUseItem : pb::IMessage<NtfStartUseItem> {
  /// <summary>
  /// The static parser builds an empty instance with this factory and then fills it through
  /// MergeFrom(CodedInputStream), so every parsed message starts from the field defaults.
  /// </summary>
  private static readonly pb::MessageParser<NtfStartUseItem> _parser = new pb::MessageParser<NtfStartUseItem>(() => new NtfStartUseItem());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfStartUseItem> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this type by position in the shared file descriptor's message list, so index 40
    // must match where NtfStartUseItem sits in that list.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[40]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfStartUseItem() {
  }

  /// <summary>
  /// Builds a deep copy. Scalars are copied by value, the two repeated lists are cloned, and each
  /// nested Position is cloned when present, so editing the copy never changes the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfStartUseItem(NtfStartUseItem other) : this() {
    idfrom_ = other.idfrom_;
    skillID_ = other.skillID_;
    skillIndex_ = other.skillIndex_;
    skillType_ = other.skillType_;
    wingmanIndex_ = other.wingmanIndex_;
    wingmanAction_ = other.wingmanAction_;
    playerIdTo_ = other.playerIdTo_.Clone();
    itemIdTo_ = other.itemIdTo_.Clone();
    // A null position stays null in the copy, so an absent field 9 stays absent and is not
    // written.
    position = other.position_ != null ? other.position.Clone() : null;
    rotation = other.rotation_ != null ? other.rotation.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfStartUseItem Clone() {
    return new NtfStartUseItem(this);
  }

  public const int idfromFieldNumber = 1;
  private long idfrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long idfrom {
    get { return idfrom_; }
    set {
      idfrom_ = value;
    }
  }

  public const int skillIDFieldNumber = 2;
  private string skillID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string skillID {
    get { return skillID_; }
    set {
      // CheckNotNull rejects null, so skillID is never null. GetHashCode, WriteTo, CalculateSize
      // and MergeFrom can then read skillID.Length without a null check.
      skillID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int skillIndexFieldNumber = 3;
  private int skillIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int skillIndex {
    get { return skillIndex_; }
    set {
      skillIndex_ = value;
    }
  }

  public const int skillTypeFieldNumber = 4;
  /// <summary>
  /// ItemSkill is the default. It is never written, and a parsed message without field 4 reads
  /// back as ItemSkill.
  /// </summary>
  private global::Protocols.SkillType skillType_ = global::Protocols.SkillType.ItemSkill;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.SkillType skillType {
    get { return skillType_; }
    set {
      skillType_ = value;
    }
  }

  public const int wingmanIndexFieldNumber = 5;
  private int wingmanIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int wingmanIndex {
    get { return wingmanIndex_; }
    set {
      wingmanIndex_ = value;
    }
  }

  public const int wingmanActionFieldNumber = 6;
  private global::Protocols.WingmanAction wingmanAction_ = global::Protocols.WingmanAction.Start;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.WingmanAction wingmanAction {
    get { return wingmanAction_; }
    set {
      wingmanAction_ = value;
    }
  }

  public const int playerIdToFieldNumber = 7;
  /// <summary>
  /// Tag 58 is (7 &lt;&lt; 3) | 2, field 7 with the length-delimited wire type. The codec therefore
  /// writes playerIdTo as one packed block. CalculateSize uses the same codec, so the two stay in
  /// step.
  /// </summary>
  private static readonly pb::FieldCodec<long> _repeated_playerIdTo_codec
      = pb::FieldCodec.ForInt64(58);
  /// <summary>
  /// The list is readonly and has no setter. Callers change its contents in place, and MergeFrom
  /// appends to it rather than replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<long> playerIdTo_ = new pbc::RepeatedField<long>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> playerIdTo {
    get { return playerIdTo_; }
  }

  public const int itemIdToFieldNumber = 8;
  private static readonly pb::FieldCodec<long> _repeated_itemIdTo_codec
      = pb::FieldCodec.ForInt64(66);
  private readonly pbc::RepeatedField<long> itemIdTo_ = new pbc::RepeatedField<long>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> itemIdTo {
    get { return itemIdTo_; }
  }

  public const int positionFieldNumber = 9;
  /// <summary>
  /// Null here means field 9 is absent. WriteTo, CalculateSize and GetHashCode all skip it when
  /// null.
  /// </summary>
  private global::Protocols.Position position_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.Position position {
    get { return position_; }
    set {
      position_ = value;
    }
  }

  public const int rotationFieldNumber = 10;
  /// <summary>
  /// Rotation reuses the Position message type. Null means field 10 is absent.
  /// </summary>
  private global::Protocols.Position rotation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.Position rotation {
    get { return rotation_; }
    set {
      rotation_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, and the typed Equals then returns false.
    return Equals(other as NtfStartUseItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfStartUseItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field, including default ones. A message that had a default value explicitly
    // set is therefore equal to one where the field was never touched.
    if (idfrom != other.idfrom) return false;
    if (skillID != other.skillID) return false;
    if (skillIndex != other.skillIndex) return false;
    if (skillType != other.skillType) return false;
    if (wingmanIndex != other.wingmanIndex) return false;
    if (wingmanAction != other.wingmanAction) return false;
    // RepeatedField equality compares the lists element by element in order, so the same ids in a
    // different order are not equal.
    if(!playerIdTo_.Equals(other.playerIdTo_)) return false;
    if(!itemIdTo_.Equals(other.itemIdTo_)) return false;
    // object.Equals treats two nulls as equal, and treats a null and a non-null Position as
    // different.
    if (!object.Equals(position, other.position)) return false;
    if (!object.Equals(rotation, other.rotation)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default scalar and each present nested message.
    // A default value leaves the hash unchanged, which matches Equals treating an unset field and
    // a default one as the same.
    int hash = 1;
    if (idfrom != 0L) hash ^= idfrom.GetHashCode();
    if (skillID.Length != 0) hash ^= skillID.GetHashCode();
    if (skillIndex != 0) hash ^= skillIndex.GetHashCode();
    if (skillType != global::Protocols.SkillType.ItemSkill) hash ^= skillType.GetHashCode();
    if (wingmanIndex != 0) hash ^= wingmanIndex.GetHashCode();
    if (wingmanAction != global::Protocols.WingmanAction.Start) hash ^= wingmanAction.GetHashCode();
    hash ^= playerIdTo_.GetHashCode();
    hash ^= itemIdTo_.GetHashCode();
    if (position_ != null) hash ^= position.GetHashCode();
    if (rotation_ != null) hash ^= rotation.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as diagnostic JSON for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in field-number order. Each raw tag is (field &lt;&lt; 3) | wire type: 8 is
  /// field 1 as a varint, and 18 is field 2 as a length-delimited string. A field at its default
  /// writes nothing, so an all-default message encodes to zero bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (idfrom != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(idfrom);
    }
    if (skillID.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(skillID);
    }
    if (skillIndex != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(skillIndex);
    }
    if (skillType != global::Protocols.SkillType.ItemSkill) {
      output.WriteRawTag(32);
      output.WriteEnum((int) skillType);
    }
    if (wingmanIndex != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(wingmanIndex);
    }
    if (wingmanAction != global::Protocols.WingmanAction.Start) {
      output.WriteRawTag(48);
      output.WriteEnum((int) wingmanAction);
    }
    // An empty list writes nothing, not even its tag.
    playerIdTo_.WriteTo(output, _repeated_playerIdTo_codec);
    itemIdTo_.WriteTo(output, _repeated_itemIdTo_codec);
    if (position_ != null) {
      // 74 is (9 << 3) | 2. WriteMessage puts the Position's length in front of its bytes, so a
      // reader can find where it ends.
      output.WriteRawTag(74);
      output.WriteMessage(position);
    }
    if (rotation_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(rotation);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (idfrom != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
    }
    if (skillID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(skillID);
    }
    if (skillIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(skillIndex);
    }
    if (skillType != global::Protocols.SkillType.ItemSkill) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) skillType);
    }
    if (wingmanIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(wingmanIndex);
    }
    if (wingmanAction != global::Protocols.WingmanAction.Start) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) wingmanAction);
    }
    // The repeated sizes include the tag and the packed length prefix, and add 0 when the list is
    // empty.
    size += playerIdTo_.CalculateSize(_repeated_playerIdTo_codec);
    size += itemIdTo_.CalculateSize(_repeated_itemIdTo_codec);
    if (position_ != null) {
      // ComputeMessageSize counts the nested length prefix together with the Position's own bytes,
      // matching WriteMessage.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
    }
    if (rotation_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(rotation);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfStartUseItem other) {
    if (other == null) {
      return;
    }
    if (other.idfrom != 0L) {
      idfrom = other.idfrom;
    }
    if (other.skillID.Length != 0) {
      skillID = other.skillID;
    }
    if (other.skillIndex != 0) {
      skillIndex = other.skillIndex;
    }
    if (other.skillType != global::Protocols.SkillType.ItemSkill) {
      skillType = other.skillType;
    }
    if (other.wingmanIndex != 0) {
      wingmanIndex = other.wingmanIndex;
    }
    if (other.wingmanAction != global::Protocols.WingmanAction.Start) {
      wingmanAction = other.wingmanAction;
    }
    // Appends with no de-duplication. Merging two messages that both list the same player id keeps
    // that id twice.
    playerIdTo_.Add(other.playerIdTo_);
    itemIdTo_.Add(other.itemIdTo_);
    if (other.position_ != null) {
      // Creates an empty Position first so the merge has a target. Fields set in other.position
      // override, and the rest keep their current values.
      if (position_ == null) {
        position_ = new global::Protocols.Position();
      }
      position.MergeFrom(other.position);
    }
    if (other.rotation_ != null) {
      if (rotation_ == null) {
        rotation_ = new global::Protocols.Position();
      }
      rotation.MergeFrom(other.rotation);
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
          skillID = input.ReadString();
          break;
        }
        case 24: {
          skillIndex = input.ReadInt32();
          break;
        }
        case 32: {
          // The number is cast straight to the enum with no range check, so an unlisted value is
          // kept as a raw number.
          skillType = (global::Protocols.SkillType) input.ReadEnum();
          break;
        }
        case 40: {
          wingmanIndex = input.ReadInt32();
          break;
        }
        case 48: {
          wingmanAction = (global::Protocols.WingmanAction) input.ReadEnum();
          break;
        }
        // Accepts both encodings of field 7. 58 is the packed block, and 56, which is (7 << 3) |
        // 0, is a single unpacked varint. AddEntriesFrom appends in either case.
        case 58:
        case 56: {
          playerIdTo_.AddEntriesFrom(input, _repeated_playerIdTo_codec);
          break;
        }
        case 66:
        case 64: {
          itemIdTo_.AddEntriesFrom(input, _repeated_itemIdTo_codec);
          break;
        }
        case 74: {
          // Repeated occurrences of field 9 merge into the same Position instead of replacing it,
          // following the same rule as MergeFrom(other).
          if (position_ == null) {
            position_ = new global::Protocols.Position();
          }
          input.ReadMessage(position_);
          break;
        }
        case 82: {
          if (rotation_ == null) {
            rotation_ = new global::Protocols.Position();
          }
          input.ReadMessage(rotation_);
          break;
        }
      }
    }
  }
}

/// <summary>
/// Reports the state of one object after an item takes effect: an id, hp, a buff string, shield, mp
/// and wingman values. It has only scalar fields, and NtfItemResult carries a list of these in
/// idto.
/// </summary>
public sealed class PlayerResult : pb::IMessage<PlayerResult> {
  private static readonly pb::MessageParser<PlayerResult> _parser = new pb::MessageParser<PlayerResult>(() => new PlayerResult());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PlayerResult> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 41 in the shared descriptor's message list must be where PlayerResult sits.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[41]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerResult() {
  }

  /// <summary>
  /// Every field is a scalar or a string, so copying the fields one by one already gives an
  /// independent copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerResult(PlayerResult other) : this() {
    object_guid_ = other.object_guid_;
    hp_ = other.hp_;
    newbuff_ = other.newbuff_;
    shield_ = other.shield_;
    mp_ = other.mp_;
    wingmanIndex_ = other.wingmanIndex_;
    wingmanHp_ = other.wingmanHp_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerResult Clone() {
    return new PlayerResult(this);
  }

  public const int object_guidFieldNumber = 1;
  private long object_guid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long object_guid {
    get { return object_guid_; }
    set {
      object_guid_ = value;
    }
  }

  public const int hpFieldNumber = 2;
  private int hp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int hp {
    get { return hp_; }
    set {
      hp_ = value;
    }
  }

  public const int newbuffFieldNumber = 3;
  private string newbuff_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string newbuff {
    get { return newbuff_; }
    set {
      // Null is rejected, so newbuff is always a string and its Length can be read directly.
      newbuff_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int shieldFieldNumber = 4;
  private int shield_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int shield {
    get { return shield_; }
    set {
      shield_ = value;
    }
  }

  public const int mpFieldNumber = 5;
  private int mp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int mp {
    get { return mp_; }
    set {
      mp_ = value;
    }
  }

  public const int wingmanIndexFieldNumber = 6;
  private int wingmanIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int wingmanIndex {
    get { return wingmanIndex_; }
    set {
      wingmanIndex_ = value;
    }
  }

  public const int wingmanHpFieldNumber = 7;
  private int wingmanHp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int wingmanHp {
    get { return wingmanHp_; }
    set {
      wingmanHp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PlayerResult);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PlayerResult other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (object_guid != other.object_guid) return false;
    if (hp != other.hp) return false;
    if (newbuff != other.newbuff) return false;
    if (shield != other.shield) return false;
    if (mp != other.mp) return false;
    if (wingmanIndex != other.wingmanIndex) return false;
    if (wingmanHp != other.wingmanHp) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field, consistent with Equals comparing all seven
    // fields.
    int hash = 1;
    if (object_guid != 0L) hash ^= object_guid.GetHashCode();
    if (hp != 0) hash ^= hp.GetHashCode();
    if (newbuff.Length != 0) hash ^= newbuff.GetHashCode();
    if (shield != 0) hash ^= shield.GetHashCode();
    if (mp != 0) hash ^= mp.GetHashCode();
    if (wingmanIndex != 0) hash ^= wingmanIndex.GetHashCode();
    if (wingmanHp != 0) hash ^= wingmanHp.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Tags step through (n &lt;&lt; 3) | wire type for fields 1 to 7. 26 is field 3 as a
  /// length-delimited string, and the rest are varints.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (object_guid != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(object_guid);
    }
    if (hp != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(hp);
    }
    if (newbuff.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(newbuff);
    }
    if (shield != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(shield);
    }
    if (mp != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(mp);
    }
    if (wingmanIndex != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(wingmanIndex);
    }
    if (wingmanHp != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(wingmanHp);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (object_guid != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(object_guid);
    }
    if (hp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(hp);
    }
    if (newbuff.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(newbuff);
    }
    if (shield != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(shield);
    }
    if (mp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(mp);
    }
    if (wingmanIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(wingmanIndex);
    }
    if (wingmanHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(wingmanHp);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PlayerResult other) {
    if (other == null) {
      return;
    }
    if (other.object_guid != 0L) {
      object_guid = other.object_guid;
    }
    if (other.hp != 0) {
      hp = other.hp;
    }
    if (other.newbuff.Length != 0) {
      newbuff = other.newbuff;
    }
    if (other.shield != 0) {
      shield = other.shield;
    }
    if (other.mp != 0) {
      mp = other.mp;
    }
    if (other.wingmanIndex != 0) {
      wingmanIndex = other.wingmanIndex;
    }
    if (other.wingmanHp != 0) {
      wingmanHp = other.wingmanHp;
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
          object_guid = input.ReadInt64();
          break;
        }
        case 16: {
          hp = input.ReadInt32();
          break;
        }
        case 26: {
          newbuff = input.ReadString();
          break;
        }
        case 32: {
          shield = input.ReadInt32();
          break;
        }
        case 40: {
          mp = input.ReadInt32();
          break;
        }
        case 48: {
          wingmanIndex = input.ReadInt32();
          break;
        }
        case 56: {
          wingmanHp = input.ReadInt32();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Notice of an item's outcome. It holds the source id, a list of per-target PlayerResult entries,
/// the item id, an index and a result mask, under field numbers 1, 2, 4, 5 and 7.
/// </summary>
public sealed class NtfItemResult : pb::IMessage<NtfItemResult> {
  private static readonly pb::MessageParser<NtfItemResult> _parser = new pb::MessageParser<NtfItemResult>(() => new NtfItemResult());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NtfItemResult> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 42 in the shared descriptor's message list must be where NtfItemResult sits.
    get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[42]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfItemResult() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfItemResult(NtfItemResult other) : this() {
    idfrom_ = other.idfrom_;
    // Cloning a list of messages also clones each PlayerResult, so entries in the copy are
    // separate objects.
    idto_ = other.idto_.Clone();
    itemID_ = other.itemID_;
    index_ = other.index_;
    result_mask_ = other.result_mask_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NtfItemResult Clone() {
    return new NtfItemResult(this);
  }

  public const int idfromFieldNumber = 1;
  private long idfrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long idfrom {
    get { return idfrom_; }
    set {
      idfrom_ = value;
    }
  }

  public const int idtoFieldNumber = 2;
  private static readonly pb::FieldCodec<global::Protocols.PlayerResult> _repeated_idto_codec
      = pb::FieldCodec.ForMessage(18, global::Protocols.PlayerResult.Parser);
  private readonly pbc::RepeatedField<global::Protocols.PlayerResult> idto_ = new pbc::RepeatedField<global::Protocols.PlayerResult>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.PlayerResult> idto {
    get { return idto_; }
  }

  public const int itemIDFieldNumber = 4;
  private string itemID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string itemID {
    get { return itemID_; }
    set {
      itemID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int indexFieldNumber = 5;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  public const int result_maskFieldNumber = 7;
  /// <summary>
  /// EMASH_NONE is the default. It is never written, and it reads back when field 7 is absent.
  /// </summary>
  private global::Protocols.EResultMask result_mask_ = global::Protocols.EResultMask.EMASH_NONE;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.EResultMask result_mask {
    get { return result_mask_; }
    set {
      result_mask_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NtfItemResult);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NtfItemResult other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (idfrom != other.idfrom) return false;
    // Compares the PlayerResult entries pairwise in order using PlayerResult.Equals.
    if(!idto_.Equals(other.idto_)) return false;
    if (itemID != other.itemID) return false;
    if (index != other.index) return false;
    if (result_mask != other.result_mask) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (idfrom != 0L) hash ^= idfrom.GetHashCode();
    hash ^= idto_.GetHashCode();
    if (itemID.Length != 0) hash ^= itemID.GetHashCode();
    if (index != 0) hash ^= index.GetHashCode();
    if (result_mask != global::Protocols.EResultMask.EMASH_NONE) hash ^= result_mask.GetHashCode();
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
    // Writes each entry as tag 18 followed by its length and bytes, placed between fields 1 and 4
    // to keep field-number order.
    idto_.WriteTo(output, _repeated_idto_codec);
    if (itemID.Length != 0) {
      // 34 is (4 << 3) | 2, the itemID string under field 4.
      output.WriteRawTag(34);
      output.WriteString(itemID);
    }
    if (index != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(index);
    }
    if (result_mask != global::Protocols.EResultMask.EMASH_NONE) {
      output.WriteRawTag(56);
      output.WriteEnum((int) result_mask);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (idfrom != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
    }
    // Adds, for every entry, one tag byte, the length prefix and the entry's own CalculateSize. An
    // empty list adds 0.
    size += idto_.CalculateSize(_repeated_idto_codec);
    if (itemID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(itemID);
    }
    if (index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(index);
    }
    if (result_mask != global::Protocols.EResultMask.EMASH_NONE) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) result_mask);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NtfItemResult other) {
    if (other == null) {
      return;
    }
    if (other.idfrom != 0L) {
      idfrom = other.idfrom;
    }
    // Appends the other message's entries in order without matching them by object_guid, so two
    // results for the same object can both be kept.
    idto_.Add(other.idto_);
    if (other.itemID.Length != 0) {
      itemID = other.itemID;
    }
    if (other.index != 0) {
      index = other.index;
    }
    if (other.result_mask != global::Protocols.EResultMask.EMASH_NONE) {
      result_mask = other.result_mask;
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
          // Each tag 18 record is parsed into a new PlayerResult and appended, so entries come
          // back in the order they were written.
          idto_.AddEntriesFrom(input, _repeated_idto_codec);
          break;
        }
        case 34: {
          itemID = input.ReadString();
          break;
        }
        case 40: {
          index = input.ReadInt32();
          break;
        }
        case 56: {
          // Cast without a range check. A mask value the enum does not list is kept as a raw
          // number.
          result_mask = (global::Protocols.EResultMask) input.ReadEnum();
          break;
        }
      }
    }
  }
}

}

#endregion
