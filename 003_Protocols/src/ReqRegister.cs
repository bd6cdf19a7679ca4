/*
 * Defines two protobuf messages for account registration: ReqRegister, a request of six strings
 * and one account type enum, and AckRegister, a reply that carries only an AccountError code. Each
 * class pairs CalculateSize with WriteTo for output, and both methods omit fields at their
 * defaults. Each is read back through its static Parser, which builds an empty instance and runs
 * MergeFrom(CodedInputStream) until the input ends. Copying, equality and hashing go over every
 * field of each class. The two classes share no state; they sit at indices 11 and 12 of the
 * ProtoPreGameReflection message list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>
  /// 请求用户的注册信息
  /// </summary>
  public sealed class ReqRegister : pb::IMessage<ReqRegister> {
    /// <summary>
    /// Each parse starts from a new, empty ReqRegister, so fields missing from the input stay empty
    /// or 0.
    /// </summary>
    private static readonly pb::MessageParser<ReqRegister> _parser = new pb::MessageParser<ReqRegister>(() => new ReqRegister());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqRegister> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 in the ProtoPreGameReflection message list must match this message's position in
      // it.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqRegister() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqRegister(ReqRegister other) : this() {
      // All seven fields are strings or an enum, so this field copy leaves the clone fully
      // independent.
      account_ = other.account_;
      accountType_ = other.accountType_;
      password_ = other.password_;
      verifycode_ = other.verifycode_;
      personID_ = other.personID_;
      personName_ = other.personName_;
      CDkey_ = other.CDkey_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqRegister Clone() {
      return new ReqRegister(this);
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int accountFieldNumber = 1;
    private string account_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account {
      get { return account_; }
      set {
        // Rejects null with ArgumentNullException; every string setter in this class does the
        // same, so the Length checks below never see null.
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "accountType" field.</summary>
    public const int accountTypeFieldNumber = 2;
    /// <summary>
    /// Enum 0 is the default and is never sent, so an unset account type arrives as 0.
    /// </summary>
    private global::Protocols.AccountType accountType_ = (global::Protocols.AccountType) 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int passwordFieldNumber = 3;
    private string password_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string password {
      get { return password_; }
      set {
        password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "verifycode" field.</summary>
    public const int verifycodeFieldNumber = 4;
    private string verifycode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string verifycode {
      get { return verifycode_; }
      set {
        verifycode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "personID" field.</summary>
    public const int personIDFieldNumber = 5;
    /// <summary>
    /// Like the other strings here, it defaults to empty and is written only when non-empty.
    /// </summary>
    private string personID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string personID {
      get { return personID_; }
      set {
        personID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "personName" field.</summary>
    public const int personNameFieldNumber = 6;
    private string personName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string personName {
      get { return personName_; }
      set {
        personName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CDkey" field.</summary>
    public const int CDkeyFieldNumber = 7;
    private string CDkey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CDkey {
      get { return CDkey_; }
      set {
        CDkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast maps any other type to null, and the typed Equals returns false for null.
      return Equals(other as ReqRegister);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqRegister other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Every one of the seven fields must match by value; the first difference returns false.
      if (account != other.account) return false;
      if (accountType != other.accountType) return false;
      if (password != other.password) return false;
      if (verifycode != other.verifycode) return false;
      if (personID != other.personID) return false;
      if (personName != other.personName) return false;
      if (CDkey != other.CDkey) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of non-default fields into a start value of 1, so an empty request hashes
      // to 1.
      int hash = 1;
      if (account.Length != 0) hash ^= account.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      if (password.Length != 0) hash ^= password.GetHashCode();
      if (verifycode.Length != 0) hash ^= verifycode.GetHashCode();
      if (personID.Length != 0) hash ^= personID.GetHashCode();
      if (personName.Length != 0) hash ^= personName.GetHashCode();
      if (CDkey.Length != 0) hash ^= CDkey.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account.Length != 0) {
        // Tag 10 is field 1 as length-delimited (1 << 3 | 2).
        output.WriteRawTag(10);
        output.WriteString(account);
      }
      if (accountType != 0) {
        // Tag 16 is field 2 as a varint (2 << 3 | 0).
        output.WriteRawTag(16);
        output.WriteEnum((int) accountType);
      }
      if (password.Length != 0) {
        // Tags 26, 34, 42, 50 and 58 are fields 3 to 7 shifted left by three with wire type 2; for
        // example, 7 << 3 | 2 = 58.
        output.WriteRawTag(26);
        output.WriteString(password);
      }
      if (verifycode.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(verifycode);
      }
      if (personID.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(personID);
      }
      if (personName.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(personName);
      }
      if (CDkey.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(CDkey);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Every tag up to 58 fits in one varint byte, hence the constant 1 per field; a password of
      // "secret" would add 1 + 1 + 6 = 8.
      if (account.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account);
      }
      if (accountType != 0) {
        // ComputeEnumSize treats a negative enum value as a ten-byte varint, while 1 to 127 take
        // one byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      if (password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(password);
      }
      if (verifycode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(verifycode);
      }
      if (personID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(personID);
      }
      if (personName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(personName);
      }
      if (CDkey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CDkey);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqRegister other) {
      // A null source leaves the request unchanged.
      if (other == null) {
        return;
      }
      // Only non-empty or non-zero source fields overwrite, so a merge never clears a value
      // already set.
      if (other.account.Length != 0) {
        account = other.account;
      }
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
      if (other.password.Length != 0) {
        password = other.password;
      }
      if (other.verifycode.Length != 0) {
        verifycode = other.verifycode;
      }
      if (other.personID.Length != 0) {
        personID = other.personID;
      }
      if (other.personName.Length != 0) {
        personName = other.personName;
      }
      if (other.CDkey.Length != 0) {
        CDkey = other.CDkey;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; a repeated field keeps its last
      // value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so they are lost if the message is written
            // again.
            input.SkipLastField();
            break;
          case 10: {
            account = input.ReadString();
            break;
          }
          case 16: {
            // The cast performs no range check, so an undefined number is stored as it is.
            accountType = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
          case 26: {
            password = input.ReadString();
            break;
          }
          case 34: {
            verifycode = input.ReadString();
            break;
          }
          case 42: {
            personID = input.ReadString();
            break;
          }
          case 50: {
            personName = input.ReadString();
            break;
          }
          // Tag 58 is field 7, length-delimited.
          case 58: {
            CDkey = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// A single-field reply carrying an AccountError. With one field, an instance whose code is 0
  /// serializes to zero bytes.
  /// </summary>
  public sealed class AckRegister : pb::IMessage<AckRegister> {
    private static readonly pb::MessageParser<AckRegister> _parser = new pb::MessageParser<AckRegister>(() => new AckRegister());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckRegister> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 in the ProtoPreGameReflection message list; it must stay in step with that list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckRegister() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckRegister(AckRegister other) : this() {
      // The only field is an enum value, so the copy is complete.
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckRegister Clone() {
      return new AckRegister(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// 0 is the default and is never written, so a receiver reads an absent code as 0.
    /// </summary>
    private global::Protocols.AccountError error_code_ = (global::Protocols.AccountError) 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckRegister);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckRegister other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal exactly when the codes match.
      if (error_code != other.error_code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // A reply with code 0 hashes to 1.
      int hash = 1;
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
        // Tag 8 is field 1 as a varint (1 << 3 | 0).
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // For example, code 3 gives 1 tag byte plus 1 value byte, 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckRegister other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // A source code of 0 cannot overwrite a non-zero code.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until the input is exhausted, skipping any tag other than 8.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Writes the backing field directly. The enum setter adds no check, so the result is
            // the same as assigning through the property, and no range check is made.
            error_code_ = (global::Protocols.AccountError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
