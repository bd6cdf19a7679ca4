/*
 * Six protobuf message classes that carry small records over the wire. Three requests carry string
 * identifiers, and one of them also has an int32. Two replies carry an ItemError code, and the
 * second also holds a list of AwardItem entries and two int32 values. Each class keeps its values
 * in private fields, writes only non-default ones in WriteTo, computes the same byte count in
 * CalculateSize, and rebuilds itself in MergeFrom by switching on wire tags. Every class takes its
 * Descriptor from the shared ProtoShareReflection table. AckGetAward reads and writes its list
 * through AwardItem.Parser.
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
///**
/// 设置参战僚机
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class ReqSetWingman : pb::IMessage<ReqSetWingman> {
  /// <summary>
  /// One shared parser per class; its factory lambda makes a fresh ReqSetWingman for every parse,
  /// so parsed results never share field state with each other or with the parser.
  /// </summary>
  private static readonly pb::MessageParser<ReqSetWingman> _parser = new pb::MessageParser<ReqSetWingman>(() => new ReqSetWingman());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqSetWingman> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 52 picks this message's entry in the shared file descriptor; reflection-based tools
    // such as the JsonFormatter used by ToString read field names and numbers through that entry
    // rather than through this class.
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[52]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface member, so code that only holds an IMessage still reaches the same static
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetWingman() {
    // OnConstruction is a partial hook; with no implementing part the call is removed, otherwise
    // it runs for every new instance, including ones made by the copy constructor and the parser.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetWingman(ReqSetWingman other) : this() {
    // Copies field by field; strings are immutable and the index is a value, so the new object
    // stays independent of the source.
    vehicle_id_ = other.vehicle_id_;
    vehicle_index_ = other.vehicle_index_;
    wingman_id_ = other.wingman_id_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetWingman Clone() {
    // Goes through the copy constructor, so later setter calls on either object do not affect the
    // other.
    return new ReqSetWingman(this);
  }

  /// <summary>Field number for the "vehicle_id" field.</summary>
  public const int vehicle_idFieldNumber = 1;
  /// <summary>
  /// Strings start empty rather than null and the setter rejects null, so every method below can
  /// read Length without a null check; an empty string means the field is absent on the wire.
  /// </summary>
  private string vehicle_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string vehicle_id {
    get { return vehicle_id_; }
    set {
      // CheckNotNull throws ArgumentNullException for null; assign an empty string to clear the
      // field instead.
      vehicle_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "vehicle_index" field.</summary>
  public const int vehicle_indexFieldNumber = 2;
  /// <summary>
  /// Zero is both the default and the not-set value, so an index of 0 is never written and reads
  /// back as 0 anyway.
  /// </summary>
  private int vehicle_index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int vehicle_index {
    get { return vehicle_index_; }
    set {
      vehicle_index_ = value;
    }
  }

  /// <summary>Field number for the "wingman_id" field.</summary>
  public const int wingman_idFieldNumber = 3;
  /// <summary>
  /// Same rule as vehicle_id: never null, and empty means omitted.
  /// </summary>
  private string wingman_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string wingman_id {
    get { return wingman_id_; }
    set {
      wingman_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as-cast yields null for any other type, which the typed overload turns into false.
    return Equals(other as ReqSetWingman);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqSetWingman other) {
    // Null check first, then the identity shortcut; only after both are the field values compared.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String inequality compares contents, so two separately parsed messages with the same text
    // compare equal.
    if (vehicle_id != other.vehicle_id) return false;
    if (vehicle_index != other.vehicle_index) return false;
    if (wingman_id != other.wingman_id) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field only, which keeps it consistent
    // with Equals: equal messages have the same non-default values and so the same hash.
    int hash = 1;
    if (vehicle_id.Length != 0) hash ^= vehicle_id.GetHashCode();
    if (vehicle_index != 0) hash ^= vehicle_index.GetHashCode();
    if (wingman_id.Length != 0) hash ^= wingman_id.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields go out in field-number order, each preceded by a one-byte tag; empty strings and zero
    // ints are skipped, following the proto3 rule that default values are not sent.
    if (vehicle_id.Length != 0) {
      // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2. WriteString then emits
      // a varint byte length followed by the UTF-8 bytes.
      output.WriteRawTag(10);
      output.WriteString(vehicle_id);
    }
    if (vehicle_index != 0) {
      // Tag 16 is field 2 with wire type 0, a varint: (2 << 3) | 0.
      output.WriteRawTag(16);
      output.WriteInt32(vehicle_index);
    }
    if (wingman_id.Length != 0) {
      // Tag 26 is field 3, length-delimited: (3 << 3) | 2.
      output.WriteRawTag(26);
      output.WriteString(wingman_id);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror WriteTo exactly, skipping the same default fields, because the returned size is
    // used to size buffers and length prefixes. Example: vehicle_id "ab", vehicle_index 5,
    // wingman_id empty gives (1 + 1 + 2) + (1 + 1) = 6 bytes.
    int size = 0;
    if (vehicle_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(vehicle_id);
    }
    if (vehicle_index != 0) {
      // The 1 is the tag byte. ComputeInt32Size counts a varint; a negative value is sign-extended
      // to 10 bytes, so an index of -1 adds 11 here.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(vehicle_index);
    }
    if (wingman_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(wingman_id);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqSetWingman other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging can set fields but can never reset one back to
    // empty or zero.
    if (other.vehicle_id.Length != 0) {
      vehicle_id = other.vehicle_id;
    }
    if (other.vehicle_index != 0) {
      vehicle_index = other.vehicle_index;
    }
    if (other.wingman_id.Length != 0) {
      wingman_id = other.wingman_id;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop; an empty input therefore parses to all defaults.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag not matched below is skipped rather than rejected, including a known field
        // number sent with a different wire type, so extra fields do not stop parsing.
        default:
          input.SkipLastField();
          break;
        case 10: {
          // If field 1 appears more than once, the last value read wins, because each case simply
          // assigns.
          vehicle_id = input.ReadString();
          break;
        }
        case 16: {
          vehicle_index = input.ReadInt32();
          break;
        }
        case 26: {
          wingman_id = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// *设置参战僚机应答
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class AckSetWingman : pb::IMessage<AckSetWingman> {
  /// <summary>
  /// Same parser pattern as ReqSetWingman; this message has a single enum field.
  /// </summary>
  private static readonly pb::MessageParser<AckSetWingman> _parser = new pb::MessageParser<AckSetWingman>(() => new AckSetWingman());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckSetWingman> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[53]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetWingman() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetWingman(AckSetWingman other) : this() {
    // ItemError is an enum, a value type, so the assignment copies it.
    error_code_ = other.error_code_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetWingman Clone() {
    return new AckSetWingman(this);
  }

  /// <summary>Field number for the "error_code" field.</summary>
  public const int error_codeFieldNumber = 1;
  /// <summary>
  /// The numeric value 0 is never sent; a receiver reads a missing field as 0.
  /// </summary>
  private global::Protocols.ItemError error_code_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemError error_code {
    get { return error_code_; }
    set {
      error_code_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AckSetWingman);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckSetWingman other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (error_code != other.error_code) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Same scheme as the other hashes: 1, XORed with the enum's hash only when the code is
    // non-zero.
    if (error_code != 0) hash ^= error_code.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (error_code != 0) {
      // Tag 8 is field 1 with wire type 0, since enums travel as varints of their numeric value.
      output.WriteRawTag(8);
      // The int cast means only the number reaches the wire, never the member name.
      output.WriteEnum((int) error_code);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (error_code != 0) {
      // Example: a code with numeric value 3 costs 1 tag byte plus 1 varint byte, 2 in total; a
      // zero code costs nothing.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckSetWingman other) {
    if (other == null) {
      return;
    }
    // A zero code in other never overwrites a non-zero code here.
    if (other.error_code != 0) {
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
          // Writes the backing field directly; the cast keeps numbers that have no named ItemError
          // member, since a C# enum accepts any int value.
          error_code_ = (global::Protocols.ItemError) input.ReadEnum();
          break;
        }
      }
    }
  }

}

/// <summary>
/// *奖品物品
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class AwardItem : pb::IMessage<AwardItem> {
  /// <summary>
  /// Besides standalone use, this parser reads each element of AckGetAward.award_list.
  /// </summary>
  private static readonly pb::MessageParser<AwardItem> _parser = new pb::MessageParser<AwardItem>(() => new AwardItem());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AwardItem> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[54]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AwardItem() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AwardItem(AwardItem other) : this() {
    // Two strings and an int, all immutable values, so the copy is fully independent of the
    // source.
    item_id_ = other.item_id_;
    item_num_ = other.item_num_;
    trialTime_ = other.trialTime_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AwardItem Clone() {
    return new AwardItem(this);
  }

  /// <summary>Field number for the "item_id" field.</summary>
  public const int item_idFieldNumber = 1;
  /// <summary>
  /// Like every string field here: never null, and empty means absent.
  /// </summary>
  private string item_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string item_id {
    get { return item_id_; }
    set {
      item_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "item_num" field.</summary>
  public const int item_numFieldNumber = 2;
  private int item_num_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int item_num {
    get { return item_num_; }
    set {
      item_num_ = value;
    }
  }

  /// <summary>Field number for the "trialTime" field.</summary>
  public const int trialTimeFieldNumber = 3;
  /// <summary>
  /// Stored and sent as a plain string; no format is checked or parsed in this class.
  /// </summary>
  private string trialTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string trialTime {
    get { return trialTime_; }
    set {
      trialTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AwardItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AwardItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (item_id != other.item_id) return false;
    if (item_num != other.item_num) return false;
    if (trialTime != other.trialTime) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (item_id.Length != 0) hash ^= item_id.GetHashCode();
    if (item_num != 0) hash ^= item_num.GetHashCode();
    if (trialTime.Length != 0) hash ^= trialTime.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Same wire layout as ReqSetWingman: tag 10 string, tag 16 int32, tag 26 string, each skipped
    // when default. When nested in AckGetAward, these bytes form the payload of one tag-18 entry.
    if (item_id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(item_id);
    }
    if (item_num != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(item_num);
    }
    if (trialTime.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(trialTime);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (item_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(item_id);
    }
    if (item_num != 0) {
      // Example: item_id "a", item_num 300, trialTime empty gives (1 + 1 + 1) + (1 + 2) = 6,
      // because 300 needs two varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(item_num);
    }
    if (trialTime.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(trialTime);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AwardItem other) {
    if (other == null) {
      return;
    }
    if (other.item_id.Length != 0) {
      item_id = other.item_id;
    }
    // An item_num of 0 in other leaves this count unchanged.
    if (other.item_num != 0) {
      item_num = other.item_num;
    }
    if (other.trialTime.Length != 0) {
      trialTime = other.trialTime;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // For an element nested in AckGetAward, the library limits the input to that element's length,
    // so ReadTag returns 0 at its end instead of reading into the next entry.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          item_id = input.ReadString();
          break;
        }
        case 16: {
          item_num = input.ReadInt32();
          break;
        }
        case 26: {
          trialTime = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
///*
/// 领取成就奖励
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class ReqGetAward : pb::IMessage<ReqGetAward> {
  /// <summary>
  /// Request carrying one string, award_id; everything else follows the pattern of the classes
  /// above.
  /// </summary>
  private static readonly pb::MessageParser<ReqGetAward> _parser = new pb::MessageParser<ReqGetAward>(() => new ReqGetAward());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqGetAward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[55]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetAward() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetAward(ReqGetAward other) : this() {
    award_id_ = other.award_id_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetAward Clone() {
    return new ReqGetAward(this);
  }

  /// <summary>Field number for the "award_id" field.</summary>
  public const int award_idFieldNumber = 1;
  /// <summary>
  /// With award_id empty the whole message serializes to zero bytes.
  /// </summary>
  private string award_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string award_id {
    get { return award_id_; }
    set {
      award_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ReqGetAward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqGetAward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (award_id != other.award_id) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (award_id.Length != 0) hash ^= award_id.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Nothing is written for an empty award_id, so an empty byte sequence parses as a valid
    // ReqGetAward.
    if (award_id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(award_id);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Example: award_id "x1" gives 1 + (1 + 2) = 4 bytes.
    if (award_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(award_id);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqGetAward other) {
    if (other == null) {
      return;
    }
    if (other.award_id.Length != 0) {
      award_id = other.award_id;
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
          // A repeated field-1 record overwrites the earlier value.
          award_id = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
///* 成就奖励应答
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class AckGetAward : pb::IMessage<AckGetAward> {
  /// <summary>
  /// Reply combining an ItemError code, a list of AwardItem entries and two int32 values; the list
  /// makes it the only class here whose merge and parse steps accumulate instead of overwriting.
  /// </summary>
  private static readonly pb::MessageParser<AckGetAward> _parser = new pb::MessageParser<AckGetAward>(() => new AckGetAward());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckGetAward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[56]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckGetAward() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckGetAward(AckGetAward other) : this() {
    error_code_ = other.error_code_;
    // The list is cloned rather than shared, so adding or removing entries on the copy leaves the
    // source list as it was.
    award_list_ = other.award_list_.Clone();
    gold_ = other.gold_;
    diamond_ = other.diamond_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckGetAward Clone() {
    return new AckGetAward(this);
  }

  /// <summary>Field number for the "error_code" field.</summary>
  public const int error_codeFieldNumber = 1;
  private global::Protocols.ItemError error_code_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemError error_code {
    get { return error_code_; }
    set {
      error_code_ = value;
    }
  }

  /// <summary>Field number for the "award_list" field.</summary>
  public const int award_listFieldNumber = 2;
  /// <summary>
  /// Codec for the repeated field: tag 18 is field 2, length-delimited; each element is written as
  /// its own tag plus a length-prefixed AwardItem and read back with AwardItem.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.AwardItem> _repeated_award_list_codec
      = pb::FieldCodec.ForMessage(18, global::Protocols.AwardItem.Parser);
  /// <summary>
  /// Readonly and created up front, so award_list is never null and has no setter; callers change
  /// its contents through the list's own members such as Add and Clear.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protocols.AwardItem> award_list_ = new pbc::RepeatedField<global::Protocols.AwardItem>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.AwardItem> award_list {
    get { return award_list_; }
  }

  /// <summary>Field number for the "gold" field.</summary>
  public const int goldFieldNumber = 3;
  private int gold_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int gold {
    get { return gold_; }
    set {
      gold_ = value;
    }
  }

  /// <summary>Field number for the "diamond" field.</summary>
  public const int diamondFieldNumber = 4;
  private int diamond_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int diamond {
    get { return diamond_; }
    set {
      diamond_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AckGetAward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckGetAward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (error_code != other.error_code) return false;
    // RepeatedField equality compares element by element in order, so the same items in a
    // different order make the messages unequal.
    if(!award_list_.Equals(other.award_list_)) return false;
    if (gold != other.gold) return false;
    if (diamond != other.diamond) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (error_code != 0) hash ^= error_code.GetHashCode();
    // The list hash is always mixed in, even for an empty list.
    hash ^= award_list_.GetHashCode();
    if (gold != 0) hash ^= gold.GetHashCode();
    if (diamond != 0) hash ^= diamond.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (error_code != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) error_code);
    }
    // Writes one tag-18 record per element in list order, between fields 1 and 3; an empty list
    // writes nothing.
    award_list_.WriteTo(output, _repeated_award_list_codec);
    if (gold != 0) {
      // Tag 24 is field 3 as a varint, (3 << 3) | 0; tag 32 below is field 4, (4 << 3) | 0.
      output.WriteRawTag(24);
      output.WriteInt32(gold);
    }
    if (diamond != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(diamond);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (error_code != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    // Adds, for each element, 1 tag byte, the varint length and the element's own CalculateSize.
    // Example: one AwardItem of 6 bytes costs 1 + 1 + 6 = 8.
    size += award_list_.CalculateSize(_repeated_award_list_codec);
    if (gold != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(gold);
    }
    if (diamond != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(diamond);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckGetAward other) {
    if (other == null) {
      return;
    }
    if (other.error_code != 0) {
      error_code = other.error_code;
    }
    // Entries from other are appended after the existing ones, not substituted; merging the same
    // message twice doubles the list.
    award_list_.Add(other.award_list_);
    if (other.gold != 0) {
      gold = other.gold;
    }
    if (other.diamond != 0) {
      diamond = other.diamond;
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
          // Writes the backing field directly, keeping numeric codes that have no named ItemError
          // member.
          error_code_ = (global::Protocols.ItemError) input.ReadEnum();
          break;
        }
        case 18: {
          // Each tag-18 record adds one element at the end, so entries may arrive interleaved with
          // other fields and still keep their arrival order.
          award_list_.AddEntriesFrom(input, _repeated_award_list_codec);
          break;
        }
        case 24: {
          // Last occurrence wins for gold and diamond, unlike the list, which accumulates.
          gold = input.ReadInt32();
          break;
        }
        case 32: {
          diamond = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
///*
/// 领取勋章奖励
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class ReqGetMedalAward : pb::IMessage<ReqGetMedalAward> {
  /// <summary>
  /// Request with a single string, medal_id; its bytes have the same layout as ReqGetAward, so the
  /// two can be told apart only by the type the receiver parses into.
  /// </summary>
  private static readonly pb::MessageParser<ReqGetMedalAward> _parser = new pb::MessageParser<ReqGetMedalAward>(() => new ReqGetMedalAward());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqGetMedalAward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[57]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetMedalAward() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetMedalAward(ReqGetMedalAward other) : this() {
    medal_id_ = other.medal_id_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqGetMedalAward Clone() {
    return new ReqGetMedalAward(this);
  }

  /// <summary>Field number for the "medal_id" field.</summary>
  public const int medal_idFieldNumber = 1;
  /// <summary>
  /// Never null; an empty medal_id means the request carries no bytes at all.
  /// </summary>
  private string medal_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string medal_id {
    get { return medal_id_; }
    set {
      medal_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ReqGetMedalAward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqGetMedalAward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (medal_id != other.medal_id) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (medal_id.Length != 0) hash ^= medal_id.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 10 again: field 1, length-delimited.
    if (medal_id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(medal_id);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Example: medal_id "m7" gives 1 tag byte + 1 length byte + 2 bytes = 4.
    if (medal_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(medal_id);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqGetMedalAward other) {
    if (other == null) {
      return;
    }
    if (other.medal_id.Length != 0) {
      // An empty medal_id in other leaves the current id in place.
      medal_id = other.medal_id;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag other than 10 is skipped, so bytes for fields this class lacks do not stop
          // parsing.
          input.SkipLastField();
          break;
        case 10: {
          // Each tag-10 record replaces medal_id, so the last one read is kept.
          medal_id = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
