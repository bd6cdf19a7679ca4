/*
 * Protocol Buffers message classes for five list notifications and a role-creation request with
 * its reply. The five notifications each hold one repeated field "list": MedalData, CampaignData,
 * strings, WingmanData or RankAwardData. Every class works the same way. A static Parser builds an
 * empty instance and fills it through MergeFrom(CodedInputStream). CalculateSize predicts the
 * bytes WriteTo emits. Clone goes through the copy constructor, and Equals with GetHashCode
 * compare field values. Default values (empty list, empty string, zero, Succeed) are never
 * written, so a message with only defaults encodes to zero bytes.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Protocols {

  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class NtfMedalList : pb::IMessage<NtfMedalList> {

    #region 属性定义

    /// <summary>Field number for the "list" field.</summary>
    public const int listFieldNumber = 1;

    #endregion

    #region 构造函数

    /// <summary>
    /// The factory yields a fresh, empty NtfMedalList. Parsing through Parser therefore fills a new
    /// instance via MergeFrom(CodedInputStream) and never touches an existing one.
    /// </summary>
    private static readonly pb::MessageParser<NtfMedalList> _parser = new pb::MessageParser<NtfMedalList>(() => new NtfMedalList());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfMedalList> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position, index 21 in the message types of
      // ProtoShareReflection.Descriptor. The classes below use 22 to 27 in turn, so each class and
      // its index must stay paired, or reflection and JSON output would describe the wrong
      // message.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[21]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The instance-level descriptor forwards to the static one, so an object and its type report
      // the same descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfMedalList() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfMedalList(NtfMedalList other) : this() {
      // The copy gets its own list rather than a shared reference, so adding or removing entries
      // on the copy leaves the source's list unchanged.
      list_ = other.list_.Clone();
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfMedalList Clone() {
      // Clone copies exactly what the copy constructor copies and nothing more.
      return new NtfMedalList(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// Codec for field 1 with the length-delimited wire type: tag 10 is (1 &lt;&lt; 3) | 2. Each
    /// element is written with its own tag 10 and a length prefix, and the case 10 in
    /// MergeFrom(CodedInputStream) must match this value.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.MedalData> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.MedalData.Parser);
    /// <summary>
    /// The list is created with the instance and is never null. The property has no setter, so
    /// callers edit its contents in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.MedalData> list_ = new pbc::RepeatedField<global::Protocols.MedalData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Protocols.MedalData> list {
      get { return list_; }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, and the typed Equals returns false on null, so
      // a different message type never compares equal.
      return Equals(other as NtfMedalList);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfMedalList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so the same MedalData entries in a
      // different order make the messages unequal.
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and XORs in the list's hash, so lists that are equal under Equals
      // also give equal hashes.
      hash ^= list_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // The result is JSON text for logs or the debugger, not the binary form that WriteTo
      // produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each element goes out as tag 10, its length, then its body. An empty list writes no bytes
      // at all.
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Per element the size is one tag byte, the length varint and the body. Two bodies of 3 and
      // 200 bytes give (1+1+3)+(1+2+200) = 208, since a length of 200 needs two varint bytes.
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfMedalList other) {
      // A null source is ignored instead of raising an error.
      if (other == null) {
        return;
      }
      // Entries are appended, not replaced: merging 2 entries into a list of 3 gives 5, and
      // merging the same source twice duplicates its entries.
      list_.Add(other.list_);
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. Empty input leaves the list as it was.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 is skipped and its data dropped, so fields this class does not
            // know are lost if the message is parsed and written out again.
            input.SkipLastField();
            break;
          case 10: {
            // Every occurrence of tag 10 adds to the list, so entries spread through the stream
            // all accumulate in the order they arrive.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class NtfCampaignList : pb::IMessage<NtfCampaignList> {

    #region 属性定义

    /// <summary>Field number for the "list" field.</summary>
    public const int listFieldNumber = 1;

    #endregion

    #region 构造函数

    /// <summary>
    /// The factory gives an empty NtfCampaignList for each parse, the same pattern as NtfMedalList.
    /// </summary>
    private static readonly pb::MessageParser<NtfCampaignList> _parser = new pb::MessageParser<NtfCampaignList>(() => new NtfCampaignList());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfCampaignList> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 22 in the shared message types must keep pointing at this message.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[22]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfCampaignList() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfCampaignList(NtfCampaignList other) : this() {
      // The copy owns a separate list, so edits to either list's membership do not show in the
      // other.
      list_ = other.list_.Clone();
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfCampaignList Clone() {
      return new NtfCampaignList(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// Tag 10 again means field 1, length-delimited, with each CampaignData written as its own
    /// tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.CampaignData> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.CampaignData.Parser);
    /// <summary>
    /// Never null and without a setter; an empty list encodes to nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.CampaignData> list_ = new pbc::RepeatedField<global::Protocols.CampaignData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Protocols.CampaignData> list {
      get { return list_; }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as NtfCampaignList);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfCampaignList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality requires the same CampaignData entries in the same order.
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= list_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfCampaignList other) {
      if (other == null) {
        return;
      }
      // Appends the other's entries, so repeated merges grow the list.
      list_.Add(other.list_);
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Occurrences of tag 10 keep appending; other tags are skipped above.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class NtfBoxList : pb::IMessage<NtfBoxList> {

    #region 属性定义

    /// <summary>Field number for the "list" field.</summary>
    public const int listFieldNumber = 1;

    #endregion

    #region 构造函数

    /// <summary>
    /// Same parser pattern; each parse starts from an empty NtfBoxList.
    /// </summary>
    private static readonly pb::MessageParser<NtfBoxList> _parser = new pb::MessageParser<NtfBoxList>(() => new NtfBoxList());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfBoxList> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 23 in the shared message types.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[23]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfBoxList() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfBoxList(NtfBoxList other) : this() {
      // For a list of strings, a separate list is enough for independence, because C# strings are
      // immutable.
      list_ = other.list_.Clone();
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfBoxList Clone() {
      return new NtfBoxList(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// String codec for field 1, tag 10 = (1 &lt;&lt; 3) | 2. Each string is written as UTF-8 with
    /// a length prefix, one tagged entry per string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_list_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Holds plain strings, not messages. Empty strings are still entries and are still written.
    /// </summary>
    private readonly pbc::RepeatedField<string> list_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> list {
      get { return list_; }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as NtfBoxList);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfBoxList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared in list order, so ["a","b"] differs from ["b","a"].
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= list_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // For the strings "ab" and "cde" the size is (1+1+2)+(1+1+3) = 9: a tag byte, a length byte
      // and the bytes of each string.
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfBoxList other) {
      if (other == null) {
        return;
      }
      // Appends without removing duplicates; a string already present is added again.
      list_.Add(other.list_);
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each tag 10 reads one string and appends it.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class NtfWingmanList : pb::IMessage<NtfWingmanList> {

    #region 属性定义

    /// <summary>Field number for the "list" field.</summary>
    public const int listFieldNumber = 1;

    #endregion

    #region 构造函数

    /// <summary>
    /// Same parser pattern; each parse fills a fresh NtfWingmanList.
    /// </summary>
    private static readonly pb::MessageParser<NtfWingmanList> _parser = new pb::MessageParser<NtfWingmanList>(() => new NtfWingmanList());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfWingmanList> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 24 in the shared message types.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[24]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfWingmanList() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfWingmanList(NtfWingmanList other) : this() {
      // The new list is separate from the source's, so later changes to membership stay local.
      list_ = other.list_.Clone();
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfWingmanList Clone() {
      return new NtfWingmanList(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// Tag 10 = field 1, length-delimited; each WingmanData is one tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.WingmanData> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.WingmanData.Parser);
    /// <summary>
    /// Created with the instance and never null; there is no setter, so contents are edited in
    /// place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.WingmanData> list_ = new pbc::RepeatedField<global::Protocols.WingmanData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Protocols.WingmanData> list {
      get { return list_; }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as NtfWingmanList);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfWingmanList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Unequal if the lists differ in length, order or any element.
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= list_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfWingmanList other) {
      if (other == null) {
        return;
      }
      // Merging appends; it never removes or replaces existing WingmanData entries.
      list_.Add(other.list_);
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Entries from every occurrence of tag 10 accumulate; unknown tags are dropped.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class NtfRankAwardList : pb::IMessage<NtfRankAwardList> {

    #region 属性定义

    /// <summary>Field number for the "list" field.</summary>
    public const int listFieldNumber = 1;

    #endregion

    #region 构造函数

    /// <summary>
    /// Same parser pattern; each parse fills a fresh NtfRankAwardList.
    /// </summary>
    private static readonly pb::MessageParser<NtfRankAwardList> _parser = new pb::MessageParser<NtfRankAwardList>(() => new NtfRankAwardList());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfRankAwardList> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 25 in the shared message types.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[25]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRankAwardList() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRankAwardList(NtfRankAwardList other) : this() {
      // The copy owns its list, so edits to its membership do not reach the source.
      list_ = other.list_.Clone();
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRankAwardList Clone() {
      return new NtfRankAwardList(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// Tag 10 = field 1, length-delimited; each RankAwardData is one tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.RankAwardData> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protocols.RankAwardData.Parser);
    /// <summary>
    /// Never null; an empty list makes the whole message encode to zero bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.RankAwardData> list_ = new pbc::RepeatedField<global::Protocols.RankAwardData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Protocols.RankAwardData> list {
      get { return list_; }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as NtfRankAwardList);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfRankAwardList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Entries are compared in order, one by one.
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= list_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfRankAwardList other) {
      if (other == null) {
        return;
      }
      // The other's entries go after this message's own, so their order is kept at the end of the
      // list.
      list_.Add(other.list_);
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each tag 10 adds entries; tags from unknown fields are skipped and lost.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class ReqCreateRole : pb::IMessage<ReqCreateRole> {

    #region 属性定义

    /// <summary>Field number for the "name" field.</summary>
    public const int nameFieldNumber = 1;
    /// <summary>Field number for the "sex" field.</summary>
    public const int sexFieldNumber = 2;
    /// <summary>Field number for the "avatar" field.</summary>
    public const int avatarFieldNumber = 3;
    /// <summary>Field number for the "vehicle_id" field.</summary>
    public const int vehicle_idFieldNumber = 4;

    #endregion

    #region 构造函数

    /// <summary>
    /// Each parse starts from a ReqCreateRole whose strings are empty and whose sex is 0.
    /// </summary>
    private static readonly pb::MessageParser<ReqCreateRole> _parser = new pb::MessageParser<ReqCreateRole>(() => new ReqCreateRole());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqCreateRole> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 26 in the shared message types.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[26]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqCreateRole() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqCreateRole(ReqCreateRole other) : this() {
      // Plain field assignment is a full copy here, because the fields are immutable strings and
      // an int.
      name_ = other.name_;
      sex_ = other.sex_;
      avatar_ = other.avatar_;
      vehicle_id_ = other.vehicle_id_;
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqCreateRole Clone() {
      return new ReqCreateRole(this);
    }

    #endregion

    #region 属性

    /// <summary>
    /// The string fields start as "" rather than null, and their setters reject null, so the Length
    /// checks below never meet null.
    /// </summary>
    private string name_ = "";
    private int sex_;
    private string avatar_ = "";
    private string vehicle_id_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string name {
      get { return name_; }
      set {
        // CheckNotNull throws on null, so assigning null to name fails immediately instead of at
        // encoding time.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int sex {
      get { return sex_; }
      set {
        // Any int is accepted with no range check. Only 0 is treated as unset and left off the
        // wire.
        sex_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string avatar {
      get { return avatar_; }
      set {
        // As with name, null is rejected and "" means unset.
        avatar_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string vehicle_id {
      get { return vehicle_id_; }
      set {
        // Null is rejected; an empty vehicle_id is not written.
        vehicle_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ReqCreateRole);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqCreateRole other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares contents ordinally, so case or any character difference makes the
      // messages unequal.
      if (name != other.name) return false;
      if (sex != other.sex) return false;
      if (avatar != other.avatar) return false;
      if (vehicle_id != other.vehicle_id) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default value are skipped, so an all-default message hashes to 1. Each set
      // field XORs its own hash in.
      if (name.Length != 0) hash ^= name.GetHashCode();
      if (sex != 0) hash ^= sex.GetHashCode();
      if (avatar.Length != 0) hash ^= avatar.GetHashCode();
      if (vehicle_id.Length != 0) hash ^= vehicle_id.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are (field << 3) | wire type: name 10 = (1<<3)|2, sex 16 = (2<<3)|0 as a varint,
      // avatar 26 = (3<<3)|2, vehicle_id 34 = (4<<3)|2. The fields are written in field-number
      // order.
      if (name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(name);
      }
      // sex is written only when non-zero. A negative value is sign-extended to a 10-byte varint.
      if (sex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(sex);
      }
      if (avatar.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(avatar);
      }
      if (vehicle_id.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(vehicle_id);
      }
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (name.Length != 0) {
        // The 1 is the single tag byte; ComputeStringSize adds the length prefix and the UTF-8
        // bytes. For name "abc" that gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(name);
      }
      if (sex != 0) {
        // For sex = 1 the size is 1 + 1 = 2. For sex = -1 it is 1 + 10 = 11, because negative
        // int32 values take ten varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(sex);
      }
      if (avatar.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(avatar);
      }
      if (vehicle_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(vehicle_id);
      }
      // Must agree with WriteTo field for field, because the same default checks decide what is
      // counted and what is written.
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqCreateRole other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can set a field but can never clear name
      // back to "" or sex back to 0.
      if (other.name.Length != 0) {
        name = other.name;
      }
      if (other.sex != 0) {
        sex = other.sex;
      }
      if (other.avatar.Length != 0) {
        avatar = other.avatar;
      }
      if (other.vehicle_id.Length != 0) {
        vehicle_id = other.vehicle_id;
      }
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // If a field appears more than once, each read overwrites the last, so the final occurrence
      // wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with unknown tags are skipped and dropped, not kept for re-encoding.
            input.SkipLastField();
            break;
          case 10: {
            // ReadString decodes the length-prefixed UTF-8 bytes and assigns them through the
            // property.
            name = input.ReadString();
            break;
          }
          case 16: {
            // The varint is read as a signed 32-bit value, matching how WriteTo encoded it.
            sex = input.ReadInt32();
            break;
          }
          case 26: {
            avatar = input.ReadString();
            break;
          }
          case 34: {
            vehicle_id = input.ReadString();
            break;
          }
        }
      }
    }
    #endregion
  }
  /// <summary>
  /// 类定义
  /// </summary>
  public sealed class AckCreateRole : pb::IMessage<AckCreateRole> {

    #region 属性定义

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// error_code_ starts at Succeed, which is its default and is not written to the wire.
    /// </summary>
    private global::Protocols.RenameError error_code_ = global::Protocols.RenameError.Succeed;
    /// <summary>Field number for the "error_result" field.</summary>
    public const int error_resultFieldNumber = 2;

    #endregion

    #region 构造函数

    /// <summary>
    /// Each parse starts from an AckCreateRole holding Succeed and an empty error_result.
    /// </summary>
    private static readonly pb::MessageParser<AckCreateRole> _parser = new pb::MessageParser<AckCreateRole>(() => new AckCreateRole());

    /// <summary>
    /// 静态解析器
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AckCreateRole> Parser { get { return _parser; } }

    /// <summary>
    /// 静态描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 27 in the shared message types.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[27]; }
    }

    /// <summary>
    /// 获取消息描述信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckCreateRole() {}

    /// <summary>
    /// 构造函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckCreateRole(AckCreateRole other) : this() {
      // The enum and the immutable string are copied by assignment, which gives a full independent
      // copy.
      error_code_ = other.error_code_;
      error_result_ = other.error_result_;
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckCreateRole Clone() {
      return new AckCreateRole(this);
    }

    #endregion

    #region 属性

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.RenameError error_code {
      get { return error_code_; }
      set {
        // There is no range check: any value cast to RenameError is stored, including numbers with
        // no named member.
        error_code_ = value;
      }
    }

    /// <summary>
    /// Starts as "" and rejects null through the setter, so the Length checks further down are safe
    /// from null.
    /// </summary>
    private string error_result_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string error_result {
      get { return error_result_; }
      set {
        error_result_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    #endregion

    #region 消息解析

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AckCreateRole);
    }

    /// <summary>
    /// 匹配是否是同类对象
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AckCreateRole other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both the code and the text must match; the same code with different error_result text
      // counts as unequal.
      if (error_code != other.error_code) return false;
      if (error_result != other.error_result) return false;
      return true;
    }

    /// <summary>
    /// 获取 Hash code
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Succeed and an empty string add nothing, so a default reply hashes to 1.
      if (error_code != global::Protocols.RenameError.Succeed) hash ^= error_code.GetHashCode();
      if (error_result.Length != 0) hash ^= error_result.GetHashCode();
      return hash;
    }

    /// <summary>
    /// ToString 直接返回 JSON 格式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// 将类信息 写入 CodedOutputStream
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Succeed is the default and is left off the wire, so the receiver cannot tell it apart
      // from an absent error code.
      if (error_code != global::Protocols.RenameError.Succeed) {
        // Tag 8 is (1 << 3) | 0, field 1 with the varint wire type.
        output.WriteRawTag(8);
        // The enum goes out as its int value; a negative value would be sign-extended to ten
        // bytes.
        output.WriteEnum((int) error_code);
      }
      if (error_result.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteString(error_result);
      }
    }

    /// <summary>
    /// 序列化后字节数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (error_code != global::Protocols.RenameError.Succeed) {
        // A RenameError with value 3 costs 1 + 1 = 2 bytes; values of 128 or more need a second
        // varint byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      if (error_result.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes of the text.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(error_result);
      }
      return size;
    }

    /// <summary>
    /// 合并类信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AckCreateRole other) {
      if (other == null) {
        return;
      }
      // Only non-default values are copied. A merge therefore cannot reset error_code to Succeed
      // or error_result to empty.
      if (other.error_code != global::Protocols.RenameError.Succeed) {
        error_code = other.error_code;
      }
      if (other.error_result.Length != 0) {
        // The text is copied only when non-empty, following the rule in the comment above.
        error_result = other.error_result;
      }
    }

    /// <summary>
    /// 从 pb::CodedInputStream 解析并合并至当前类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with unknown tags are skipped, so fields added to the reply later but unknown
            // here are dropped.
            input.SkipLastField();
            break;
          case 8: {
            // The numeric value is cast without checking, so a code with no named RenameError
            // member is kept as a bare number. It is stored in the field directly, which has the
            // same effect as the property here because the setter does no checks.
            error_code_ = (global::Protocols.RenameError) input.ReadEnum();
            break;
          }
          case 18: {
            // If error_result appears more than once, the last occurrence overwrites the earlier
            // ones.
            error_result = input.ReadString();
            break;
          }
        }
      }
    }
    #endregion
  }
  #endregion Designer generated code
}
