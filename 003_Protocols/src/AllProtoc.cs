#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;



namespace Protocols {

  #region Messages

  /// <summary>
  /// Holds a LoginError, worldsvr_ip, worldsvr_port, id and token as fields 1 to 5. Every field is
  /// a scalar, an enum or a string, so the class holds no nested messages or lists.
  /// </summary>
  public sealed class AckLogin : pb::IMessage<AckLogin> {

    #region Static

    /// <summary>
    /// One parser is shared per class. Its factory lambda supplies the empty instance that parsing
    /// merges bytes into, so a parsed message starts with every field at its default.
    /// </summary>
    private static readonly pb::MessageParser<AckLogin> _parser = new pb::MessageParser<AckLogin>(() => new AckLogin());

    /// <summary>
    /// This attribute makes the debugger step over these members when Just My Code is enabled; it
    /// does not change runtime behaviour.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AckLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 16 must match this message's position in the descriptor's MessageTypes list; the
      // other classes use 17 to 21. Reflection-based code such as the JSON formatter reads the
      // field list through this descriptor.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[16]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckLogin(AckLogin other) : this() {
      // Copies backing fields directly. Strings are immutable in .NET, so sharing them still
      // leaves the clone independent of the original.
      error_code_ = other.error_code_;
      worldsvr_ip_ = other.worldsvr_ip_;
      worldsvr_port_ = other.worldsvr_port_;
      id_ = other.id_;
      token_ = other.token_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckLogin Clone() {
      return new AckLogin(this);
    }

    #endregion

