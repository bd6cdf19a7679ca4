/*
 * Defines five pre-game protocol messages that implement the Google.Protobuf IMessage contract, so
 * the library's parsers and streams can build, copy, encode and decode them. Each class keeps its
 * data in private backing fields behind properties. Encoding goes through CalculateSize and
 * WriteTo, which both skip any field left at its default (empty string, zero or null sub-message).
 * Decoding goes through MergeFrom(CodedInputStream), which switches on each wire tag and skips
 * tags it does not know. The static Parser of each type builds a fresh instance and fills it
 * through that MergeFrom, while Descriptor picks the type's entry from the shared
 * ProtoPreGameReflection descriptor by position 6 to 10.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Protocols {
  /// <summary>
  /// Carries one optional nested BattleStat; a null battleStat_ means the field is absent and
  /// nothing is sent for it.
  /// </summary>
  public sealed class NtfBattleStateToWS : pb::IMessage<NtfBattleStateToWS> {
    /// <summary>
    /// The factory lambda gives each parse a new empty instance, so no field values leak from one
    /// parsed message into the next.
    /// </summary>
    private static readonly pb::MessageParser<NtfBattleStateToWS> _parser = new pb::MessageParser<NtfBattleStateToWS>(() => new NtfBattleStateToWS());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<NtfBattleStateToWS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 selects this message's entry in the shared descriptor list, so it has to stay in
      // step with the order of messages there.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public NtfBattleStateToWS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public NtfBattleStateToWS(NtfBattleStateToWS other) : this() {
      // The nested message is cloned rather than shared, so changing battleStat on the copy after
      // Clone leaves the source untouched; a null source stays null.
      battleStat = other.battleStat_ != null ? other.battleStat.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public NtfBattleStateToWS Clone() {
      return new NtfBattleStateToWS(this);
    }

    /// <summary>Field number for the "battleStat" field.</summary>
    public const int battleStatFieldNumber = 1;
    /// <summary>
    /// WriteTo, CalculateSize, GetHashCode and both MergeFrom overloads test this field directly
    /// for null to decide whether the sub-message is present.
    /// </summary>
    private global::Protocols.BattleStat battleStat_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Protocols.BattleStat battleStat {
      get { return battleStat_; }
      // Unlike the string setters in this file, this setter accepts null, and assigning null
      // clears the field so it is no longer written.
      set {
        battleStat_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as NtfBattleStateToWS);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(NtfBattleStateToWS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both sides are null and false when only one is, otherwise
      // it defers to BattleStat's own field-by-field Equals.
      if (!object.Equals(battleStat, other.battleStat)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only present fields, so an instance with no battleStat
      // hashes to 1, matching Equals, which treats two absent fields as equal.
      int hash = 1;
      if (battleStat_ != null) hash ^= battleStat.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Produces JSON text of the current field values, meant for logs and debugging rather than
      // for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (battleStat_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type; WriteMessage then
        // writes the nested size followed by the nested bytes.
        output.WriteRawTag(10);
        output.WriteMessage(battleStat);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (battleStat_ != null) {
        // One byte for the tag (field numbers below 16 fit in one byte) plus the nested length
        // prefix and body; this must agree with WriteTo, or a buffer sized from CalculateSize will
        // not hold the output.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleStat);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(NtfBattleStateToWS other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.battleStat_ != null) {
        // An empty BattleStat is created first and then merged into, so nested fields already set
        // here survive unless the other message sets them too.
        if (battleStat_ == null) {
          battleStat_ = new global::Protocols.BattleStat();
        }
        battleStat.MergeFrom(other.battleStat);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited segment, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so they are dropped if this message is
            // encoded again.
            input.SkipLastField();
            break;
          case 10: {
            if (battleStat_ == null) {
              battleStat_ = new global::Protocols.BattleStat();
            }
            // ReadMessage merges into the existing instance, so if field 1 appears twice in the
            // input the two nested messages combine instead of the second replacing the first.
            input.ReadMessage(battleStat_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries one string, clientVersion, on field 1.
  /// </summary>
  public sealed class ReqCheckVersion : pb::IMessage<ReqCheckVersion> {
    private static readonly pb::MessageParser<ReqCheckVersion> _parser = new pb::MessageParser<ReqCheckVersion>(() => new ReqCheckVersion());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ReqCheckVersion> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 in the same shared descriptor list; it must match this message's position there.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqCheckVersion() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqCheckVersion(ReqCheckVersion other) : this() {
      // Strings are immutable, so copying the reference gives a fully independent copy.
      clientVersion_ = other.clientVersion_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqCheckVersion Clone() {
      return new ReqCheckVersion(this);
    }

    /// <summary>Field number for the "clientVersion" field.</summary>
    public const int clientVersionFieldNumber = 1;
    /// <summary>
    /// Starting at "" and passing every assignment through the null check keeps this field
    /// non-null, so the Length tests elsewhere never dereference null.
    /// </summary>
    private string clientVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string clientVersion {
      get { return clientVersion_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so an empty string is the only way
        // to clear the value.
        clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ReqCheckVersion);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ReqCheckVersion other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares contents ordinally, not references.
      if (clientVersion != other.clientVersion) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the empty default keeps an untouched instance at hash 1, in line with the other
      // messages here.
      if (clientVersion.Length != 0) hash ^= clientVersion.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // The empty default is not written, so a receiver cannot tell an unset clientVersion from
      // one set to "".
      if (clientVersion.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(clientVersion);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (clientVersion.Length != 0) {
        // For example "1.2.3" is 5 UTF-8 bytes plus a 1-byte length, so ComputeStringSize returns
        // 6 and the field costs 7 bytes with its tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(clientVersion);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ReqCheckVersion other) {
      if (other == null) {
        return;
      }
      // Only a non-empty source overwrites the value, so a merge can never clear clientVersion
      // back to "".
      if (other.clientVersion.Length != 0) {
        clientVersion = other.clientVersion;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // If tag 10 appears more than once, each read overwrites the last and the final
            // occurrence wins; ReadString never yields null, so the setter check passes.
            clientVersion = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries two version strings, a long, an int and a VersionError code on fields 1 to 5.
  /// </summary>
  public sealed class AckCheckVersion : pb::IMessage<AckCheckVersion> {
    private static readonly pb::MessageParser<AckCheckVersion> _parser = new pb::MessageParser<AckCheckVersion>(() => new AckCheckVersion());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<AckCheckVersion> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 in the shared descriptor list, following ReqCheckVersion.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckCheckVersion() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckCheckVersion(AckCheckVersion other) : this() {
      // Every field is a string, number or enum value, so copying the fields directly yields an
      // independent copy.
      oldestVersion_ = other.oldestVersion_;
      currentVersion_ = other.currentVersion_;
      maintainingTime_ = other.maintainingTime_;
      durationTime_ = other.durationTime_;
      error_code_ = other.error_code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckCheckVersion Clone() {
      return new AckCheckVersion(this);
    }

    /// <summary>Field number for the "oldestVersion" field.</summary>
    public const int oldestVersionFieldNumber = 1;
    private string oldestVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string oldestVersion {
      get { return oldestVersion_; }
      set {
        oldestVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "currentVersion" field.</summary>
    public const int currentVersionFieldNumber = 2;
    private string currentVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string currentVersion {
      get { return currentVersion_; }
      set {
        currentVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "maintainingTime" field.</summary>
    public const int maintainingTimeFieldNumber = 3;
    /// <summary>
    /// A zero value is the default and is left off the wire, exactly like an empty string.
    /// </summary>
    private long maintainingTime_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public long maintainingTime {
      get { return maintainingTime_; }
      set {
        maintainingTime_ = value;
      }
    }

    /// <summary>Field number for the "durationTime" field.</summary>
    public const int durationTimeFieldNumber = 4;
    private int durationTime_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int durationTime {
      get { return durationTime_; }
      set {
        durationTime_ = value;
      }
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 5;
    /// <summary>
    /// The enum's zero value is treated as unset: it is never written, hashed or merged.
    /// </summary>
    private global::Protocols.VersionError error_code_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Protocols.VersionError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AckCheckVersion);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(AckCheckVersion other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All five fields must match; any mismatch returns false at once.
      if (oldestVersion != other.oldestVersion) return false;
      if (currentVersion != other.currentVersion) return false;
      if (maintainingTime != other.maintainingTime) return false;
      if (durationTime != other.durationTime) return false;
      if (error_code != other.error_code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Each field is XORed in only when it differs from its default, so defaults contribute
      // nothing to the hash.
      if (oldestVersion.Length != 0) hash ^= oldestVersion.GetHashCode();
      if (currentVersion.Length != 0) hash ^= currentVersion.GetHashCode();
      if (maintainingTime != 0L) hash ^= maintainingTime.GetHashCode();
      if (durationTime != 0) hash ^= durationTime.GetHashCode();
      if (error_code != 0) hash ^= error_code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (oldestVersion.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(oldestVersion);
      }
      if (currentVersion.Length != 0) {
        // Tags follow (field << 3) | wire type: 18 is field 2 length-delimited, while 24, 32 and
        // 40 are fields 3, 4 and 5 as varints (wire type 0).
        output.WriteRawTag(18);
        output.WriteString(currentVersion);
      }
      if (maintainingTime != 0L) {
        output.WriteRawTag(24);
        // Written as a varint, so small positive values are short but any negative value takes the
        // full 10 bytes.
        output.WriteInt64(maintainingTime);
      }
      if (durationTime != 0) {
        output.WriteRawTag(32);
        // A negative int32 is sign-extended to 64 bits before varint encoding, so it also costs 10
        // bytes.
        output.WriteInt32(durationTime);
      }
      if (error_code != 0) {
        output.WriteRawTag(40);
        // The enum goes out as its underlying integer, using the same varint rules as an int32.
        output.WriteEnum((int) error_code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (oldestVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(oldestVersion);
      }
      if (currentVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(currentVersion);
      }
      if (maintainingTime != 0L) {
        // For example maintainingTime 300 encodes as a 2-byte varint, so the field costs 3 bytes
        // with its tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(maintainingTime);
      }
      if (durationTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(durationTime);
      }
      if (error_code != 0) {
        // Each size term mirrors one branch of WriteTo with the same default test, keeping the
        // computed size equal to the written size.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(AckCheckVersion other) {
      if (other == null) {
        return;
      }
      if (other.oldestVersion.Length != 0) {
        oldestVersion = other.oldestVersion;
      }
      if (other.currentVersion.Length != 0) {
        currentVersion = other.currentVersion;
      }
      // Zero counts as unset, so merging cannot reset a non-zero value back to zero.
      if (other.maintainingTime != 0L) {
        maintainingTime = other.maintainingTime;
      }
      if (other.durationTime != 0) {
        durationTime = other.durationTime;
      }
      if (other.error_code != 0) {
        error_code = other.error_code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            oldestVersion = input.ReadString();
            break;
          }
          case 18: {
            // Scalar and string fields overwrite on each occurrence, so duplicates in the input
            // resolve to the last value read.
            currentVersion = input.ReadString();
            break;
          }
          case 24: {
            maintainingTime = input.ReadInt64();
            break;
          }
          case 32: {
            durationTime = input.ReadInt32();
            break;
          }
          case 40: {
            // The C# cast keeps any integer, including values VersionError does not name, so an
            // unrecognised code is kept and re-encoded unchanged.
            error_code_ = (global::Protocols.VersionError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries one string, account, on field 1.
  /// </summary>
  public sealed class ReqPreRegister : pb::IMessage<ReqPreRegister> {
    private static readonly pb::MessageParser<ReqPreRegister> _parser = new pb::MessageParser<ReqPreRegister>(() => new ReqPreRegister());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ReqPreRegister> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 in the shared descriptor list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqPreRegister() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqPreRegister(ReqPreRegister other) : this() {
      account_ = other.account_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReqPreRegister Clone() {
      return new ReqPreRegister(this);
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int accountFieldNumber = 1;
    private string account_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string account {
      get { return account_; }
      set {
        // Rejects null like the other string setters, keeping Length checks safe from null
        // dereference.
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ReqPreRegister);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ReqPreRegister other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (account != other.account) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // An empty account adds nothing, so a default instance hashes to 1.
      if (account.Length != 0) hash ^= account.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty account is not written; the receiver sees "" whether it was unset or empty.
      if (account.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(account);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (account.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(account);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ReqPreRegister other) {
      if (other == null) {
        return;
      }
      // Only a non-empty account overwrites the current value during a merge.
      if (other.account.Length != 0) {
        account = other.account;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Repeated tag 10 entries overwrite one another, and the last one read is kept.
            account = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries an AccountError code on field 1 and a salt string on field 2.
  /// </summary>
  public sealed class AckPreRegister : pb::IMessage<AckPreRegister> {
    private static readonly pb::MessageParser<AckPreRegister> _parser = new pb::MessageParser<AckPreRegister>(() => new AckPreRegister());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<AckPreRegister> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 in the shared descriptor list.
      get { return global::Protocols.ProtoPreGameReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckPreRegister() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckPreRegister(AckPreRegister other) : this() {
      error_code_ = other.error_code_;
      // Both fields are value or immutable types, so the copy shares nothing mutable with the
      // source.
      salt_ = other.salt_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public AckPreRegister Clone() {
      return new AckPreRegister(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int error_codeFieldNumber = 1;
    private global::Protocols.AccountError error_code_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Protocols.AccountError error_code {
      get { return error_code_; }
      set {
        error_code_ = value;
      }
    }

    /// <summary>Field number for the "salt" field.</summary>
    public const int saltFieldNumber = 2;
    private string salt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string salt {
      get { return salt_; }
      set {
        salt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AckPreRegister);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(AckPreRegister other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both the code and the salt contents must match for equality.
      if (error_code != other.error_code) return false;
      if (salt != other.salt) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // The zero enum value and the empty salt are treated as unset and left out of the hash.
      if (error_code != 0) hash ^= error_code.GetHashCode();
      if (salt.Length != 0) hash ^= salt.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (error_code != 0) {
        // Tag 8 is field 1 with wire type 0 (varint), since this message puts the enum first.
        output.WriteRawTag(8);
        output.WriteEnum((int) error_code);
      }
      if (salt.Length != 0) {
        // Tag 18 is field 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteString(salt);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (error_code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) error_code);
      }
      if (salt.Length != 0) {
        // The sum mirrors WriteTo: one tag byte plus the varint enum, then one tag byte plus the
        // length-prefixed salt.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(salt);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(AckPreRegister other) {
      if (other == null) {
        return;
      }
      if (other.error_code != 0) {
        // Zero and empty values in the source never overwrite what is already set here.
        error_code = other.error_code;
      }
      if (other.salt.Length != 0) {
        salt = other.salt;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The value is assigned to the backing field through a plain cast, so integers outside
            // the named AccountError members are kept as they arrived.
            error_code_ = (global::Protocols.AccountError) input.ReadEnum();
            break;
          }
          case 18: {
            // The last salt read wins if field 2 appears more than once.
            salt = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
