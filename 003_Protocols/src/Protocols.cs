/*
 * Defines four protobuf message types: a server status report, a login preparation request, the
 * login reply, and a battle-state notification. Each class holds its values in private backing
 * fields. WriteTo emits only fields that differ from their proto3 default, in field-number order.
 * CalculateSize applies the same conditions to predict the byte count, and
 * MergeFrom(CodedInputStream) reads the fields back by matching the same tag values. The static
 * Parser creates an empty instance and fills it through MergeFrom, and the static Descriptor looks
 * up the schema by position in ProtoPreGameReflection. Instances share no mutable state; the
 * statics are only the parser and the descriptor lookup.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  #region Messages

  /// <summary>
  /// Message with nine scalar fields: the string ip and eight int32 counters. Any int value is
  /// accepted, including negatives, because no setter checks a range.
  /// </summary>
  public sealed class ReportBattleServerInfo : pb::IMessage<ReportBattleServerInfo> {
    /// <summary>
    /// The factory lambda builds an empty instance for each parse. That one instance is then
    /// populated by MergeFrom(CodedInputStream), so parsing starts from all defaults.
    /// </summary>
    private static readonly pb::MessageParser<ReportBattleServerInfo> _parser = new pb::MessageParser<ReportBattleServerInfo>(() => new ReportBattleServerInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReportBattleServerInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in the descriptor's message list must correspond to this message. A mismatch
      // would make reflection-based code, such as the JSON formatter used by ToString, describe
      // the wrong fields.
      get { return ProtoPreGameReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportBattleServerInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportBattleServerInfo(ReportBattleServerInfo other) : this() {
      ip_ = other.ip_;
      port_ = other.port_;
      battles_ = other.battles_;
      clients_ = other.clients_;
      qps_ = other.qps_;
      send_kbps_ = other.send_kbps_;
      recv_kbps_ = other.recv_kbps_;
      cpu_usage_ = other.cpu_usage_;
      memory_usage_ = other.memory_usage_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportBattleServerInfo Clone() {
      return new ReportBattleServerInfo(this);
    }

    /// <summary>Field number for the "ip" field.</summary>
    public const int ipFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, which proto3 treats as unset, so a fresh instance serializes to
    /// zero bytes for this field.
    /// </summary>
    private string ip_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ip {
      get { return ip_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. As a result ip_ is never null, which
        // lets WriteTo, CalculateSize and GetHashCode read ip.Length without a null check.
        ip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "port" field.</summary>
    public const int portFieldNumber = 2;
    private int port_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int port {
      get { return port_; }
      set {
        port_ = value;
      }
    }

    /// <summary>Field number for the "battles" field.</summary>
    public const int battlesFieldNumber = 3;
    private int battles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int battles {
      get { return battles_; }
      set {
        battles_ = value;
      }
    }

    /// <summary>Field number for the "clients" field.</summary>
    public const int clientsFieldNumber = 4;
    private int clients_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int clients {
      get { return clients_; }
      set {
        clients_ = value;
      }
    }

    /// <summary>Field number for the "qps" field.</summary>
    public const int qpsFieldNumber = 5;
    private int qps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int qps {
      get { return qps_; }
      set {
        qps_ = value;
      }
    }

    /// <summary>Field number for the "send_kbps" field.</summary>
    public const int send_kbpsFieldNumber = 6;
    private int send_kbps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int send_kbps {
      get { return send_kbps_; }
      set {
        send_kbps_ = value;
      }
    }

    /// <summary>Field number for the "recv_kbps" field.</summary>
    public const int recv_kbpsFieldNumber = 7;
    private int recv_kbps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int recv_kbps {
      get { return recv_kbps_; }
      set {
        recv_kbps_ = value;
      }
    }

    /// <summary>Field number for the "cpu_usage" field.</summary>
    public const int cpu_usageFieldNumber = 8;
    private int cpu_usage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int cpu_usage {
      get { return cpu_usage_; }
      set {
        cpu_usage_ = value;
      }
    }

    /// <summary>Field number for the "memory_usage" field.</summary>
    public const int memory_usageFieldNumber = 9;
    private int memory_usage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int memory_usage {
      get { return memory_usage_; }
      set {
        memory_usage_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, so the typed overload returns false for it.
      return Equals(other as ReportBattleServerInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReportBattleServerInfo other) {
      // Null is never equal, and an instance is equal to itself without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares contents ordinally, not references, so two separately parsed messages
      // with the same ip compare equal.
      if (ip != other.ip) return false;
      if (port != other.port) return false;
      if (battles != other.battles) return false;
      if (clients != other.clients) return false;
      if (qps != other.qps) return false;
      if (send_kbps != other.send_kbps) return false;
      if (recv_kbps != other.recv_kbps) return false;
      if (cpu_usage != other.cpu_usage) return false;
      if (memory_usage != other.memory_usage) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only non-default fields. A message with every field at its
      // default hashes to 1. With only port = 8080 set, int.GetHashCode returns 8080, so the hash
      // is 1 ^ 8080 = 8081. Equal messages produce equal hashes because the same fields
      // contribute.
      int hash = 1;
      if (ip.Length != 0) hash ^= ip.GetHashCode();
      if (port != 0) hash ^= port.GetHashCode();
      if (battles != 0) hash ^= battles.GetHashCode();
      if (clients != 0) hash ^= clients.GetHashCode();
      if (qps != 0) hash ^= qps.GetHashCode();
      if (send_kbps != 0) hash ^= send_kbps.GetHashCode();
      if (recv_kbps != 0) hash ^= recv_kbps.GetHashCode();
      if (cpu_usage != 0) hash ^= cpu_usage.GetHashCode();
      if (memory_usage != 0) hash ^= memory_usage.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON through the protobuf formatter, using the
      // descriptor above.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Proto3 default values are not written, so a receiver cannot tell an explicit 0 or "" from
      // an absent field.
      if (ip.Length != 0) {
        // Tag 10 is (1 << 3) | 2: field 1 with the length-delimited wire type, followed by a
        // length prefix and the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(ip);
      }
      if (port != 0) {
        // Tag 16 is (2 << 3) | 0: field 2 as a varint. The later tags 24 through 72 follow the
        // same pattern for fields 3 to 9. For port = 8080 the output is 16, 0x90, 0x3F, which is
        // three bytes.
        output.WriteRawTag(16);
        output.WriteInt32(port);
      }
      if (battles != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(battles);
      }
      if (clients != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(clients);
      }
      if (qps != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(qps);
      }
      if (send_kbps != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(send_kbps);
      }
      if (recv_kbps != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(recv_kbps);
      }
      if (cpu_usage != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(cpu_usage);
      }
      if (memory_usage != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(memory_usage);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must apply exactly the same conditions as WriteTo, or buffers sized from it will be wrong.
      // The 1 counts the tag byte; every tag here is below 128, so it fits in one varint byte. For
      // port = 8080 alone the result is 1 + 2 = 3. A negative int32 is sign-extended and takes 10
      // bytes.
      int size = 0;
      if (ip.Length != 0) {
        // ComputeStringSize includes the length prefix as well as the UTF-8 byte count.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ip);
      }
      if (port != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(port);
      }
      if (battles != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battles);
      }
      if (clients != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(clients);
      }
      if (qps != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(qps);
      }
      if (send_kbps != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(send_kbps);
      }
      if (recv_kbps != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(recv_kbps);
      }
      if (cpu_usage != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(cpu_usage);
      }
      if (memory_usage != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(memory_usage);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReportBattleServerInfo other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. If this.port is 80 and other.port is 0, port stays 80,
      // so a merge can never reset a field back to 0 or "".
      if (other.ip.Length != 0) {
        ip = other.ip;
      }
      if (other.port != 0) {
        port = other.port;
      }
      if (other.battles != 0) {
        battles = other.battles;
      }
      if (other.clients != 0) {
        clients = other.clients;
      }
      if (other.qps != 0) {
        qps = other.qps;
      }
      if (other.send_kbps != 0) {
        send_kbps = other.send_kbps;
      }
      if (other.recv_kbps != 0) {
        recv_kbps = other.recv_kbps;
      }
      if (other.cpu_usage != 0) {
        cpu_usage = other.cpu_usage;
      }
      if (other.memory_usage != 0) {
        memory_usage = other.memory_usage;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
      // is assigned twice, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed is skipped and discarded, since the class has nowhere to keep
          // unknown fields. This includes a known field number arriving with another wire type,
          // such as 13 for field 1 as fixed32.
          default:
            input.SkipLastField();
            break;
          case 10: {
            ip = input.ReadString();
            break;
          }
          case 16: {
            port = input.ReadInt32();
            break;
          }
          case 24: {
            battles = input.ReadInt32();
            break;
          }
          case 32: {
            clients = input.ReadInt32();
            break;
          }
          case 40: {
            qps = input.ReadInt32();
            break;
          }
          case 48: {
            send_kbps = input.ReadInt32();
            break;
          }
          case 56: {
            recv_kbps = input.ReadInt32();
            break;
          }
          case 64: {
            cpu_usage = input.ReadInt32();
            break;
          }
          case 72: {
            memory_usage = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message with five fields: an int64 id, three non-null strings and an AccountType enum. It
  /// follows the same write, size and merge pattern as the report message.
  /// </summary>
  public sealed class ReqPrepareLogin : pb::IMessage<ReqPrepareLogin> {
    private static readonly pb::MessageParser<ReqPrepareLogin> _parser = new pb::MessageParser<ReqPrepareLogin>(() => new ReqPrepareLogin());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqPrepareLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the descriptor's message list must correspond to this message.
      get { return ProtoPreGameReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPrepareLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPrepareLogin(ReqPrepareLogin other) : this() {
      // Member-wise copy of value types and immutable strings gives an independent clone.
      id_ = other.id_;
      token_ = other.token_;
      allowed_ip_ = other.allowed_ip_;
      accountType_ = other.accountType_;
      clientVersion_ = other.clientVersion_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqPrepareLogin Clone() {
      return new ReqPrepareLogin(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int idFieldNumber = 1;
    /// <summary>
    /// The int64 default is 0L, and that value is never written to the wire.
    /// </summary>
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int tokenFieldNumber = 2;
    private string token_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string token {
      get { return token_; }
      set {
        // Rejects null like the other string setters, so token_ stays non-null for the Length
        // checks below.
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "allowed_ip" field.</summary>
    public const int allowed_ipFieldNumber = 3;
    private string allowed_ip_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string allowed_ip {
      get { return allowed_ip_; }
      set {
        allowed_ip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "accountType" field.</summary>
    public const int accountTypeFieldNumber = 4;
    /// <summary>
    /// The enum starts at numeric 0. Whatever member has value 0 is treated as unset and omitted
    /// from the output.
    /// </summary>
    private global::Protocols.AccountType accountType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.AccountType accountType {
      get { return accountType_; }
      set {
        accountType_ = value;
      }
    }

    /// <summary>Field number for the "clientVersion" field.</summary>
    public const int clientVersionFieldNumber = 5;
    private string clientVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string clientVersion {
      get { return clientVersion_; }
      set {
        clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqPrepareLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqPrepareLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares each field in turn and returns false at the first difference.
      if (id != other.id) return false;
      if (token != other.token) return false;
      if (allowed_ip != other.allowed_ip) return false;
      if (accountType != other.accountType) return false;
      if (clientVersion != other.clientVersion) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // long.GetHashCode folds the 64 bits into an int, so ids that differ only in ways that fold
      // to the same value hash alike.
      if (id != 0L) hash ^= id.GetHashCode();
      if (token.Length != 0) hash ^= token.GetHashCode();
      if (allowed_ip.Length != 0) hash ^= allowed_ip.GetHashCode();
      if (accountType != 0) hash ^= accountType.GetHashCode();
      if (clientVersion.Length != 0) hash ^= clientVersion.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (id != 0L) {
        // Tags here are 8 = (1 << 3) | 0, 18 = (2 << 3) | 2, 26 = (3 << 3) | 2, 32 = (4 << 3) | 0
        // and 42 = (5 << 3) | 2, matching each field's number and wire type.
        output.WriteRawTag(8);
        output.WriteInt64(id);
      }
      if (token.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(token);
      }
      if (allowed_ip.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(allowed_ip);
      }
      if (accountType != 0) {
        output.WriteRawTag(32);
        // The enum is written as its int value in varint form. A value not named in AccountType is
        // written unchanged.
        output.WriteEnum((int) accountType);
      }
      if (clientVersion.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(clientVersion);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (id != 0L) {
        // An int64 varint takes 1 to 10 bytes depending on magnitude; negative ids take 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      if (token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(token);
      }
      if (allowed_ip.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(allowed_ip);
      }
      if (accountType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) accountType);
      }
      if (clientVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(clientVersion);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqPrepareLogin other) {
      if (other == null) {
        return;
      }
      if (other.id != 0L) {
        id = other.id;
      }
      if (other.token.Length != 0) {
        token = other.token;
      }
      if (other.allowed_ip.Length != 0) {
        allowed_ip = other.allowed_ip;
      }
      // As with the other fields, a zero enum in other leaves the current accountType unchanged.
      if (other.accountType != 0) {
        accountType = other.accountType;
      }
      if (other.clientVersion.Length != 0) {
        clientVersion = other.clientVersion;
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
          case 8: {
            id = input.ReadInt64();
            break;
          }
          case 18: {
            token = input.ReadString();
            break;
          }
          case 26: {
            allowed_ip = input.ReadString();
            break;
          }
          case 32: {
            // ReadEnum returns a plain int that is cast without validation. Numbers not defined in
            // AccountType are kept as-is and survive a round trip.
            accountType = (global::Protocols.AccountType) input.ReadEnum();
            break;
          }
          case 42: {
            clientVersion = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply message with a LoginError code and an int64 id.
  /// </summary>
  public sealed class AckPrepareLogin : pb::IMessage<AckPrepareLogin> {
    private static readonly pb::MessageParser<AckPrepareLogin> _parser = new pb::MessageParser<AckPrepareLogin>(() => new AckPrepareLogin());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckPrepareLogin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 4 in the descriptor's message list must correspond to this message.
      get { return ProtoPreGameReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPrepareLogin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPrepareLogin(AckPrepareLogin other) : this() {
      error_code_ = other.error_code_;
      id_ = other.id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckPrepareLogin Clone() {
      return new AckPrepareLogin(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    /// <summary>
    /// Numeric 0 is not transmitted, so a receiver sees 0 here both when the sender set it and when
    /// the sender left the field unset.
    /// </summary>
    private global::Protocols.LoginError error_code_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.LoginError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int idFieldNumber = 2;
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckPrepareLogin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckPrepareLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (error_code != other.error_code) return false;
      if (id != other.id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Both fields follow the same rule as elsewhere: default values add nothing to the hash.
      if (error_code != 0) hash ^= error_code.GetHashCode();
      if (id != 0L) hash ^= id.GetHashCode();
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
      if (id != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        // ComputeEnumSize sizes the int value the same way as an int32, so a negative enum value
        // costs 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      if (id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckPrepareLogin other) {
      if (other == null) {
        return;
      }
      // Only a non-zero error_code in other replaces the current one.
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
      if (other.id != 0L) {
        id = other.id;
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
          case 8: {
            // The int read from the stream is cast directly to LoginError, with no check that the
            // value is defined.
            error_code = (global::Protocols.LoginError) input.ReadEnum();
            break;
          }
          case 16: {
            id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Notification with three fields using numbers 7, 10 and 11. Input carrying any other field
  /// number reaches the default branch in MergeFrom and is dropped.
  /// </summary>
  public sealed class NtfBattleStateToBS : pb::IMessage<NtfBattleStateToBS> {
    private static readonly pb::MessageParser<NtfBattleStateToBS> _parser = new pb::MessageParser<NtfBattleStateToBS>(() => new NtfBattleStateToBS());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfBattleStateToBS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in the descriptor's message list must correspond to this message.
      get { return ProtoPreGameReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStateToBS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStateToBS(NtfBattleStateToBS other) : this() {
      // Copies an int and two immutable strings, so the clone is independent.
      cover_ = other.cover_;
      cover_map_ = other.cover_map_;
      crash_map_ = other.crash_map_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfBattleStateToBS Clone() {
      return new NtfBattleStateToBS(this);
    }

    /// <summary>Field number for the "cover" field.</summary>
    public const int coverFieldNumber = 7;
    /// <summary>
    /// Field number 7, not 1: the tag arithmetic below depends on these specific numbers.
    /// </summary>
    private int cover_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int cover {
      get { return cover_; }
      set {
        cover_ = value;
      }
    }

    /// <summary>Field number for the "cover_map" field.</summary>
    public const int cover_mapFieldNumber = 10;
    private string cover_map_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string cover_map {
      get { return cover_map_; }
      set {
        // Null is rejected, so cover_map_ and crash_map_ always hold a string, possibly empty.
        cover_map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "crash_map" field.</summary>
    public const int crash_mapFieldNumber = 11;
    private string crash_map_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string crash_map {
      get { return crash_map_; }
      set {
        crash_map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfBattleStateToBS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfBattleStateToBS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (cover != other.cover) return false;
      if (cover_map != other.cover_map) return false;
      if (crash_map != other.crash_map) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields contribute. An instance with just cover = 3 hashes to 1 ^ 3 = 2.
      if (cover != 0) hash ^= cover.GetHashCode();
      if (cover_map.Length != 0) hash ^= cover_map.GetHashCode();
      if (crash_map.Length != 0) hash ^= crash_map.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (cover != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(cover);
      }
      if (cover_map.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(cover_map);
      }
      if (crash_map.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(crash_map);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Mirrors the WriteTo conditions field for field, so the returned size matches the bytes
      // written.
      if (cover != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(cover);
      }
      if (cover_map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(cover_map);
      }
      if (crash_map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(crash_map);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfBattleStateToBS other) {
      if (other == null) {
        return;
      }
      // Empty strings and a zero cover in other leave the existing values untouched.
      if (other.cover != 0) {
        cover = other.cover;
      }
      if (other.cover_map.Length != 0) {
        cover_map = other.cover_map;
      }
      if (other.crash_map.Length != 0) {
        crash_map = other.crash_map;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0. Tags 56, 82 and 90 are decoded and all others are skipped.
      // A repeated field keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 56: {
            cover = input.ReadInt32();
            break;
          }
          case 82: {
            cover_map = input.ReadString();
            break;
          }
          case 90: {
            crash_map = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