    #region Properties
    /// <summary>
    /// Field number 1 and wire type 0 (varint) form the tag byte used in WriteTo and MergeFrom: (1
    /// &lt;&lt; 3) | 0 = 8. Changing the number on one side only breaks compatibility with peers.
    /// </summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// Zero is the unset value: an enum holding 0 is never written and never overrides another
    /// value in a merge.
    /// </summary>
    private global::Protocols.LoginError error_code_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.LoginError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    public const int worldsvr_ipFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks below never meet null.
    /// </summary>
    private string worldsvr_ip_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string worldsvr_ip {
      get { return worldsvr_ip_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule the
        // Length checks depend on. To clear the field, assign the empty string.
        worldsvr_ip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int worldsvr_portFieldNumber = 3;
    private int worldsvr_port_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int worldsvr_port {
      get { return worldsvr_port_; }
      set {
        worldsvr_port_ = value;
      }
    }

    public const int idFieldNumber = 4;
    private long id_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public const int tokenFieldNumber = 5;
    private string token_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string token {
      get { return token_; }
      set {
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The explicit IMessage.Descriptor lets code that holds only the interface reach the same
    /// static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AckLogin);
    }

    /// <summary>
    /// Compares every field by value, defaults included. String == is ordinal, so values that
    /// differ only in case make the messages unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AckLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (error_code != other.error_code) return false;
      if (worldsvr_ip != other.worldsvr_ip) return false;
      if (worldsvr_port != other.worldsvr_port) return false;
      if (id != other.id) return false;
      if (token != other.token) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so equal messages hash alike and an
      // all-default message hashes to 1.
      int hash = 1;
      if (error_code != 0) hash ^= error_code.GetHashCode();
      if (worldsvr_ip.Length != 0) hash ^= worldsvr_ip.GetHashCode();
      if (worldsvr_port != 0) hash ^= worldsvr_port.GetHashCode();
      if (id != 0L) hash ^= id.GetHashCode();
      if (token.Length != 0) hash ^= token.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not as wire bytes.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the fields in ascending number order, each as a tag byte followed by its value, and
    /// skips defaults. An all-default message therefore writes zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (error_code != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
      if (worldsvr_ip.Length != 0) {
        // 18 = (2 << 3) | 2 marks field 2 as length-delimited. WriteString emits a varint byte
        // count and then the UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(worldsvr_ip);
      }
      if (worldsvr_port != 0) {
        // 24 = (3 << 3) | 0. WriteInt32 sign-extends negative values, so a negative port costs 10
        // bytes on the wire.
        output.WriteRawTag(24);
        output.WriteInt32(worldsvr_port);
      }
      if (id != 0L) {
        // 32 = (4 << 3) | 0, a 64-bit varint.
        output.WriteRawTag(32);
        output.WriteInt64(id);
      }
      if (token.Length != 0) {
        // 42 = (5 << 3) | 2, length-delimited like worldsvr_ip.
        output.WriteRawTag(42);
        output.WriteString(token);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must mirror WriteTo exactly, with the same fields and the same skip conditions. Each
      // leading 1 is the tag byte, which fits in one byte for field numbers up to 15. For example,
      // worldsvr_port = 8000 needs a two-byte varint and adds 1 + 2 = 3, and token "abc" adds 1 +
      // (1 length byte + 3) = 5.
      int size = 0;
      if (error_code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      if (worldsvr_ip.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(worldsvr_ip);
      }
      if (worldsvr_port != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(worldsvr_port);
      }
      if (id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(token);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AckLogin other) {
      // A null source does nothing rather than throwing.
      if (ReferenceEquals(other, null)) {
        return;
      }
      // Only non-default source fields overwrite, so a zero or empty value in other cannot clear a
      // field already set here. For example, merging worldsvr_port = 0 into a message with 8000
      // keeps 8000.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
      if (other.worldsvr_ip.Length != 0) {
        worldsvr_ip = other.worldsvr_ip;
      }
      if (other.worldsvr_port != 0) {
        worldsvr_port = other.worldsvr_port;
      }
      if (other.id != 0L) {
        id = other.id;
      }
      if (other.token.Length != 0) {
        token = other.token;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input or of the current length limit.
      // If a field appears twice in the bytes, the later value overwrites the earlier, so the last
      // occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded, including a known field number sent with
          // another wire type (such as 10 for field 1). They are not kept, so WriteTo never writes
          // them back out.
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Assigns the backing field directly. The cast keeps any integer, so a number outside
            // LoginError's declared members is stored unchanged.
            error_code_ = (global::Protocols.LoginError) input.ReadEnum();
            break;
          }
          case 18: {
            worldsvr_ip = input.ReadString();
            break;
          }
          case 24: {
            worldsvr_port = input.ReadInt32();
            break;
          }
          case 32: {
            id = input.ReadInt64();
            break;
          }
          case 42: {
            token = input.ReadString();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Carries a single ConnectError as field 1. With the code at 0 it serializes to zero bytes, and
  /// an empty payload parses back to error_code 0.
  /// </summary>
  public sealed class NtfRepeatLogin : pb::IMessage<NtfRepeatLogin> {

    #region Static

    private static readonly pb::MessageParser<NtfRepeatLogin> _parser = new pb::MessageParser<NtfRepeatLogin>(() => new NtfRepeatLogin());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<NtfRepeatLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 17 in the same descriptor used by AckLogin's 16.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[17]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRepeatLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRepeatLogin(NtfRepeatLogin other) : this() {
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public NtfRepeatLogin Clone() {
      return new NtfRepeatLogin(this);
    }

    #endregion

    #region Properties
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// The same zero-is-unset rule applies: 0 is both the default and the value that is never sent.
    /// </summary>
    private global::Protocols.ConnectError error_code_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.ConnectError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as NtfRepeatLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(NtfRepeatLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (error_code != other.error_code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // An unset message hashes to the seed, 1.
      if (error_code != 0) hash ^= error_code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (error_code != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // One tag byte plus the enum varint. For example, a code of 3 gives 1 + 1 = 2 bytes, while
        // a negative enum number takes 10 bytes, as an Int32 does.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(NtfRepeatLogin other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      // A zero code in other leaves this message's code untouched.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The cast stores any received number, including ones ConnectError does not declare.
            error_code_ = (global::Protocols.ConnectError) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Holds account (field 1, string), phoneNumber (field 2, string) and templateEnum (field 3,
  /// TemplateEnum). Because field 1 is a string here, its tag is 10, not the 8 used for varint
  /// field 1 elsewhere.
  /// </summary>
  public sealed class ReqGetVerifycode : pb::IMessage<ReqGetVerifycode> {

    #region Static

    private static readonly pb::MessageParser<ReqGetVerifycode> _parser = new pb::MessageParser<ReqGetVerifycode>(() => new ReqGetVerifycode());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqGetVerifycode> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 18 in the shared descriptor.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[18]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqGetVerifycode() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqGetVerifycode(ReqGetVerifycode other) : this() {
      account_ = other.account_;
      phoneNumber_ = other.phoneNumber_;
      templateEnum_ = other.templateEnum_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqGetVerifycode Clone() {
      return new ReqGetVerifycode(this);
    }

    #endregion

    #region Properties
    public const int accountFieldNumber = 1;
    private string account_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string account {
      get { return account_; }
      set {
        // Null is rejected here as well; an absent account is represented by the empty string.
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int phoneNumberFieldNumber = 2;
    private string phoneNumber_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string phoneNumber {
      get { return phoneNumber_; }
      set {
        phoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int templateEnumFieldNumber = 3;
    private global::Protocols.TemplateEnum templateEnum_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.TemplateEnum templateEnum {
      get { return templateEnum_; }
      set {
        templateEnum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ReqGetVerifycode);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqGetVerifycode other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison: two phone numbers that differ only in formatting characters are
      // unequal.
      if (account != other.account) return false;
      if (phoneNumber != other.phoneNumber) return false;
      if (templateEnum != other.templateEnum) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (account.Length != 0) hash ^= account.GetHashCode();
      if (phoneNumber.Length != 0) hash ^= phoneNumber.GetHashCode();
      if (templateEnum != 0) hash ^= templateEnum.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account.Length != 0) {
        // 10 = (1 << 3) | 2, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(account);
      }
      if (phoneNumber.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(phoneNumber);
      }
      if (templateEnum != 0) {
        // 24 = (3 << 3) | 0 is the same tag value AckLogin uses for worldsvr_port. Tags mean
        // something only within one message type, so the reader must already know which class to
        // parse into.
        output.WriteRawTag(24);
        output.WriteEnum((int) templateEnum);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (account.Length != 0) {
        // ComputeStringSize counts UTF-8 bytes, not characters. For example, a five-character
        // ASCII account adds 1 + 1 + 5 = 7, and each non-ASCII character adds two to four bytes
        // instead of one.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account);
      }
      if (phoneNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(phoneNumber);
      }
      if (templateEnum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) templateEnum);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqGetVerifycode other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      // Empty strings in other are skipped, so a merge cannot blank out an account already set.
      if (other.account.Length != 0) {
        account = other.account;
      }
      if (other.phoneNumber.Length != 0) {
        phoneNumber = other.phoneNumber;
      }
      if (other.templateEnum != 0) {
        templateEnum = other.templateEnum;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            account = input.ReadString();
            break;
          }
          case 18: {
            phoneNumber = input.ReadString();
            break;
          }
          case 24: {
            // The enum is assigned through its backing field, bypassing the property; the cast
            // keeps unknown numbers.
            templateEnum_ = (global::Protocols.TemplateEnum) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Has the same shape as NtfRepeatLogin but holds a VerifyCodeError. Equal numeric codes produce
  /// identical bytes for both classes, because the bytes carry no type name.
  /// </summary>
  public sealed class AckGetVerifycode : pb::IMessage<AckGetVerifycode> {

    #region Static

    private static readonly pb::MessageParser<AckGetVerifycode> _parser = new pb::MessageParser<AckGetVerifycode>(() => new AckGetVerifycode());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AckGetVerifycode> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 19 in the shared descriptor.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[19]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckGetVerifycode() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckGetVerifycode(AckGetVerifycode other) : this() {
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckGetVerifycode Clone() {
      return new AckGetVerifycode(this);
    }

    #endregion

    #region Properties
    public const int error_codeFieldNumber = 1;
    private global::Protocols.VerifyCodeError error_code_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.VerifyCodeError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AckGetVerifycode);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AckGetVerifycode other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (error_code != other.error_code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Only a non-zero code changes the hash away from 1.
      if (error_code != 0) hash ^= error_code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (error_code != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // A zero code contributes no bytes, so CalculateSize returns 0 for a default message.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AckGetVerifycode other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      // A zero code in other never overwrites a code already set here.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Any number read is kept, even one VerifyCodeError does not declare.
            error_code_ = (global::Protocols.VerifyCodeError) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Holds account_id (field 1, string) and accountType (field 2, AccountType enum).
  /// </summary>
  public sealed class ReqPreAccountUpgrade : pb::IMessage<ReqPreAccountUpgrade> {

    #region Static

    private static readonly pb::MessageParser<ReqPreAccountUpgrade> _parser = new pb::MessageParser<ReqPreAccountUpgrade>(() => new ReqPreAccountUpgrade());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqPreAccountUpgrade> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 20 in the shared descriptor.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[20]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqPreAccountUpgrade() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqPreAccountUpgrade(ReqPreAccountUpgrade other) : this() {
      account_id_ = other.account_id_;
      accountType_ = other.accountType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqPreAccountUpgrade Clone() {
      return new ReqPreAccountUpgrade(this);
    }

    #endregion

    #region Properties
    public const int account_idFieldNumber = 1;
    /// <summary>
    /// Held as a string, so it travels length-delimited under tag 10 rather than as a varint.
    /// </summary>
    private string account_id_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string account_id {
      get { return account_id_; }
      set {
        account_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int accountTypeFieldNumber = 2;
    private global::Protocols.AccountType accountType_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ReqPreAccountUpgrade);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqPreAccountUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields must match; an account_id of "" equals only another empty account_id.
      if (account_id != other.account_id) return false;
      if (accountType != other.accountType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (account_id.Length != 0) hash ^= account_id.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account_id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(account_id);
      }
      if (accountType != 0) {
        // 16 = (2 << 3) | 0, a varint.
        output.WriteRawTag(16);
        output.WriteEnum((int) accountType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (account_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account_id);
      }
      if (accountType != 0) {
        // The enum is sized like an Int32, so a negative accountType number costs 1 + 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqPreAccountUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      // Each field is merged independently, so a source holding only accountType leaves account_id
      // as it was.
      if (other.account_id.Length != 0) {
        account_id = other.account_id;
      }
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            account_id = input.ReadString();
            break;
          }
          case 16: {
            // The cast keeps the raw number even when AccountType has no member for it.
            accountType_ = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Holds salt (field 1, string), timestamp (field 2, int64) and error_code (field 3,
  /// AccountUpgradeError). Here error_code is field 3, so its tag is 24, not the 8 it has in the
  /// other classes.
  /// </summary>
  public sealed class AckPreAccountUpgrade : pb::IMessage<AckPreAccountUpgrade> {

    #region Static

    private static readonly pb::MessageParser<AckPreAccountUpgrade> _parser = new pb::MessageParser<AckPreAccountUpgrade>(() => new AckPreAccountUpgrade());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AckPreAccountUpgrade> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 21 in the shared descriptor.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[21]; }
    }

    #endregion

    #region Constructors

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckPreAccountUpgrade() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckPreAccountUpgrade(AckPreAccountUpgrade other) : this() {
      salt_ = other.salt_;
      timestamp_ = other.timestamp_;
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AckPreAccountUpgrade Clone() {
      return new AckPreAccountUpgrade(this);
    }

    #endregion

    #region Properties
    public const int saltFieldNumber = 1;
    private string salt_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string salt {
      get { return salt_; }
      set {
        // The same non-null rule as the other string fields; an unset salt is the empty string.
        salt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int timestampFieldNumber = 2;
    /// <summary>
    /// A plain 64-bit integer with no unit fixed by this class. A value of 0 counts as unset and is
    /// never written.
    /// </summary>
    private long timestamp_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    public const int error_codeFieldNumber = 3;
    private global::Protocols.AccountUpgradeError error_code_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Protocols.AccountUpgradeError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #endregion

    #region Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AckPreAccountUpgrade);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AckPreAccountUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (salt != other.salt) return false;
      if (timestamp != other.timestamp) return false;
      if (error_code != other.error_code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (salt.Length != 0) hash ^= salt.GetHashCode();
      // A timestamp of 0 leaves the hash untouched, just as it leaves the bytes untouched.
      if (timestamp != 0L) hash ^= timestamp.GetHashCode();
      if (error_code != 0) hash ^= error_code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (salt.Length != 0) {
        // 10 = (1 << 3) | 2, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(salt);
      }
      if (timestamp != 0L) {
        output.WriteRawTag(16);
        // 16 = (2 << 3) | 0. WriteInt64 writes a varint whose length grows with the value.
        output.WriteInt64(timestamp);
      }
      if (error_code != 0) {
        output.WriteRawTag(24);
        // 24 = (3 << 3) | 0, carrying the enum number as a varint.
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (salt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(salt);
      }
      if (timestamp != 0L) {
        // A timestamp of 1,000,000 is below 2^21, so it fits in a 3-byte varint and adds 1 + 3 =
        // 4.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(timestamp);
      }
      if (error_code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AckPreAccountUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      if (other.salt.Length != 0) {
        salt = other.salt;
      }
      // A zero timestamp in other cannot reset a non-zero one here.
      if (other.timestamp != 0L) {
        timestamp = other.timestamp;
      }
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            salt = input.ReadString();
            break;
          }
          case 16: {
            // The timestamp goes through the property, which has no checks, so any 64-bit value is
            // accepted.
            timestamp = input.ReadInt64();
            break;
          }
          case 24: {
            // The backing field is set directly; numbers outside AccountUpgradeError's members are
            // kept as they are.
            error_code_ = (global::Protocols.AccountUpgradeError) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  #endregion

}

#endregion Designer generated code
