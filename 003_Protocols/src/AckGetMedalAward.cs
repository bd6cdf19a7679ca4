/*
 * Holds one ItemError code and converts it to and from the protocol buffer wire format. The static
 * parser builds an empty instance and fills it through MergeFrom(CodedInputStream). WriteTo and
 * CalculateSize check the same single field under the same zero test, so a zero code yields an
 * empty message of size 0. Equality and hashing depend only on that code.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>领取勋章</summary>
  public sealed class AckGetMedalAward : IMessage<AckGetMedalAward> {
    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// The enum's zero value counts as unset: it is never written, and MergeFrom(other) never
    /// copies it.
    /// </summary>
    private ItemError error_code_;

    private static readonly pb::MessageParser<AckGetMedalAward> _parser = new pb::MessageParser<AckGetMedalAward>(() => new AckGetMedalAward());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<AckGetMedalAward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 58 picks this message from the shared descriptor's message list, so it has to stay
      // in step with the order of messages there.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[58]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckGetMedalAward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckGetMedalAward(AckGetMedalAward other) : this() {
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckGetMedalAward Clone() {
      return new AckGetMedalAward(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ItemError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckGetMedalAward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckGetMedalAward other) {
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
      // Hashing starts at 1 and XORs only non-zero fields, so every default instance hashes to 1,
      // which agrees with Equals treating them as equal.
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
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // This is one byte for tag 8 plus the varint of the enum. Code 3 gives 1 + 1 = 2 bytes,
        // and a negative value would take 10 bytes as a sign-extended varint.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckGetMedalAward other) {
      if (other == null) {
        return;
      }
      // A zero code in other leaves this instance untouched, so a merge cannot reset a set code to
      // zero.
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
            // Unknown tags are read past and discarded rather than kept, so serialising again
            // drops them.
            input.SkipLastField();
            break;
          case 8: {
            // The value is stored through a plain cast, so numbers without a named enum member are
            // kept as they are. A repeated tag 8 overwrites the earlier value.
            error_code_ = (ItemError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
