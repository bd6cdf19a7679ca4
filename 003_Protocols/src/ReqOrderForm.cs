/*
 * Carries two strings, shopID and itemID, and converts them to and from the protocol buffer wire
 * format. Each field is skipped by WriteTo, CalculateSize, GetHashCode and MergeFrom(other) while
 * it is empty, so a message with both fields empty encodes to zero bytes. The static parser builds
 * an empty instance and fills it with MergeFrom(CodedInputStream), which assigns both fields
 * through their null-checking setters.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace Protocols {
  /// <summary>生成订单</summary>
  public sealed class ReqOrderForm : IMessage<ReqOrderForm> {
    /// <summary>Field number for the "shopID" field.</summary>
    public const int shopIDFieldNumber = 1;

    /// <summary>Field number for the "itemID" field.</summary>
    public const int itemIDFieldNumber = 2;

    private static readonly pb::MessageParser<ReqOrderForm> _parser = new pb::MessageParser<ReqOrderForm>(() => new ReqOrderForm());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<ReqOrderForm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 61 must line up with this message's position in the shared descriptor's message
      // list.
      get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[61]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Both fields start as "" rather than null; the setters keep it that way, which the Length
    /// checks below rely on.
    /// </summary>
    private string shopID_ = "";
    private string itemID_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqOrderForm() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqOrderForm(ReqOrderForm other) : this() {
      // Strings are immutable, so copying the references gives an independent clone.
      shopID_ = other.shopID_;
      itemID_ = other.itemID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqOrderForm Clone() {
      return new ReqOrderForm(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string shopID {
      get { return shopID_; }
      set {
        // CheckNotNull makes null an error, so "" means no value.
        shopID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string itemID {
      get { return itemID_; }
      set {
        itemID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqOrderForm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqOrderForm other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The fields compare by ordinal string value, not by reference.
      if (shopID != other.shopID) return false;
      if (itemID != other.itemID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (shopID.Length != 0) hash ^= shopID.GetHashCode();
      // XOR lets equal values cancel out. When shopID and itemID hold the same string, their
      // hashes cancel and the result is 1, the same as an empty message.
      if (itemID.Length != 0) hash ^= itemID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (shopID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(shopID);
      }
      if (itemID.Length != 0) {
        // Tag 18 is field 2 with length-delimited wire type 2, and tag 10 above is field 1.
        output.WriteRawTag(18);
        output.WriteString(itemID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (shopID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(shopID);
      }
      if (itemID.Length != 0) {
        // For shopID "S" and itemID "42", the sizes are (1 + 1 + 1) + (1 + 1 + 2) = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(itemID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqOrderForm other) {
      if (other == null) {
        return;
      }
      // A non-empty value in other replaces this one. An empty value leaves it as it is.
      if (other.shopID.Length != 0) {
        shopID = other.shopID;
      }
      if (other.itemID.Length != 0) {
        itemID = other.itemID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so they vanish if the message is written
            // again.
            input.SkipLastField();
            break;
          case 10: {
            shopID = input.ReadString();
            break;
          }
          case 18: {
            // If the same tag arrives twice, the last string read wins.
            itemID = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
