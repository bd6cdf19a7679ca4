/*
 * Carries a reply made of a string id, a TransactionState and a bool flag, and moves it to and
 * from the protocol buffer wire format. Each field is written, sized, hashed and merged only when
 * it differs from its default (empty string, zero enum, false), so a default instance serialises
 * to zero bytes. Reading goes through MergeFrom(CodedInputStream), which the static parser calls
 * on a fresh instance. WriteTo and CalculateSize must visit the same fields under the same
 * conditions, or the computed size will not match the bytes written.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>生成订单回覆</summary>
  public sealed class AckOrderForm : IMessage<AckOrderForm> {
    /// <summary>Field number for the "orderFormID_client" field.</summary>
    public const int orderFormID_clientFieldNumber = 1;
    /// <summary>
    /// It starts as an empty string, and the setter rejects null, so code that reads Length never
    /// meets null.
    /// </summary>
    private string orderFormID_client_ = "";

    /// <summary>Field number for the "transactionState" field.</summary>
    public const int transactionStateFieldNumber = 2;
    private TransactionState transactionState_;

    /// <summary>Field number for the "safe" field.</summary>
    public const int safeFieldNumber = 3;
    private bool safe_;

    private static readonly pb::MessageParser<AckOrderForm> _parser = new pb::MessageParser<AckOrderForm>(() => new AckOrderForm());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<AckOrderForm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[62]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckOrderForm() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckOrderForm(AckOrderForm other) : this() {
      // Strings are immutable, so sharing the reference still gives the copy state of its own.
      orderFormID_client_ = other.orderFormID_client_;
      transactionState_ = other.transactionState_;
      safe_ = other.safe_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckOrderForm Clone() {
      return new AckOrderForm(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string orderFormID_client {
      get { return orderFormID_client_; }
      set {
        // CheckNotNull throws on null, so assign "" to clear the id.
        orderFormID_client_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransactionState transactionState {
      get { return transactionState_; }
      set {
        transactionState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool safe {
      get { return safe_; }
      set {
        safe_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckOrderForm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckOrderForm other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by ordinal value, and enums and bools compare by value. Two default
      // instances are therefore equal.
      if (orderFormID_client != other.orderFormID_client) return false;
      if (transactionState != other.transactionState) return false;
      if (safe != other.safe) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (orderFormID_client.Length != 0) hash ^= orderFormID_client.GetHashCode();
      if (transactionState != 0) hash ^= transactionState.GetHashCode();
      if (safe != false) hash ^= safe.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (orderFormID_client.Length != 0) {
        // Tags 10, 16 and 24 are field numbers 1, 2 and 3 shifted left by 3, plus the wire type: 2
        // for the length-delimited string and 0 for the enum and bool varints.
        output.WriteRawTag(10);
        output.WriteString(orderFormID_client);
      }
      if (transactionState != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) transactionState);
      }
      if (safe != false) {
        output.WriteRawTag(24);
        output.WriteBool(safe);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (orderFormID_client.Length != 0) {
        // For example, an id of "A1" costs 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(orderFormID_client);
      }
      if (transactionState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) transactionState);
      }
      if (safe != false) {
        // A true bool is a one-byte varint, so it adds exactly 2 bytes: tag plus value.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckOrderForm other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite here. An empty id or a false flag in other cannot clear
      // what this instance already holds.
      if (other.orderFormID_client.Length != 0) {
        orderFormID_client = other.orderFormID_client;
      }
      if (other.transactionState != 0) {
        transactionState = other.transactionState;
      }
      if (other.safe != false) {
        safe = other.safe;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped and not stored, so any field this class does not list
            // is lost on re-serialisation.
            input.SkipLastField();
            break;
          case 10: {
            orderFormID_client = input.ReadString();
            break;
          }
          case 16: {
            // This field is assigned to its backing field with a bare cast, so unnamed enum
            // numbers survive. For every field, a tag seen twice keeps the later value.
            transactionState_ = (TransactionState) input.ReadEnum();
            break;
          }
          case 24: {
            safe = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
