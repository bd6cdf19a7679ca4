/*
 * Represents a pre-login request, made of an account string and an account type enum, as a
 * protobuf message that can be copied, compared, hashed and converted to and from the wire format.
 * Encoding runs CalculateSize and WriteTo, and both leave out a field that holds its default, the
 * empty string or enum 0. Decoding starts from the static Parser's empty instance and applies
 * MergeFrom(CodedInputStream) to it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>
  /// -------------login-------------
  /// 请求用户的登陆服
  /// </summary>
  public sealed class ReqPreLogin : pb::IMessage<ReqPreLogin> {
    /// <summary>
    /// The factory gives every parse a new empty request to merge into.
    /// </summary>
    private static readonly pb::MessageParser<ReqPreLogin> _parser = new pb::MessageParser<ReqPreLogin>(() => new ReqPreLogin());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqPreLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 in the ProtoPreGameReflection message list; it must match this message's position
      // there.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreLogin(ReqPreLogin other) : this() {
      // The string is immutable and the enum is a value, so this copy is independent of the
      // source.
      account_ = other.account_;
      accountType_ = other.accountType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPreLogin Clone() {
      return new ReqPreLogin(this);
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int accountFieldNumber = 1;
    private string account_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string account {
      get { return account_; }
      set {
        // Rejects null with ArgumentNullException so that account_ is never null for the Length
        // checks.
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "accountType" field.</summary>
    public const int accountTypeFieldNumber = 2;
    /// <summary>
    /// Value 0 is the default and is never sent, so a receiver reads a missing account type as 0.
    /// </summary>
    private global::Protocols.AccountType accountType_ = (global::Protocols.AccountType) 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Other types become null through the as-cast and compare unequal.
      return Equals(other as ReqPreLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqPreLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (account != other.account) return false;
      if (accountType != other.accountType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // A request with both fields at their defaults hashes to 1.
      int hash = 1;
      if (account.Length != 0) hash ^= account.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (account.Length != 0) {
        // Tag 10 marks field 1 as length-delimited (1 << 3 | 2), and tag 16 below marks field 2 as
        // a varint (2 << 3 | 0).
        output.WriteRawTag(10);
        output.WriteString(account);
      }
      if (accountType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) accountType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Example: account "ab" with account type 2 gives (1 + 1 + 2) + (1 + 1) = 6 bytes.
      if (account.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account);
      }
      if (accountType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqPreLogin other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Only non-default source values are taken, so a merge cannot reset a field to empty or 0.
      if (other.account.Length != 0) {
        account = other.account;
      }
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until the input ends; unknown ones are skipped and repeated ones overwrite.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            account = input.ReadString();
            break;
          }
          case 16: {
            // The cast does not check the range, so unlisted AccountType numbers pass through
            // unchanged.
            accountType = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
