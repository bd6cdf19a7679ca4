/*
 * Carries a player id, a battle id and a boolean flag onLoad as a protobuf message with copy,
 * equality, hashing, sizing and binary read and write. Zero ids and a false flag are treated as
 * unset: WriteTo leaves them out, CalculateSize counts nothing for them, GetHashCode ignores them
 * and MergeFrom(NtfLeaveBattle) does not copy them. Parser builds an empty instance and fills it
 * from a stream through MergeFrom(CodedInputStream), which accepts the fields in any order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>玩家离开</summary>
  public sealed class NtfLeaveBattle : pb::IMessage<NtfLeaveBattle> {
    private static readonly pb::MessageParser<NtfLeaveBattle> _parser = new pb::MessageParser<NtfLeaveBattle>(() => new NtfLeaveBattle());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfLeaveBattle> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 35 in the shared battle descriptor's message list. This must agree with the
      // descriptor's declaration order for reflection to find this message.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLeaveBattle() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLeaveBattle(NtfLeaveBattle other) : this() {
      player_id_ = other.player_id_;
      battle_id_ = other.battle_id_;
      onLoad_ = other.onLoad_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfLeaveBattle Clone() {
      return new NtfLeaveBattle(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int player_idFieldNumber = 1;
    private long player_id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long player_id {
      get { return player_id_; }
      set {
        player_id_ = value;
      }
    }

    /// <summary>Field number for the "battle_id" field.</summary>
    public const int battle_idFieldNumber = 2;
    private long battle_id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long battle_id {
      get { return battle_id_; }
      set {
        battle_id_ = value;
      }
    }

    /// <summary>Field number for the "onLoad" field.</summary>
    public const int onLoadFieldNumber = 3;
    private bool onLoad_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool onLoad {
      get { return onLoad_; }
      set {
        onLoad_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and Equals(NtfLeaveBattle) returns false on
      // null.
      return Equals(other as NtfLeaveBattle);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfLeaveBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (player_id != other.player_id) return false;
      if (battle_id != other.battle_id) return false;
      if (onLoad != other.onLoad) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (player_id != 0L) hash ^= player_id.GetHashCode();
      if (battle_id != 0L) hash ^= battle_id.GetHashCode();
      // bool.GetHashCode of true is 1, so a set flag turns the starting value 1 into 0 when both
      // ids are zero.
      if (onLoad != false) hash ^= onLoad.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (player_id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(player_id);
      }
      if (battle_id != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(battle_id);
      }
      if (onLoad != false) {
        // Tag 24 is field 3 with wire type 0. A bool is written as a one-byte varint, which is why
        // CalculateSize adds a fixed 1 + 1.
        output.WriteRawTag(24);
        output.WriteBool(onLoad);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (player_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(player_id);
      }
      if (battle_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(battle_id);
      }
      if (onLoad != false) {
        // This is one tag byte plus one value byte, since true is encoded as the single byte 1.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfLeaveBattle other) {
      if (other == null) {
        return;
      }
      if (other.player_id != 0L) {
        player_id = other.player_id;
      }
      if (other.battle_id != 0L) {
        battle_id = other.battle_id;
      }
      // Because false is the unset value, merging can set onLoad to true but never clear it back
      // to false.
      if (other.onLoad != false) {
        onLoad = other.onLoad;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Tags 8, 16 and 24 map to fields 1 to 3. Any other tag is skipped with SkipLastField, so
      // extra fields in the input do not stop parsing. The loop ends when ReadTag returns 0 at end
      // of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            player_id = input.ReadInt64();
            break;
          }
          case 16: {
            battle_id = input.ReadInt64();
            break;
          }
          case 24: {
            onLoad = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
