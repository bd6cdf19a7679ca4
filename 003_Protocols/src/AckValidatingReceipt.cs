/*
 * Holds a single TransactionState and handles its protocol buffer encoding, decoding, copying and
 * comparison. A zero state is the default: WriteTo emits nothing for it, CalculateSize returns 0,
 * and MergeFrom(other) ignores it. Parsing goes through the static parser, which creates an empty
 * instance and runs MergeFrom(CodedInputStream) until the input reports tag 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>验单回复</summary>
  public sealed class AckValidatingReceipt : IMessage<AckValidatingReceipt> {
    /// <summary>Field number for the "transactionState" field.</summary>
    public const int transactionStateFieldNumber = 1;
    /// <summary>
    /// Zero is both the default and the value that is never sent, so a receiver cannot tell an
    /// explicit zero state from a missing one.
    /// </summary>
    private TransactionState transactionState_;

    private static readonly pb::MessageParser<AckValidatingReceipt> _parser = new pb::MessageParser<AckValidatingReceipt>(() => new AckValidatingReceipt());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<AckValidatingReceipt> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 64 must match this message's position in the shared descriptor's message list.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[64]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckValidatingReceipt() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckValidatingReceipt(AckValidatingReceipt other) : this() {
      // TransactionState is an enum, so this copies the value and the clone is independent.
      transactionState_ = other.transactionState_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckValidatingReceipt Clone() {
      return new AckValidatingReceipt(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransactionState transactionState {
      get { return transactionState_; }
      set {
        transactionState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckValidatingReceipt);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckValidatingReceipt other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (transactionState != other.transactionState) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A default instance hashes to exactly 1, because only a non-zero state changes the hash.
      if (transactionState != 0) hash ^= transactionState.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (transactionState != 0) {
        // Tag 8 means field 1 with varint wire type 0.
        output.WriteRawTag(8);
        output.WriteEnum((int) transactionState);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (transactionState != 0) {
        // State 2, for example, costs 1 tag byte + 1 varint byte = 2 bytes; values 128 and up need
        // a second varint byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) transactionState);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckValidatingReceipt other) {
      if (other == null) {
        return;
      }
      if (other.transactionState != 0) {
        // A zero state in other is skipped, so the current state survives the merge.
        transactionState = other.transactionState;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 8 are skipped and not stored.
            input.SkipLastField();
            break;
          case 8: {
            // The value is written straight into the field with a cast, so no check against the
            // enum's named members takes place.
            transactionState_ = (TransactionState) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
