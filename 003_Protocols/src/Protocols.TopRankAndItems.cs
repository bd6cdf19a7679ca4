/*
 * Defines five protocol buffer message types on the Google.Protobuf runtime: AckTopRank (an enum
 * plus a list of TopRankInfo messages), ReqBuyItem and AckBuyItem (strings, enums and int32
 * values), and ReqSetEmojis and AckSetEmojis (one field each). Each type works the same way. A
 * static parser creates an empty instance, and MergeFrom(CodedInputStream) fills it by reading
 * tags until the input ends. WriteTo emits only fields whose value is not zero or the empty
 * string, and CalculateSize must predict the byte count of that same output. Descriptors are
 * looked up by position in the shared reflection descriptor, so those positions track the message
 * order there.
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
/// Holds one GameSubMode value and a repeated list of TopRankInfo messages; both start at their
/// defaults (0 and an empty list), which is also what an empty input decodes to.
/// </summary>
public sealed class AckTopRank : pb::IMessage<AckTopRank> {
  /// <summary>
  /// The factory lambda gives the parser a fresh empty instance for each parse, which
  /// MergeFrom(CodedInputStream) then fills; Parser exposes this single shared parser.
  /// </summary>
  private static readonly pb::MessageParser<AckTopRank> _parser = new pb::MessageParser<AckTopRank>(() => new AckTopRank());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckTopRank> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The index is this message's position in the shared file descriptor's message list;
    // reflection and JSON formatting describe the wrong type if it stops matching that order.
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[41]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface member so code holding only an IMessage reaches the same static
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckTopRank() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckTopRank(AckTopRank other) : this() {
    // The enum copies by value, while the list is cloned so the copy and the source never share
    // one RepeatedField and later additions to one don't show in the other.
    rank_type_ = other.rank_type_;
    list_ = other.list_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckTopRank Clone() {
    return new AckTopRank(this);
  }

  /// <summary>Field number for the "rank_type" field.</summary>
  public const int rank_typeFieldNumber = 1;
  /// <summary>
  /// Zero is the default here, and WriteTo, CalculateSize, GetHashCode and MergeFrom(AckTopRank)
  /// all treat zero as unset and skip it.
  /// </summary>
  private global::Protocols.GameSubMode rank_type_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.GameSubMode rank_type {
    get { return rank_type_; }
    set {
      rank_type_ = value;
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int listFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18, so each entry
  /// goes out as its own tag followed by a length-prefixed TopRankInfo.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protocols.TopRankInfo> _repeated_list_codec
      = pb::FieldCodec.ForMessage(18, global::Protocols.TopRankInfo.Parser);
  /// <summary>
  /// Readonly and exposed without a setter, so the list is never null and callers add, remove or
  /// clear entries instead of replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protocols.TopRankInfo> list_ = new pbc::RepeatedField<global::Protocols.TopRankInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Protocols.TopRankInfo> list {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AckTopRank);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckTopRank other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The enum compares by value and the lists compare element by element in order, so the same
    // entries in a different order make the messages unequal.
    if (rank_type != other.rank_type) return false;
    if(!list_.Equals(other.list_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Starts at 1 and XORs in the hash of each non-zero field; the list's hash is always mixed in,
    // even when it is empty. Equal messages hash alike because the same fields decide both.
    if (rank_type != 0) hash ^= rank_type.GetHashCode();
    hash ^= list_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text through the library formatter, for logging and debugging
    // rather than for the wire.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Field 1 as a varint: tag 8 = (1 << 3) | 0. A zero sub-mode writes nothing, and a reader then
    // keeps its own default of 0.
    if (rank_type != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) rank_type);
    }
    // Each entry gets its own tag 18 header; an empty list writes no bytes.
    list_.WriteTo(output, _repeated_list_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (rank_type != 0) {
      // One byte for tag 8 plus the varint length of the value, so rank_type 3 costs 1 + 1 = 2
      // bytes. These conditions must stay in step with WriteTo, since callers size buffers from
      // this result.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) rank_type);
    }
    size += list_.CalculateSize(_repeated_list_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckTopRank other) {
    if (other == null) {
      return;
    }
    // Only a non-zero sub-mode overwrites the current one, so merging a message whose rank_type is
    // 0 keeps this message's value.
    if (other.rank_type != 0) {
      rank_type = other.rank_type;
    }
    // Entries are appended after the existing ones rather than replacing them: 2 existing entries
    // merged with 3 others give a list of 5.
    list_.Add(other.list_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order,
    // and a repeated tag overwrites a scalar or appends to the list.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not kept anywhere, so writing the message back out leaves
          // those fields behind.
          input.SkipLastField();
          break;
        case 8: {
          // Assigns the backing field directly through a cast, so an enum number this side doesn't
          // define is still kept as its raw integer.
          rank_type_ = (global::Protocols.GameSubMode) input.ReadEnum();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds the entries read at that point, so the list is rebuilt
          // in the order the entries were received.
          list_.AddEntriesFrom(input, _repeated_list_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Carries one string, two enum values and four int32 values. No field is repeated or a message, so
/// copy, compare, size and merge all work field by field with zero or the empty string as the
/// default.
/// </summary>
public sealed class ReqBuyItem : pb::IMessage<ReqBuyItem> {
  private static readonly pb::MessageParser<ReqBuyItem> _parser = new pb::MessageParser<ReqBuyItem>(() => new ReqBuyItem());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqBuyItem> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[42]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqBuyItem() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqBuyItem(ReqBuyItem other) : this() {
    // Every field is an enum, an int or an immutable string, so plain assignment yields a fully
    // independent copy.
    shop_id_ = other.shop_id_;
    type_ = other.type_;
    item_package_ = other.item_package_;
    gold_price_ = other.gold_price_;
    diamond_price_ = other.diamond_price_;
    currency_price_ = other.currency_price_;
    num_ = other.num_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqBuyItem Clone() {
    return new ReqBuyItem(this);
  }

  /// <summary>Field number for the "shop_id" field.</summary>
  public const int shop_idFieldNumber = 1;
  private string shop_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string shop_id {
    get { return shop_id_; }
    set {
      // CheckNotNull throws on null, which keeps shop_id_ non-null so the .Length checks in
      // WriteTo, CalculateSize, GetHashCode and MergeFrom never dereference null.
      shop_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int typeFieldNumber = 2;
  private global::Protocols.ItemType type_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemType type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "item_package" field.</summary>
  public const int item_packageFieldNumber = 3;
  private global::Protocols.ItemPackage item_package_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemPackage item_package {
    get { return item_package_; }
    set {
      item_package_ = value;
    }
  }

  /// <summary>Field number for the "gold_price" field.</summary>
  public const int gold_priceFieldNumber = 4;
  /// <summary>
  /// A plain int32 defaulting to 0; negative values are accepted and serialize as ten-byte varints,
  /// like the other int32 fields here.
  /// </summary>
  private int gold_price_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int gold_price {
    get { return gold_price_; }
    set {
      gold_price_ = value;
    }
  }

  /// <summary>Field number for the "diamond_price" field.</summary>
  public const int diamond_priceFieldNumber = 5;
  private int diamond_price_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int diamond_price {
    get { return diamond_price_; }
    set {
      diamond_price_ = value;
    }
  }

  /// <summary>Field number for the "currency_price" field.</summary>
  public const int currency_priceFieldNumber = 6;
  private int currency_price_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int currency_price {
    get { return currency_price_; }
    set {
      currency_price_ = value;
    }
  }

  /// <summary>Field number for the "num" field.</summary>
  public const int numFieldNumber = 7;
  private int num_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int num {
    get { return num_; }
    set {
      num_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ReqBuyItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqBuyItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings compare by content with the != operator, not by reference.
    if (shop_id != other.shop_id) return false;
    if (type != other.type) return false;
    if (item_package != other.item_package) return false;
    if (gold_price != other.gold_price) return false;
    if (diamond_price != other.diamond_price) return false;
    if (currency_price != other.currency_price) return false;
    if (num != other.num) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The empty string is skipped like a zero field, so an unset shop_id leaves the hash
    // unchanged, matching how WriteTo leaves it out.
    if (shop_id.Length != 0) hash ^= shop_id.GetHashCode();
    if (type != 0) hash ^= type.GetHashCode();
    if (item_package != 0) hash ^= item_package.GetHashCode();
    if (gold_price != 0) hash ^= gold_price.GetHashCode();
    if (diamond_price != 0) hash ^= diamond_price.GetHashCode();
    if (currency_price != 0) hash ^= currency_price.GetHashCode();
    if (num != 0) hash ^= num.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tags follow (field << 3) | wire type: 10 for the length-delimited string at field 1, then
    // 16, 24, 32, 40, 48 and 56 for the varint fields 2 to 7. Fields go out in field-number order,
    // and each zero or empty one is omitted.
    if (shop_id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(shop_id);
    }
    if (type != 0) {
      output.WriteRawTag(16);
      output.WriteEnum((int) type);
    }
    if (item_package != 0) {
      output.WriteRawTag(24);
      output.WriteEnum((int) item_package);
    }
    if (gold_price != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(gold_price);
    }
    if (diamond_price != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(diamond_price);
    }
    if (currency_price != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(currency_price);
    }
    if (num != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(num);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (shop_id.Length != 0) {
      // ComputeStringSize counts the UTF-8 bytes plus their varint length prefix, so shop_id "abc"
      // adds 1 tag byte + 1 length byte + 3 data bytes = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(shop_id);
    }
    if (type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) type);
    }
    if (item_package != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) item_package);
    }
    if (gold_price != 0) {
      // A gold_price of 200 needs two varint bytes because it exceeds 127, so this adds 1 + 2 = 3;
      // a negative price adds 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(gold_price);
    }
    if (diamond_price != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(diamond_price);
    }
    if (currency_price != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(currency_price);
    }
    if (num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(num);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqBuyItem other) {
    if (other == null) {
      return;
    }
    // Only non-default source values are copied, so a merge can't reset a field to 0 or empty:
    // merging num 0 over num 5 leaves 5.
    if (other.shop_id.Length != 0) {
      shop_id = other.shop_id;
    }
    if (other.type != 0) {
      type = other.type;
    }
    if (other.item_package != 0) {
      item_package = other.item_package;
    }
    if (other.gold_price != 0) {
      gold_price = other.gold_price;
    }
    if (other.diamond_price != 0) {
      diamond_price = other.diamond_price;
    }
    if (other.currency_price != 0) {
      currency_price = other.currency_price;
    }
    if (other.num != 0) {
      num = other.num;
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
          // The string goes through the property setter, so the same null check applies to decoded
          // input.
          shop_id = input.ReadString();
          break;
        }
        case 16: {
          // Enums are stored straight into the backing field with a cast, keeping numbers that
          // ItemType doesn't name.
          type_ = (global::Protocols.ItemType) input.ReadEnum();
          break;
        }
        case 24: {
          item_package_ = (global::Protocols.ItemPackage) input.ReadEnum();
          break;
        }
        case 32: {
          // A negative number written as a ten-byte varint reads back as the same negative int32.
          gold_price = input.ReadInt32();
          break;
        }
        case 40: {
          diamond_price = input.ReadInt32();
          break;
        }
        case 48: {
          currency_price = input.ReadInt32();
          break;
        }
        case 56: {
          num = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Carries an ItemError code, a string, an ItemType value and two int32 values. It follows
/// ReqBuyItem's field-wise copy, compare, size and merge rules, but its numbering differs: shop_id
/// is field 2 here (tag 18), not field 1.
/// </summary>
public sealed class AckBuyItem : pb::IMessage<AckBuyItem> {
  private static readonly pb::MessageParser<AckBuyItem> _parser = new pb::MessageParser<AckBuyItem>(() => new AckBuyItem());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckBuyItem> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[43]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckBuyItem() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckBuyItem(AckBuyItem other) : this() {
    // Plain assignment is enough because every field is a value type or an immutable string.
    error_code_ = other.error_code_;
    shop_id_ = other.shop_id_;
    item_type_ = other.item_type_;
    gold_ = other.gold_;
    diamond_ = other.diamond_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckBuyItem Clone() {
    return new AckBuyItem(this);
  }

  /// <summary>Field number for the "error_code" field.</summary>
  public const int error_codeFieldNumber = 1;
  /// <summary>
  /// A code of 0 is never written and reads back as 0, so a receiver sees ItemError's zero member
  /// whenever the sender left this field unset.
  /// </summary>
  private global::Protocols.ItemError error_code_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemError error_code {
    get { return error_code_; }
    set {
      error_code_ = value;
    }
  }

  /// <summary>Field number for the "shop_id" field.</summary>
  public const int shop_idFieldNumber = 2;
  private string shop_id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string shop_id {
    get { return shop_id_; }
    set {
      // The null check keeps the Length tests below from failing on a null string.
      shop_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "item_type" field.</summary>
  public const int item_typeFieldNumber = 3;
  private global::Protocols.ItemType item_type_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Protocols.ItemType item_type {
    get { return item_type_; }
    set {
      item_type_ = value;
    }
  }

  /// <summary>Field number for the "gold" field.</summary>
  public const int goldFieldNumber = 4;
  private int gold_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int gold {
    get { return gold_; }
    set {
      gold_ = value;
    }
  }

  /// <summary>Field number for the "diamond" field.</summary>
  public const int diamondFieldNumber = 5;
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
    return Equals(other as AckBuyItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckBuyItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (error_code != other.error_code) return false;
    if (shop_id != other.shop_id) return false;
    if (item_type != other.item_type) return false;
    if (gold != other.gold) return false;
    if (diamond != other.diamond) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Each field is mixed in only when it differs from its default, so a fresh instance hashes to
    // 1.
    if (error_code != 0) hash ^= error_code.GetHashCode();
    if (shop_id.Length != 0) hash ^= shop_id.GetHashCode();
    if (item_type != 0) hash ^= item_type.GetHashCode();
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
    // error_code goes first with tag 8, shop_id with tag 18 as length-delimited field 2, then
    // item_type, gold and diamond with varint tags 24, 32 and 40.
    if (error_code != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) error_code);
    }
    if (shop_id.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(shop_id);
    }
    if (item_type != 0) {
      output.WriteRawTag(24);
      output.WriteEnum((int) item_type);
    }
    if (gold != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(gold);
    }
    if (diamond != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(diamond);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (error_code != 0) {
      // Must mirror WriteTo field for field: an error_code of 1 with every other field unset gives
      // a total size of 1 + 1 = 2.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    if (shop_id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(shop_id);
    }
    if (item_type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) item_type);
    }
    if (gold != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(gold);
    }
    if (diamond != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(diamond);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckBuyItem other) {
    if (other == null) {
      return;
    }
    // Merging copies only non-default values, so a source with error_code 0 cannot clear an error
    // already set here.
    if (other.error_code != 0) {
      error_code = other.error_code;
    }
    if (other.shop_id.Length != 0) {
      shop_id = other.shop_id;
    }
    if (other.item_type != 0) {
      item_type = other.item_type;
    }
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
          // The cast keeps any numeric code, including values ItemError doesn't define.
          error_code_ = (global::Protocols.ItemError) input.ReadEnum();
          break;
        }
        case 18: {
          // Tag 18 here is shop_id because this message puts the string at field 2.
          shop_id = input.ReadString();
          break;
        }
        case 24: {
          item_type_ = (global::Protocols.ItemType) input.ReadEnum();
          break;
        }
        case 32: {
          gold = input.ReadInt32();
          break;
        }
        case 40: {
          // A later tag 40 in the same input overwrites an earlier one, so the last diamond value
          // read wins.
          diamond = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Wraps a single string, emoji_ids, sent as length-delimited field 1; this type carries the text
/// as given and doesn't split or check its contents.
/// </summary>
public sealed class ReqSetEmojis : pb::IMessage<ReqSetEmojis> {
  private static readonly pb::MessageParser<ReqSetEmojis> _parser = new pb::MessageParser<ReqSetEmojis>(() => new ReqSetEmojis());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReqSetEmojis> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[44]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetEmojis() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetEmojis(ReqSetEmojis other) : this() {
    // Sharing the reference is enough for an independent copy because strings are immutable.
    emoji_ids_ = other.emoji_ids_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReqSetEmojis Clone() {
    return new ReqSetEmojis(this);
  }

  /// <summary>Field number for the "emoji_ids" field.</summary>
  public const int emoji_idsFieldNumber = 1;
  private string emoji_ids_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string emoji_ids {
    get { return emoji_ids_; }
    set {
      // Rejecting null keeps emoji_ids_ usable in the Length checks throughout this class.
      emoji_ids_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ReqSetEmojis);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReqSetEmojis other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (emoji_ids != other.emoji_ids) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty emoji_ids leaves the hash at 1, the same as a freshly built instance.
    if (emoji_ids.Length != 0) hash ^= emoji_ids.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty string writes no bytes, so a ReqSetEmojis with empty emoji_ids serializes to zero
    // bytes.
    if (emoji_ids.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(emoji_ids);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (emoji_ids.Length != 0) {
      // Tag byte 10 plus the length prefix and UTF-8 bytes of the text.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(emoji_ids);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReqSetEmojis other) {
    if (other == null) {
      return;
    }
    if (other.emoji_ids.Length != 0) {
      // A non-empty source replaces the whole string; the texts are not combined.
      emoji_ids = other.emoji_ids;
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
          // If tag 10 appears more than once, the last string read replaces the earlier ones.
          emoji_ids = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Carries only an ItemError code as field 1; with a code of 0, CalculateSize returns 0 and WriteTo
/// writes nothing.
/// </summary>
public sealed class AckSetEmojis : pb::IMessage<AckSetEmojis> {
  private static readonly pb::MessageParser<AckSetEmojis> _parser = new pb::MessageParser<AckSetEmojis>(() => new AckSetEmojis());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AckSetEmojis> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[45]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetEmojis() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetEmojis(AckSetEmojis other) : this() {
    // One enum field, so copying the value gives an independent instance.
    error_code_ = other.error_code_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AckSetEmojis Clone() {
    return new AckSetEmojis(this);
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AckSetEmojis);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AckSetEmojis other) {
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
    // Only a non-zero code changes the starting hash of 1.
    if (error_code != 0) hash ^= error_code.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 8 is field 1 as a varint; the code is written as its integer value.
    if (error_code != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) error_code);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (error_code != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AckSetEmojis other) {
    if (other == null) {
      return;
    }
    // A zero code in the source leaves this message's code unchanged.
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
          // Stored with a cast into the backing field, so unknown code numbers survive a round
          // trip.
          error_code_ = (global::Protocols.ItemError) input.ReadEnum();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
