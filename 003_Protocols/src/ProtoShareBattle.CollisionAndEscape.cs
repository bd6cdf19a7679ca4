/*
 * Defines four message types for the Google.Protobuf runtime: NtfItemDisappear, NtfCollision,
 * NtfDoAction and NtfEscape. Each keeps its fields in private backing members, writes them with
 * WriteTo, sizes them with CalculateSize and reads them back in MergeFrom(CodedInputStream) using
 * the same wire tags. Following proto3 rules, a field at its default (zero, false or empty string)
 * is not written, not hashed and not copied by MergeFrom(other). NtfCollision nests a
 * PlayerResult, and NtfEscape holds two repeated lists, so these two need deep copies and
 * field-by-field merging. The static Parser builds a fresh instance per parse, and the static
 * Descriptor ties each type to its entry in ProtoShareBattleReflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {
  /// <summary>
  /// 删道具
  /// </summary>
  public sealed partial class NtfItemDisappear : pb::IMessage<NtfItemDisappear> {
    /// <summary>
    /// One parser shared by all callers; its factory creates a new empty NtfItemDisappear for each
    /// parse, so parsed messages never share field storage.
    /// </summary>
    private static readonly pb::MessageParser<NtfItemDisappear> _parser = new pb::MessageParser<NtfItemDisappear>(() => new NtfItemDisappear());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfItemDisappear> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position, 43, in the file descriptor's message
      // list. The index must match that list's order, or reflection and the JSON text from
      // ToString would describe a different message.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfItemDisappear() {
      // Runs the partial OnConstruction hook so another part of this partial class can add setup;
      // fields start at their defaults (0 and empty strings).
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfItemDisappear(NtfItemDisappear other) : this() {
      // Plain assignment is enough for a full copy, because every field is either a value type or
      // an immutable string.
      target_ID_ = other.target_ID_;
      target_itemIndex_ = other.target_itemIndex_;
      target_itemID_ = other.target_itemID_;
      attacker_ID_ = other.attacker_ID_;
      attacker_itemIndex_ = other.attacker_itemIndex_;
      attacker_itemID_ = other.attacker_itemID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfItemDisappear Clone() {
      // Delegates to the copy constructor, so the clone is independent of this instance.
      return new NtfItemDisappear(this);
    }

    /// <summary>Field number for the "target_ID" field.</summary>
    public const int target_IDFieldNumber = 1;
    private long target_ID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long target_ID {
      get { return target_ID_; }
      set {
        target_ID_ = value;
      }
    }

    /// <summary>Field number for the "target_itemIndex" field.</summary>
    public const int target_itemIndexFieldNumber = 2;
    private int target_itemIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int target_itemIndex {
      get { return target_itemIndex_; }
      set {
        target_itemIndex_ = value;
      }
    }

    /// <summary>Field number for the "target_itemID" field.</summary>
    public const int target_itemIDFieldNumber = 3;
    /// <summary>
    /// Starts as an empty string rather than null, and the setter keeps it non-null, so the Length
    /// checks in WriteTo, CalculateSize, GetHashCode and MergeFrom need no null test.
    /// </summary>
    private string target_itemID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string target_itemID {
      get { return target_itemID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so a field can only be cleared by
        // assigning an empty string.
        target_itemID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "attacker_ID" field.</summary>
    public const int attacker_IDFieldNumber = 4;
    private long attacker_ID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long attacker_ID {
      get { return attacker_ID_; }
      set {
        attacker_ID_ = value;
      }
    }

    /// <summary>Field number for the "attacker_itemIndex" field.</summary>
    public const int attacker_itemIndexFieldNumber = 5;
    private int attacker_itemIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int attacker_itemIndex {
      get { return attacker_itemIndex_; }
      set {
        attacker_itemIndex_ = value;
      }
    }

    /// <summary>Field number for the "attacker_itemID" field.</summary>
    public const int attacker_itemIDFieldNumber = 6;
    /// <summary>
    /// Same non-null rule as target_itemID_: empty string by default and null rejected by the
    /// setter.
    /// </summary>
    private string attacker_itemID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string attacker_itemID {
      get { return attacker_itemID_; }
      set {
        attacker_itemID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, which the typed overload answers
      // with false.
      return Equals(other as NtfItemDisappear);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfItemDisappear other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all six fields by value; string != compares contents, so two separately built
      // messages with equal fields are equal.
      if (target_ID != other.target_ID) return false;
      if (target_itemIndex != other.target_itemIndex) return false;
      if (target_itemID != other.target_itemID) return false;
      if (attacker_ID != other.attacker_ID) return false;
      if (attacker_itemIndex != other.attacker_itemIndex) return false;
      if (attacker_itemID != other.attacker_itemID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an unset field and one set to its
      // default hash the same. Example: only target_ID = 5 gives 1 ^ 5 = 4, since a long's hash is
      // its low 32 bits XOR its high 32 bits.
      int hash = 1;
      if (target_ID != 0L) hash ^= target_ID.GetHashCode();
      if (target_itemIndex != 0) hash ^= target_itemIndex.GetHashCode();
      if (target_itemID.Length != 0) hash ^= target_itemID.GetHashCode();
      if (attacker_ID != 0L) hash ^= attacker_ID.GetHashCode();
      if (attacker_itemIndex != 0) hash ^= attacker_itemIndex.GetHashCode();
      if (attacker_itemID.Length != 0) hash ^= attacker_itemID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in field-number order, skipping defaults, so an all-default message writes
      // zero bytes. Each raw tag is the field number shifted left three bits plus the wire type: 8
      // is field 1 as a varint, 26 is field 3 length-delimited (3<<3|2), and 50 is field 6.
      if (target_ID != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(target_ID);
      }
      if (target_itemIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(target_itemIndex);
      }
      if (target_itemID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(target_itemID);
      }
      if (attacker_ID != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(attacker_ID);
      }
      if (attacker_itemIndex != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(attacker_itemIndex);
      }
      if (attacker_itemID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(attacker_itemID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly what WriteTo emits. Every field number is below 16, so each tag costs
      // one byte. Example: target_ID = 300 adds 1 + 2 = 3 bytes; target_itemIndex = -1 adds 1 + 10
      // = 11, because a negative int32 is written as a sign-extended 64-bit varint.
      int size = 0;
      if (target_ID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(target_ID);
      }
      if (target_itemIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(target_itemIndex);
      }
      if (target_itemID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(target_itemID);
      }
      if (attacker_ID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(attacker_ID);
      }
      if (attacker_itemIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(attacker_itemIndex);
      }
      if (attacker_itemID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(attacker_itemID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfItemDisappear other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so merging can never reset a field to 0 or an empty
      // string; assign such values directly instead.
      if (other.target_ID != 0L) {
        target_ID = other.target_ID;
      }
      if (other.target_itemIndex != 0) {
        target_itemIndex = other.target_itemIndex;
      }
      if (other.target_itemID.Length != 0) {
        target_itemID = other.target_itemID;
      }
      if (other.attacker_ID != 0L) {
        attacker_ID = other.attacker_ID;
      }
      if (other.attacker_itemIndex != 0) {
        attacker_itemIndex = other.attacker_itemIndex;
      }
      if (other.attacker_itemID.Length != 0) {
        attacker_itemID = other.attacker_itemID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. When a tag repeats, each case overwrites the field, so the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags this type does not handle are read past and dropped, not stored, so writing the
            // message again leaves them out.
            input.SkipLastField();
            break;
          case 8: {
            // Tag 8 is field 1 as a varint. The tags in these cases must match those in WriteTo,
            // or a round trip would lose fields.
            target_ID = input.ReadInt64();
            break;
          }
          case 16: {
            target_itemIndex = input.ReadInt32();
            break;
          }
          case 26: {
            // Goes through the property setter; ReadString returns a non-null string, so the
            // non-null rule still holds.
            target_itemID = input.ReadString();
            break;
          }
          case 32: {
            attacker_ID = input.ReadInt64();
            break;
          }
          case 40: {
            attacker_itemIndex = input.ReadInt32();
            break;
          }
          case 50: {
            attacker_itemID = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 碰撞(无变化不通知)
  /// </summary>
  public sealed partial class NtfCollision : pb::IMessage<NtfCollision> {
    /// <summary>
    /// Shared parser whose factory creates a fresh NtfCollision for each parse.
    /// </summary>
    private static readonly pb::MessageParser<NtfCollision> _parser = new pb::MessageParser<NtfCollision>(() => new NtfCollision());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfCollision> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 44 of the same file-level message list.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[44]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfCollision() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfCollision(NtfCollision other) : this() {
      idfrom_ = other.idfrom_;
      // Deep-clones the nested PlayerResult, so the copy and the original do not share it. A null
      // idto stays null.
      idto = other.idto_ != null ? other.idto.Clone() : null;
      collitype_ = other.collitype_;
      strength_ = other.strength_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfCollision Clone() {
      return new NtfCollision(this);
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

    /// <summary>Field number for the "idto" field.</summary>
    public const int idtoFieldNumber = 2;
    /// <summary>
    /// Unlike the scalar fields, this message field can be absent: null means not set, and the
    /// setter accepts null to clear it.
    /// </summary>
    private global::Protocols.PlayerResult idto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PlayerResult idto {
      get { return idto_; }
      set {
        idto_ = value;
      }
    }

    /// <summary>Field number for the "collitype" field.</summary>
    public const int collitypeFieldNumber = 4;
    /// <summary>
    /// Field number 4. No field 3 is declared in this type, so incoming tags 24 or 26 go to the
    /// default case and are skipped.
    /// </summary>
    private int collitype_;
    /// <summary>
    ///@通知Collision原因:1 靠近，2碰撞
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int collitype {
      get { return collitype_; }
      set {
        collitype_ = value;
      }
    }

    /// <summary>Field number for the "strength" field.</summary>
    public const int strengthFieldNumber = 5;
    private int strength_;
    /// <summary>
    ///靠近力度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int strength {
      get { return strength_; }
      set {
        strength_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfCollision);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfCollision other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (idfrom != other.idfrom) return false;
      // object.Equals returns true when both sides are null and false when only one is; otherwise
      // it defers to PlayerResult's own Equals.
      if (!object.Equals(idto, other.idto)) return false;
      if (collitype != other.collitype) return false;
      if (strength != other.strength) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (idfrom != 0L) hash ^= idfrom.GetHashCode();
      // Field presence here depends on null, not on a default value, so an empty but non-null
      // PlayerResult still changes the hash.
      if (idto_ != null) hash ^= idto.GetHashCode();
      if (collitype != 0) hash ^= collitype.GetHashCode();
      if (strength != 0) hash ^= strength.GetHashCode();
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
      // Tag 18 is field 2, length-delimited. WriteMessage writes a length prefix and then the
      // body, so a non-null but empty PlayerResult still costs two bytes (tag plus a zero length).
      if (idto_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(idto);
      }
      if (collitype != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(collitype);
      }
      if (strength != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(strength);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (idfrom != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
      }
      if (idto_ != null) {
        // ComputeMessageSize includes the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(idto);
      }
      if (collitype != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(collitype);
      }
      if (strength != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(strength);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfCollision other) {
      if (other == null) {
        return;
      }
      if (other.idfrom != 0L) {
        idfrom = other.idfrom;
      }
      if (other.idto_ != null) {
        // Creates an empty target if needed and then merges into it field by field, so values
        // already in idto that other does not set are kept rather than replaced.
        if (idto_ == null) {
          idto_ = new global::Protocols.PlayerResult();
        }
        idto.MergeFrom(other.idto);
      }
      if (other.collitype != 0) {
        collitype = other.collitype;
      }
      if (other.strength != 0) {
        strength = other.strength;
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
            // Reuses an existing idto_, so several occurrences of field 2 in one stream merge into
            // a single object instead of the last one replacing the others.
            if (idto_ == null) {
              idto_ = new global::Protocols.PlayerResult();
            }
            input.ReadMessage(idto_);
            break;
          }
          case 32: {
            // Tag 32 is field 4 as a varint, matching WriteTo.
            collitype = input.ReadInt32();
            break;
          }
          case 40: {
            strength = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public sealed partial class NtfDoAction : pb::IMessage<NtfDoAction> {
    /// <summary>
    /// Shared parser whose factory creates a fresh NtfDoAction for each parse.
    /// </summary>
    private static readonly pb::MessageParser<NtfDoAction> _parser = new pb::MessageParser<NtfDoAction>(() => new NtfDoAction());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfDoAction> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 45 of the file-level message list.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[45]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfDoAction() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfDoAction(NtfDoAction other) : this() {
      // The fields are a long and two immutable strings, so plain assignment gives a full copy.
      idfrom_ = other.idfrom_;
      action_id_ = other.action_id_;
      parameter_ = other.parameter_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfDoAction Clone() {
      return new NtfDoAction(this);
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

    /// <summary>Field number for the "action_id" field.</summary>
    public const int action_idFieldNumber = 2;
    /// <summary>
    /// Empty by default and never null, which lets Length checks elsewhere treat empty as unset.
    /// </summary>
    private string action_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string action_id {
      get { return action_id_; }
      set {
        // Throws ArgumentNullException on null; assign an empty string to clear.
        action_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "parameter" field.</summary>
    public const int parameterFieldNumber = 3;
    private string parameter_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string parameter {
      get { return parameter_; }
      set {
        parameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfDoAction);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfDoAction other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (idfrom != other.idfrom) return false;
      // Both string comparisons check contents, so equal text in different instances compares
      // equal.
      if (action_id != other.action_id) return false;
      if (parameter != other.parameter) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings and a zero idfrom are left out, so they hash the same as unset fields.
      if (idfrom != 0L) hash ^= idfrom.GetHashCode();
      if (action_id.Length != 0) hash ^= action_id.GetHashCode();
      if (parameter.Length != 0) hash ^= parameter.GetHashCode();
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
      // Tag 18 is field 2 length-delimited; WriteString writes the UTF-8 byte length and then the
      // bytes.
      if (action_id.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(action_id);
      }
      if (parameter.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(parameter);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (idfrom != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
      }
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so characters outside
      // ASCII take more than one byte each.
      if (action_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(action_id);
      }
      if (parameter.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(parameter);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfDoAction other) {
      if (other == null) {
        return;
      }
      if (other.idfrom != 0L) {
        idfrom = other.idfrom;
      }
      // An empty action_id in the source never overwrites a non-empty one here.
      if (other.action_id.Length != 0) {
        action_id = other.action_id;
      }
      if (other.parameter.Length != 0) {
        parameter = other.parameter;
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
            // Tag 18 here means a string, unlike in NtfEscape, where the same tag carries a packed
            // list; each type's switch uses only its own field layout.
            action_id = input.ReadString();
            break;
          }
          case 26: {
            parameter = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 逃离
  /// </summary>
  public sealed partial class NtfEscape : pb::IMessage<NtfEscape> {
    /// <summary>
    /// Shared parser whose factory creates a fresh NtfEscape for each parse.
    /// </summary>
    private static readonly pb::MessageParser<NtfEscape> _parser = new pb::MessageParser<NtfEscape>(() => new NtfEscape());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfEscape> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 46 of the file-level message list.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfEscape() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfEscape(NtfEscape other) : this() {
      playerID_ = other.playerID_;
      // Clones both lists so adding to or removing from the copy's lists does not affect the
      // original.
      idfrom_list_ = other.idfrom_list_.Clone();
      index_list_ = other.index_list_.Clone();
      result_ = other.result_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfEscape Clone() {
      return new NtfEscape(this);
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

    /// <summary>Field number for the "idfrom_list" field.</summary>
    public const int idfrom_listFieldNumber = 2;
    /// <summary>
    /// The codec's tag, 18, is field 2 with wire type 2, so WriteTo emits the longs as one packed,
    /// length-delimited block rather than one tag per element.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_idfrom_list_codec
        = pb::FieldCodec.ForInt64(18);
    /// <summary>
    /// Read-only with no setter: callers change the contents through Add, Clear and similar calls,
    /// and the list itself is never null.
    /// </summary>
    private readonly pbc::RepeatedField<long> idfrom_list_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<long> idfrom_list {
      get { return idfrom_list_; }
    }

    /// <summary>Field number for the "index_list" field.</summary>
    public const int index_listFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2, so the ints are also written packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_index_list_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> index_list_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> index_list {
      get { return index_list_; }
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int resultFieldNumber = 5;
    /// <summary>
    /// Field number 5; field 4 is not declared in this type, so tags for it are skipped on read.
    /// </summary>
    private bool result_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfEscape);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfEscape other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerID != other.playerID) return false;
      // RepeatedField.Equals compares element by element in order, so the same values in a
      // different order are not equal.
      if(!idfrom_list_.Equals(other.idfrom_list_)) return false;
      if(!index_list_.Equals(other.index_list_)) return false;
      if (result != other.result) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (playerID != 0L) hash ^= playerID.GetHashCode();
      // Unlike the scalar fields, the lists' hashes are always mixed in, even when the lists are
      // empty.
      hash ^= idfrom_list_.GetHashCode();
      hash ^= index_list_.GetHashCode();
      if (result != false) hash ^= result.GetHashCode();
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
      // An empty list writes nothing. A list with values writes one tag, the byte length, then
      // each value as a varint.
      idfrom_list_.WriteTo(output, _repeated_idfrom_list_codec);
      index_list_.WriteTo(output, _repeated_index_list_codec);
      if (result != false) {
        output.WriteRawTag(40);
        output.WriteBool(result);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (playerID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerID);
      }
      size += idfrom_list_.CalculateSize(_repeated_idfrom_list_codec);
      size += index_list_.CalculateSize(_repeated_index_list_codec);
      if (result != false) {
        // One tag byte plus one byte for the bool; false is not written at all.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfEscape other) {
      if (other == null) {
        return;
      }
      if (other.playerID != 0L) {
        playerID = other.playerID;
      }
      // Appends rather than replaces, so merging the same source twice leaves duplicate entries.
      idfrom_list_.Add(other.idfrom_list_);
      index_list_.Add(other.index_list_);
      // A false result in the source never clears a true one already set here.
      if (other.result != false) {
        result = other.result;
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
          // Accepts both packed (tag 18) and unpacked (tag 16, one varint per element) encodings
          // of field 2, adding entries in the order they are read.
          case 18:
          case 16: {
            idfrom_list_.AddEntriesFrom(input, _repeated_idfrom_list_codec);
            break;
          }
          // Same dual handling for field 3: tag 26 is packed, tag 24 is one element per tag.
          case 26:
          case 24: {
            index_list_.AddEntriesFrom(input, _repeated_index_list_codec);
            break;
          }
          case 40: {
            // Tag 40 is field 5 as a varint; any non-zero value reads as true.
            result = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
