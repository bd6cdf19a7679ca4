/*
 * Holds the reply to a pre-login request as a protobuf message with five fields (error code,
 * account type, salt, timestamp and guest id) and converts it to and from the protobuf wire
 * format. Writing goes through CalculateSize and WriteTo, which both skip any field still at its
 * default, so the two must agree field by field. Reading goes through the static Parser, which
 * creates an empty instance and fills it with MergeFrom(CodedInputStream). Clone, Equals and
 * GetHashCode copy or compare all five fields by value. The field numbers 1 to 5 fix the wire
 * tags, so changing one stops peers that use the old number from decoding that field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  public sealed class AckPreLogin : pb::IMessage<AckPreLogin> {
    /// <summary>
    /// One parser is shared by all callers; its factory yields a fresh empty message that parsing
    /// then fills through MergeFrom, so any field missing from the input keeps its default.
    /// </summary>
    private static readonly pb::MessageParser<AckPreLogin> _parser = new pb::MessageParser<AckPreLogin>(() => new AckPreLogin());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckPreLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 14 is this message's position in the message list of the ProtoPreGameReflection
      // descriptor, and it must stay in step with that list or reflection-based code such as
      // ToString will describe the wrong message.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreLogin(AckPreLogin other) : this() {
      // Copying field by field is a full copy in effect: the enums and the long are values and the
      // two strings are immutable, so the clone shares nothing that can change.
      error_code_ = other.error_code_;
      accountType_ = other.accountType_;
      salt_ = other.salt_;
      timestamp_ = other.timestamp_;
      guest_id_ = other.guest_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPreLogin Clone() {
      return new AckPreLogin(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// Enum value 0 is the default and is never written, so a reply whose error code is 0 cannot be
    /// told apart from one that leaves the field out.
    /// </summary>
    private global::Protocols.LoginError error_code_ = (global::Protocols.LoginError) 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.LoginError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    /// <summary>Field number for the "accountType" field.</summary>
    public const int accountTypeFieldNumber = 2;
    private global::Protocols.AccountType accountType_ = (global::Protocols.AccountType) 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    /// <summary>Field number for the "salt" field.</summary>
    public const int saltFieldNumber = 3;
    private string salt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string salt {
      get { return salt_; }
      set {
        // Null is rejected with ArgumentNullException, which keeps salt_ non-null for the Length
        // checks in hashing, writing, sizing and merging.
        salt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int timestampFieldNumber = 4;
    /// <summary>
    /// Defaults to 0; a zero timestamp is treated as absent and not sent.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "guest_id" field.</summary>
    public const int guest_idFieldNumber = 5;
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
      return Equals(other as AckPreLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckPreLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string operator compares by value, so two separately built messages with the same
      // contents are equal.
      if (error_code != other.error_code) return false;
      if (accountType != other.accountType) return false;
      if (salt != other.salt) return false;
      if (timestamp != other.timestamp) return false;
      if (guest_id != other.guest_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each non-default field XORs its hash in, so a message with every field at its default
      // hashes to 1.
      int hash = 1;
      if (error_code != 0) hash ^= error_code.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      if (salt.Length != 0) hash ^= salt.GetHashCode();
      if (timestamp != 0L) hash ^= timestamp.GetHashCode();
      if (guest_id.Length != 0) hash ^= guest_id.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (error_code != 0) {
        // Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0.
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
      if (accountType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) accountType);
      }
      if (salt.Length != 0) {
        // Tag 26 is field 3 with wire type 2 (length-delimited): 3 << 3 | 2. WriteString then puts
        // out the UTF-8 byte length and the bytes.
        output.WriteRawTag(26);
        output.WriteString(salt);
      }
      if (timestamp != 0L) {
        // Tag 32 is 4 << 3 | 0. WriteInt64 uses a plain varint, so a negative timestamp takes ten
        // bytes.
        output.WriteRawTag(32);
        output.WriteInt64(timestamp);
      }
      if (guest_id.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(guest_id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // Each present field costs one tag byte, since every field number is below 16, plus its
        // encoded value; for example, error code 1 adds 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      if (accountType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      if (salt.Length != 0) {
        // A string costs its length prefix plus its UTF-8 bytes, so a salt of "abc" adds 1 + (1 +
        // 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(salt);
      }
      if (timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(timestamp);
      }
      if (guest_id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(guest_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckPreLogin other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can set fields but can never reset one back
      // to 0 or the empty string.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
      if (other.salt.Length != 0) {
        salt = other.salt;
      }
      if (other.timestamp != 0L) {
        timestamp = other.timestamp;
      }
      if (other.guest_id.Length != 0) {
        guest_id = other.guest_id;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field seen twice is
      // overwritten, so its last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags for unknown fields, or known fields with an unexpected wire type, are skipped
            // and not stored, so they are dropped if the message is written again.
            input.SkipLastField();
            break;
          case 8: {
            // The int read from the wire is cast without a range check, so a number that matches
            // no LoginError member is kept as it is.
            error_code_ = (global::Protocols.LoginError) input.ReadEnum();
            break;
          }
          case 16: {
            accountType = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
          case 26: {
            salt = input.ReadString();
            break;
          }
          case 32: {
            timestamp = input.ReadInt64();
            break;
          }
          case 42: {
            guest_id = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
