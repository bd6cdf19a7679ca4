/*
 * Defines six protocol buffer message classes for a guest-to-account upgrade and for a password
 * change: a request and an acknowledgement for each step. Every class follows one pattern. A
 * static parser builds an empty instance and fills it from a byte stream through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize emit only fields that differ from their
 * default. Equality, hashing and merging all treat "" and 0 as "unset". The classes share no state
 * with each other; each one's descriptor is looked up by position in ProtoPreGameReflection's
 * message list (22 through 27). Callers normally set properties, then call CalculateSize and
 * WriteTo to send, or use Parser on the receiving side.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /*==================================账号升级===============================*/
  /// <summary>
  ///访客升级账号
  /// </summary>
  public sealed class ReqAccountUpgrade : pb::IMessage<ReqAccountUpgrade> {
    /// <summary>
    /// One parser instance is shared by all callers of this type; its factory lambda yields an
    /// empty message that the parser then fills by calling MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ReqAccountUpgrade> _parser = new pb::MessageParser<ReqAccountUpgrade>(() => new ReqAccountUpgrade());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqAccountUpgrade> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 22 must equal this message's position in ProtoPreGameReflection's descriptor list;
      // if the list order and this index disagree, reflection and JSON formatting would describe
      // the wrong message.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[22]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAccountUpgrade() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAccountUpgrade(ReqAccountUpgrade other) : this() {
      account_id_ = other.account_id_;
      account_digest_ = other.account_digest_;
      accountType_ = other.accountType_;
      guest_id_ = other.guest_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAccountUpgrade Clone() {
      return new ReqAccountUpgrade(this);
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int account_idFieldNumber = 1;
    /// <summary>
    /// Every string field starts as "" rather than null, so the Length checks in hashing, writing,
    /// sizing and merging never dereference null.
    /// </summary>
    private string account_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account_id {
      get { return account_id_; }
      set {
        // CheckNotNull throws ArgumentNullException when given null, which keeps the non-null
        // invariant the rest of the class relies on; assign "" to clear the field instead.
        account_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "account_digest" field.</summary>
    public const int account_digestFieldNumber = 2;
    private string account_digest_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account_digest {
      get { return account_digest_; }
      set {
        account_digest_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "accountType" field.</summary>
    public const int accountTypeFieldNumber = 3;
    /// <summary>
    /// Enum value 0 doubles as "unset": WriteTo skips it, CalculateSize counts nothing for it,
    /// MergeFrom(other) never copies it and GetHashCode leaves it out.
    /// </summary>
    private global::Protocols.AccountType accountType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    /// <summary>Field number for the "guest_id" field.</summary>
    public const int guest_idFieldNumber = 4;
    private string guest_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string guest_id {
      get { return guest_id_; }
      set {
        guest_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null for objects of any other type, and the typed overload turns null
      // into false.
      return Equals(other as ReqAccountUpgrade);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqAccountUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value one at a time; string inequality here compares contents
      // ordinally, so two separately built messages with the same text are equal.
      if (account_id != other.account_id) return false;
      if (account_digest != other.account_digest) return false;
      if (accountType != other.accountType) return false;
      if (guest_id != other.guest_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. An all-default message
      // therefore hashes to 1. Equal messages skip the same fields, so they always produce equal
      // hashes, as Equals requires.
      int hash = 1;
      if (account_id.Length != 0) hash ^= account_id.GetHashCode();
      if (account_digest.Length != 0) hash ^= account_digest.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      if (guest_id.Length != 0) hash ^= guest_id.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text of the current field values for logs and debugging; it is not the
      // binary wire form that WriteTo produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order and only when non-empty. Tag 10 is field 1
      // shifted left by 3, combined with wire type 2 (length-delimited): 1*8+2 = 10.
      if (account_id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(account_id);
      }
      if (account_digest.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(account_digest);
      }
      if (accountType != 0) {
        // Tag 24 is field 3 with wire type 0 (varint): 3*8+0 = 24; the enum is written as its
        // integer value.
        output.WriteRawTag(24);
        output.WriteEnum((int) accountType);
      }
      if (guest_id.Length != 0) {
        // Tag 34 is field 4, length-delimited: 4*8+2 = 34.
        output.WriteRawTag(34);
        output.WriteString(guest_id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must stay in step with WriteTo, or a length prefix computed from it would not match the
      // bytes written. Each field costs one tag byte, since every field number here is below 16,
      // plus ComputeStringSize, which is a varint length followed by the UTF-8 bytes. For example,
      // account_id "abc" adds 1+1+3 = 5.
      int size = 0;
      if (account_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account_id);
      }
      if (account_digest.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account_digest);
      }
      if (accountType != 0) {
        // An enum costs its varint size; for example, value 2 adds 1 tag byte plus 1 value byte,
        // which is 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      if (guest_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(guest_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqAccountUpgrade other) {
      // A null source is ignored, so merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so a merge can overwrite a field but never clear it
      // back to "" or 0.
      if (other.account_id.Length != 0) {
        account_id = other.account_id;
      }
      if (other.account_digest.Length != 0) {
        account_digest = other.account_digest;
      }
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
      if (other.guest_id.Length != 0) {
        guest_id = other.guest_id;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears twice,
      // the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below is skipped and its data discarded. This includes a known
            // field number arriving with an unexpected wire type, such as field 1 as a varint (tag
            // 8).
            input.SkipLastField();
            break;
          case 10: {
            account_id = input.ReadString();
            break;
          }
          case 18: {
            account_digest = input.ReadString();
            break;
          }
          case 24: {
            // The cast accepts any integer, so an enum value not defined in AccountType is stored
            // as-is rather than rejected.
            accountType_ = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
          case 34: {
            guest_id = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /*==================================账号升级===============================*/
  /// <summary>
  ///访客升级账号
  /// </summary>
  public sealed class AckAccountUpgrade : pb::IMessage<AckAccountUpgrade> {
    /// <summary>
    /// Reply to the upgrade request; it carries only an error code and follows the same parse,
    /// write and merge pattern as the request.
    /// </summary>
    private static readonly pb::MessageParser<AckAccountUpgrade> _parser = new pb::MessageParser<AckAccountUpgrade>(() => new AckAccountUpgrade());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckAccountUpgrade> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 23 in ProtoPreGameReflection's message list; it must match the descriptor's
      // order.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckAccountUpgrade() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckAccountUpgrade(AckAccountUpgrade other) : this() {
      // Only one field exists, so copying error_code_ copies the whole message.
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckAccountUpgrade Clone() {
      return new AckAccountUpgrade(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// An error code of 0 is the default, so a reply holding it writes no bytes at all, and
    /// CalculateSize returns 0 for it.
    /// </summary>
    private global::Protocols.AccountUpgradeError error_code_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountUpgradeError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckAccountUpgrade);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckAccountUpgrade other) {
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
      // With only one field, the hash is 1 for the default code and 1 XOR the enum's hash
      // otherwise.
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
        // Tag 8 is field 1 with wire type 0: 1*8+0 = 8.
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // For example, error code 3 adds 1 tag byte plus 1 varint byte, which is 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckAccountUpgrade other) {
      if (other == null) {
        return;
      }
      if (other.error_code != 0) {
        // A source holding code 0 does not reset a non-zero code already held here.
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 at the end of the input; a repeated error_code ends up
      // holding the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, including field 1 sent length-delimited (tag 10), are skipped.
            input.SkipLastField();
            break;
          case 8: {
            // Written to the backing field directly; values outside ChangePasswordError's or
            // AccountUpgradeError's declared members are kept as the raw integer.
            error_code_ = (global::Protocols.AccountUpgradeError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /*==================================修改密码===============================*/
  public sealed class ReqPreChangePassword : pb::IMessage<ReqPreChangePassword> {
    /// <summary>
    /// Holds an account id and a verification code, both as length-delimited strings on fields 1
    /// and 2.
    /// </summary>
    private static readonly pb::MessageParser<ReqPreChangePassword> _parser = new pb::MessageParser<ReqPreChangePassword>(() => new ReqPreChangePassword());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqPreChangePassword> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 24 in ProtoPreGameReflection's message list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreChangePassword() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreChangePassword(ReqPreChangePassword other) : this() {
      // Direct field copy; both strings are immutable and already non-null in the source.
      account_id_ = other.account_id_;
      verifycode_ = other.verifycode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreChangePassword Clone() {
      return new ReqPreChangePassword(this);
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int account_idFieldNumber = 1;
    private string account_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account_id {
      get { return account_id_; }
      set {
        account_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "verifycode" field.</summary>
    public const int verifycodeFieldNumber = 2;
    /// <summary>
    /// Defaults to ""; an empty code is not sent at all, so the receiver cannot tell an empty code
    /// from a missing one.
    /// </summary>
    private string verifycode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string verifycode {
      get { return verifycode_; }
      set {
        verifycode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqPreChangePassword);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqPreChangePassword other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both strings must match exactly, compared by content, for the messages to be equal.
      if (account_id != other.account_id) return false;
      if (verifycode != other.verifycode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are left out, so an instance with both fields empty hashes to 1.
      if (account_id.Length != 0) hash ^= account_id.GetHashCode();
      if (verifycode.Length != 0) hash ^= verifycode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account_id.Length != 0) {
        // Tag 10 is field 1, length-delimited; tag 18 below is field 2, also length-delimited:
        // 2*8+2.
        output.WriteRawTag(10);
        output.WriteString(account_id);
      }
      if (verifycode.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(verifycode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Mirrors WriteTo. For example, account_id "u1" and verifycode "1234" give (1+1+2) + (1+1+4)
      // = 10 bytes.
      if (account_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account_id);
      }
      if (verifycode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(verifycode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqPreChangePassword other) {
      if (other == null) {
        return;
      }
      // Non-empty values replace the current ones; empty ones leave this instance's values in
      // place.
      if (other.account_id.Length != 0) {
        account_id = other.account_id;
      }
      if (other.verifycode.Length != 0) {
        verifycode = other.verifycode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tag after tag until ReadTag returns 0; unknown tags go to the default branch and are
      // skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // ReadString returns a string, so the setter's null check passes; a second occurrence
            // of field 1 overwrites the first.
            account_id = input.ReadString();
            break;
          }
          case 18: {
            verifycode = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed class AckPreChangePassword : pb::IMessage<AckPreChangePassword> {
    /// <summary>
    /// Reply to ReqPreChangePassword with a salt string, a 64-bit timestamp and an error code on
    /// fields 1 to 3.
    /// </summary>
    private static readonly pb::MessageParser<AckPreChangePassword> _parser = new pb::MessageParser<AckPreChangePassword>(() => new AckPreChangePassword());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckPreChangePassword> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 25 in ProtoPreGameReflection's message list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreChangePassword() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreChangePassword(AckPreChangePassword other) : this() {
      // Copies all three fields; the string is shared and the long and enum are value types.
      salt_ = other.salt_;
      timestamp_ = other.timestamp_;
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreChangePassword Clone() {
      return new AckPreChangePassword(this);
    }

    /// <summary>Field number for the "salt" field.</summary>
    public const int saltFieldNumber = 1;
    private string salt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string salt {
      get { return salt_; }
      set {
        salt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int timestampFieldNumber = 2;
    /// <summary>
    /// A long defaulting to 0, and zero counts as unset. It is written as a plain varint, so any
    /// negative value takes the full 10 bytes on the wire.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 3;
    private global::Protocols.ChangePasswordError error_code_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.ChangePasswordError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckPreChangePassword);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckPreChangePassword other) {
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (salt.Length != 0) hash ^= salt.GetHashCode();
      // A timestamp of 0 is skipped, matching WriteTo's treatment of zero as unset.
      if (timestamp != 0L) hash ^= timestamp.GetHashCode();
      if (error_code != 0) hash ^= error_code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (salt.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(salt);
      }
      if (timestamp != 0L) {
        // Tag 16 is field 2 with wire type 0: 2*8+0. For example, a timestamp of 300 is the varint
        // bytes 0xAC 0x02, so the field occupies 3 bytes including the tag.
        output.WriteRawTag(16);
        output.WriteInt64(timestamp);
      }
      if (error_code != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (salt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(salt);
      }
      if (timestamp != 0L) {
        // Must equal what WriteTo emits; ComputeInt64Size returns the varint length, which is 2
        // for 300 and 10 for any negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(timestamp);
      }
      if (error_code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckPreChangePassword other) {
      if (other == null) {
        return;
      }
      if (other.salt.Length != 0) {
        salt = other.salt;
      }
      // A zero timestamp in the source never overwrites a non-zero one held here.
      if (other.timestamp != 0L) {
        timestamp = other.timestamp;
      }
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
          case 10: {
            salt = input.ReadString();
            break;
          }
          case 16: {
            // Field 2 as a varint; the same field number sent with another wire type falls to the
            // default branch.
            timestamp = input.ReadInt64();
            break;
          }
          case 24: {
            // Tag 24 is field 3 as a varint; the integer is stored without checking that it names
            // a defined ChangePasswordError member.
            error_code_ = (global::Protocols.ChangePasswordError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  public sealed class ReqChangePassword : pb::IMessage<ReqChangePassword> {
    /// <summary>
    /// Carries the account id and the new password; the password is on field number 3, and the
    /// class defines no field 2.
    /// </summary>
    private static readonly pb::MessageParser<ReqChangePassword> _parser = new pb::MessageParser<ReqChangePassword>(() => new ReqChangePassword());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqChangePassword> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 26 in ProtoPreGameReflection's message list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqChangePassword() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqChangePassword(ReqChangePassword other) : this() {
      // Copies both strings by reference, which is enough because strings are immutable.
      account_id_ = other.account_id_;
      newPassword_ = other.newPassword_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqChangePassword Clone() {
      return new ReqChangePassword(this);
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int account_idFieldNumber = 1;
    private string account_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account_id {
      get { return account_id_; }
      set {
        account_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "newPassword" field.</summary>
    public const int newPasswordFieldNumber = 3;
    /// <summary>
    /// Field number 3 gives tag 26 (3*8+2). A field 2 arriving in the input matches no case and is
    /// skipped.
    /// </summary>
    private string newPassword_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string newPassword {
      get { return newPassword_; }
      set {
        newPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqChangePassword);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqChangePassword other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (account_id != other.account_id) return false;
      // Requires both the account id and the new password to match by content.
      if (newPassword != other.newPassword) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (account_id.Length != 0) hash ^= account_id.GetHashCode();
      // Empty values are left out, so an instance with both fields empty hashes to 1.
      if (newPassword.Length != 0) hash ^= newPassword.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account_id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(account_id);
      }
      if (newPassword.Length != 0) {
        // Written with tag 26 for field 3; an empty password writes nothing.
        output.WriteRawTag(26);
        output.WriteString(newPassword);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (account_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account_id);
      }
      if (newPassword.Length != 0) {
        // Mirrors WriteTo. For example, a new password of 8 ASCII characters adds 1 tag byte, 1
        // length byte and 8 data bytes, which is 10.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(newPassword);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqChangePassword other) {
      if (other == null) {
        return;
      }
      if (other.account_id.Length != 0) {
        account_id = other.account_id;
      }
      if (other.newPassword.Length != 0) {
        // An empty new password in the source never clears one already set here.
        newPassword = other.newPassword;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, including field 2, are skipped and their data discarded.
            input.SkipLastField();
            break;
          case 10: {
            account_id = input.ReadString();
            break;
          }
          case 26: {
            // Case 26 matches field 3 as length-delimited; a later occurrence overwrites an
            // earlier one.
            newPassword = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed class AckChangePassword : pb::IMessage<AckChangePassword> {
    /// <summary>
    /// Final reply of the password change, carrying only an error code on field 1.
    /// </summary>
    private static readonly pb::MessageParser<AckChangePassword> _parser = new pb::MessageParser<AckChangePassword>(() => new AckChangePassword());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckChangePassword> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 27 in ProtoPreGameReflection's message list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckChangePassword() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckChangePassword(AckChangePassword other) : this() {
      // A single enum field, so this copy duplicates the whole message.
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckChangePassword Clone() {
      return new AckChangePassword(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// Error code 0 is the default; WriteTo sends no bytes for it, so an empty body parses back to
    /// code 0.
    /// </summary>
    private global::Protocols.ChangePasswordError error_code_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.ChangePasswordError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckChangePassword);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckChangePassword other) {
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
      // The hash is 1 for code 0; other codes XOR their enum hash into 1.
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
        // Tag 8 is field 1 as a varint.
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // For example, code 1 takes 1 tag byte plus 1 value byte, which is 2; code 0 takes 0.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckChangePassword other) {
      if (other == null) {
        return;
      }
      if (other.error_code != 0) {
        // Only a non-zero code from the source replaces the current one.
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0; a repeated error_code keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The raw integer is cast into ChangePasswordError without range checking and stored
            // in the backing field.
            error_code_ = (global::Protocols.ChangePasswordError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
