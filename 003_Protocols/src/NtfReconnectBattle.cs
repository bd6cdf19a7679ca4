/*
 * Carries four 64-bit integers, player_id, battle_id, battleBeginTime and keeper_id, as a protobuf
 * message with copying, value equality, hashing and binary encoding. Fields are numbered 1 to 4
 * and share one rule: a value of zero counts as unset. WriteTo and CalculateSize skip it,
 * GetHashCode leaves it out and MergeFrom(NtfReconnectBattle) does not copy it. CalculateSize must
 * agree with WriteTo byte for byte, since the library uses it to size the output before writing.
 * Parser creates an empty instance and fills it through MergeFrom(CodedInputStream).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  /// <summary>重连战斗</summary>
  public sealed class NtfReconnectBattle : pb::IMessage<NtfReconnectBattle> {
    private static readonly pb::MessageParser<NtfReconnectBattle> _parser = new pb::MessageParser<NtfReconnectBattle>(() => new NtfReconnectBattle());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfReconnectBattle> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 36 into the shared battle descriptor's message list. The number has to follow that
      // list's declaration order.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[36]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfReconnectBattle() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfReconnectBattle(NtfReconnectBattle other) : this() {
      player_id_ = other.player_id_;
      battle_id_ = other.battle_id_;
      // A straight field copy is a full copy here because all four fields are longs.
      battleBeginTime_ = other.battleBeginTime_;
      keeper_id_ = other.keeper_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfReconnectBattle Clone() {
      return new NtfReconnectBattle(this);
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

    /// <summary>Field number for the "battleBeginTime" field.</summary>
    public const int battleBeginTimeFieldNumber = 3;
    private long battleBeginTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long battleBeginTime {
      get { return battleBeginTime_; }
      set {
        battleBeginTime_ = value;
      }
    }

    /// <summary>Field number for the "keeper_id" field.</summary>
    public const int keeper_idFieldNumber = 4;
    private long keeper_id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long keeper_id {
      get { return keeper_id_; }
      set {
        keeper_id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfReconnectBattle);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfReconnectBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (player_id != other.player_id) return false;
      if (battle_id != other.battle_id) return false;
      // Fields are compared one by one and the first mismatch returns false. Two instances with
      // every field zero are equal.
      if (battleBeginTime != other.battleBeginTime) return false;
      if (keeper_id != other.keeper_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each non-zero long is folded in with its own GetHashCode, which XORs its high and low
      // 32-bit halves. The result is then XORed into a seed of 1.
      if (player_id != 0L) hash ^= player_id.GetHashCode();
      if (battle_id != 0L) hash ^= battle_id.GetHashCode();
      if (battleBeginTime != 0L) hash ^= battleBeginTime.GetHashCode();
      if (keeper_id != 0L) hash ^= keeper_id.GetHashCode();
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
      if (battleBeginTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(battleBeginTime);
      }
      if (keeper_id != 0L) {
        // Tag 32 is field 4 shifted left three bits (4 × 8) with wire type 0, following 8, 16 and
        // 24 for fields 1 to 3.
        output.WriteRawTag(32);
        output.WriteInt64(keeper_id);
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
      if (battleBeginTime != 0L) {
        // A varint holds 7 bits per byte, so a battleBeginTime of 1,000,000 needs 3 bytes plus the
        // tag byte, giving 4.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(battleBeginTime);
      }
      if (keeper_id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(keeper_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfReconnectBattle other) {
      if (other == null) {
        return;
      }
      if (other.player_id != 0L) {
        player_id = other.player_id;
      }
      if (other.battle_id != 0L) {
        battle_id = other.battle_id;
      }
      if (other.battleBeginTime != 0L) {
        battleBeginTime = other.battleBeginTime;
      }
      // Only non-zero fields of other are copied. Merging a new message that has only keeper_id
      // set therefore changes keeper_id alone.
      if (other.keeper_id != 0L) {
        keeper_id = other.keeper_id;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Fields may arrive in any order, and each case writes its property, so later duplicates
      // win. Unrecognized tags are skipped with SkipLastField, and a tag of 0 from ReadTag means
      // the input is exhausted.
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
            battleBeginTime = input.ReadInt64();
            break;
          }
          case 32: {
            keeper_id = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
