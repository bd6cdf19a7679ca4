/*
 * Defines two protocol buffer message classes, PlayerInfo and PlayerData, that hold per-player
 * values and convert them to and from the Google.Protobuf binary wire format. Each class pairs a
 * static Parser and Descriptor with one property per field. Serialization runs WriteTo to produce
 * the bytes and CalculateSize to count them. Parsing runs MergeFrom(CodedInputStream), which
 * decodes one tag at a time and assigns through the same property setters. Fields at their default
 * value (zero, empty string, or PlayerState.Offline) are neither written nor merged, so a default
 * field and an absent field look the same on the wire. WriteTo, CalculateSize and both MergeFrom
 * overloads must agree on every field number and tag.
 */
namespace Protocols
{
    using System.Diagnostics;
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using pb = global::Google.Protobuf;
    using pbc = global::Google.Protobuf.Collections;
    using pbr = global::Google.Protobuf.Reflection;
    using scg = global::System.Collections.Generic;

   
    /// <summary>
    /// Message of eighteen scalar fields, numbered 1 to 19 with 11 unused. Instances are mutable
    /// and no locking is done. The static Parser builds instances from bytes, and WriteTo with
    /// CalculateSize turns them back into bytes.
    /// </summary>
    public sealed class PlayerInfo : pb::IMessage<PlayerInfo> {
        /// <summary>
        /// Shared parser whose factory hands out a fresh empty PlayerInfo for every parse, so
        /// parsed messages never share state. The library then fills each one through
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::MessageParser<PlayerInfo> _parser = new pb::MessageParser<PlayerInfo>(() => new PlayerInfo());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<PlayerInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Index 0 ties this class to the first message type in ProtoShareReflection's file
            // descriptor. If the messages there are reordered, this index must change too, or
            // reflection and JSON formatting will describe the wrong type.
            get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[0]; }
        }

        /// <summary>
        /// The explicit IMessage.Descriptor returns the same static descriptor, so code holding
        /// only an IMessage reaches the same metadata.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerInfo() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerInfo(PlayerInfo other) : this() {
            // A plain field-by-field copy gives an independent clone because every field is a
            // value type, an enum or an immutable string. A new field must be added here and in
            // Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads together,
            // or clones and the wire form will drop it.
            id_ = other.id_;
            name_ = other.name_;
            sex_ = other.sex_;
            avatar_ = other.avatar_;
            level_ = other.level_;
            experience_ = other.experience_;
            vehicle_id_ = other.vehicle_id_;
            vehicle_index_ = other.vehicle_index_;
            vehicle_nr_ = other.vehicle_nr_;
            paint_id_ = other.paint_id_;
            paint_color_ = other.paint_color_;
            medal_nr_ = other.medal_nr_;
            campaignNr_ = other.campaignNr_;
            play_time_ = other.play_time_;
            afk_time_ = other.afk_time_;
            state_ = other.state_;
            teamVictoryNr_ = other.teamVictoryNr_;
            firstNr_ = other.firstNr_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerInfo Clone() {
            // Returns a separate instance that is equal under Equals; later changes to either
            // instance do not affect the other.
            return new PlayerInfo(this);
        }

        /// <summary>
        /// A field number fixes its wire tag as (number &lt;&lt; 3) | wire type. For id, number 1
        /// with varint type 0 gives tag 8, the value WriteTo emits and MergeFrom matches.
        /// </summary>
        public const int idFieldNumber = 1;
        private long id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        public const int nameFieldNumber = 2;
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string name {
            get { return name_; }
            set {
                // Null is rejected with an ArgumentNullException, so name is always a string and
                // the Length checks in GetHashCode, WriteTo, CalculateSize and MergeFrom can rely
                // on that. To clear the field, assign an empty string.
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int sexFieldNumber = 3;
        private int sex_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int sex {
            get { return sex_; }
            set {
                sex_ = value;
            }
        }

        public const int avatarFieldNumber = 4;
        private string avatar_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string avatar {
            get { return avatar_; }
            set {
                avatar_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int levelFieldNumber = 5;
        private int level_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int level {
            get { return level_; }
            set {
                level_ = value;
            }
        }

        public const int experienceFieldNumber = 6;
        private int experience_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experience {
            get { return experience_; }
            set {
                experience_ = value;
            }
        }

        public const int vehicle_idFieldNumber = 7;
        private string vehicle_id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string vehicle_id {
            get { return vehicle_id_; }
            set {
                vehicle_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int vehicle_indexFieldNumber = 8;
        private int vehicle_index_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int vehicle_index {
            get { return vehicle_index_; }
            set {
                vehicle_index_ = value;
            }
        }

        public const int vehicle_nrFieldNumber = 9;
        private int vehicle_nr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int vehicle_nr {
            get { return vehicle_nr_; }
            set {
                vehicle_nr_ = value;
            }
        }

        public const int paint_idFieldNumber = 10;
        private string paint_id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string paint_id {
            get { return paint_id_; }
            set {
                paint_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Number 12 gives tag (12 &lt;&lt; 3) | 2 = 98. No field in this class has number 11, so
        /// an incoming field 11 reaches the default branch of MergeFrom and is skipped.
        /// </summary>
        public const int paint_colorFieldNumber = 12;
        private string paint_color_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string paint_color {
            get { return paint_color_; }
            set {
                paint_color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int medal_nrFieldNumber = 13;
        private int medal_nr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int medal_nr {
            get { return medal_nr_; }
            set {
                medal_nr_ = value;
            }
        }

        public const int campaignNrFieldNumber = 14;
        private int campaignNr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int campaignNr {
            get { return campaignNr_; }
            set {
                campaignNr_ = value;
            }
        }

        public const int play_timeFieldNumber = 15;
        private int play_time_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int play_time {
            get { return play_time_; }
            set {
                play_time_ = value;
            }
        }

        /// <summary>
        /// Field numbers of 16 and up produce tags of 128 or more, which need two varint bytes. For
        /// afk_time, (16 &lt;&lt; 3) | 0 = 128 is written as bytes 128, 1 and counted as 2 in
        /// CalculateSize.
        /// </summary>
        public const int afk_timeFieldNumber = 16;
        private long afk_time_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long afk_time {
            get { return afk_time_; }
            set {
                afk_time_ = value;
            }
        }

        public const int stateFieldNumber = 17;
        /// <summary>
        /// Offline is the default. A new instance starts there, and a message whose state is
        /// Offline omits the field entirely, so a receiver cannot tell an explicit Offline from a
        /// missing one.
        /// </summary>
        private PlayerState state_ = PlayerState.Offline;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerState state {
            get { return state_; }
            set {
                state_ = value;
            }
        }

        public const int teamVictoryNrFieldNumber = 18;
        private int teamVictoryNr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int teamVictoryNr {
            get { return teamVictoryNr_; }
            set {
                teamVictoryNr_ = value;
            }
        }

        public const int firstNrFieldNumber = 19;
        private int firstNr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int firstNr {
            get { return firstNr_; }
            set {
                firstNr_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            // Any argument that is not a PlayerInfo becomes null through the as cast, and the
            // typed overload returns false for it.
            return Equals(other as PlayerInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(PlayerInfo other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // All eighteen fields are compared, including those at their default. String fields
            // use the == operator, which compares content ordinally rather than references.
            if (id != other.id) return false;
            if (name != other.name) return false;
            if (sex != other.sex) return false;
            if (avatar != other.avatar) return false;
            if (level != other.level) return false;
            if (experience != other.experience) return false;
            if (vehicle_id != other.vehicle_id) return false;
            if (vehicle_index != other.vehicle_index) return false;
            if (vehicle_nr != other.vehicle_nr) return false;
            if (paint_id != other.paint_id) return false;
            if (paint_color != other.paint_color) return false;
            if (medal_nr != other.medal_nr) return false;
            if (campaignNr != other.campaignNr) return false;
            if (play_time != other.play_time) return false;
            if (afk_time != other.afk_time) return false;
            if (state != other.state) return false;
            if (teamVictoryNr != other.teamVictoryNr) return false;
            if (firstNr != other.firstNr) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the hash of each non-default field. Equal messages share
            // every field value, so they hash equally. XOR can cancel values, though: level 5 and
            // experience 5 together XOR to 0, so that message hashes to 1, the same as an empty
            // one.
            int hash = 1;
            if (id != 0L) hash ^= id.GetHashCode();
            if (name.Length != 0) hash ^= name.GetHashCode();
            if (sex != 0) hash ^= sex.GetHashCode();
            if (avatar.Length != 0) hash ^= avatar.GetHashCode();
            if (level != 0) hash ^= level.GetHashCode();
            if (experience != 0) hash ^= experience.GetHashCode();
            if (vehicle_id.Length != 0) hash ^= vehicle_id.GetHashCode();
            if (vehicle_index != 0) hash ^= vehicle_index.GetHashCode();
            if (vehicle_nr != 0) hash ^= vehicle_nr.GetHashCode();
            if (paint_id.Length != 0) hash ^= paint_id.GetHashCode();
            if (paint_color.Length != 0) hash ^= paint_color.GetHashCode();
            if (medal_nr != 0) hash ^= medal_nr.GetHashCode();
            if (campaignNr != 0) hash ^= campaignNr.GetHashCode();
            if (play_time != 0) hash ^= play_time.GetHashCode();
            if (afk_time != 0L) hash ^= afk_time.GetHashCode();
            if (state != PlayerState.Offline) hash ^= state.GetHashCode();
            if (teamVictoryNr != 0) hash ^= teamVictoryNr.GetHashCode();
            if (firstNr != 0) hash ^= firstNr.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Produces the JSON form through JsonFormatter's diagnostic helper, which reads field
            // metadata through the Descriptor. The result is for logs and debugging, not the
            // binary wire.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in ascending field-number order, each as a raw tag followed by its
          // value, and only when not at the default. An all-default message writes zero bytes.
          // Callers that presize a buffer rely on CalculateSize matching this output byte for
          // byte.
          if (id != 0L) {
            output.WriteRawTag(8);
            output.WriteInt64(id);
          }
          if (name.Length != 0) {
            // Tag 18 is field 2 with wire type 2 (length-delimited). WriteString emits the UTF-8
            // byte count as a varint, followed by the bytes themselves.
            output.WriteRawTag(18);
            output.WriteString(name);
          }
          if (sex != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(sex);
          }
          if (avatar.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(avatar);
          }
          if (level != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(level);
          }
          if (experience != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(experience);
          }
          if (vehicle_id.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(vehicle_id);
          }
          if (vehicle_index != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(vehicle_index);
          }
          if (vehicle_nr != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(vehicle_nr);
          }
          if (paint_id.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(paint_id);
          }
          if (paint_color.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(paint_color);
          }
          if (medal_nr != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(medal_nr);
          }
          if (campaignNr != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(campaignNr);
          }
          if (play_time != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(play_time);
          }
          if (afk_time != 0L) {
            // Tag 128 does not fit in one varint byte. Its low seven bits (0) go out with the
            // continuation bit set, as 128, followed by the remaining 1.
            output.WriteRawTag(128, 1);
            output.WriteInt64(afk_time);
          }
          if (state != PlayerState.Offline) {
            output.WriteRawTag(136, 1);
            // The enum is written as its underlying integer in varint form. Its tag (17 << 3) | 0
            // = 136 is sent as the bytes 136, 1.
            output.WriteEnum((int) state);
          }
          if (teamVictoryNr != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(teamVictoryNr);
          }
          if (firstNr != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(firstNr);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Returns the exact byte count WriteTo produces. The sum is one tag byte for field
            // numbers up to 15, two for 16 and above, plus each value's encoded size. Each
            // default-value skip here must mirror the one in WriteTo.
            int size = 0;
            if (id != 0L) {
                // Int64 varints take 1 to 10 bytes; for example, id 300 costs 1 tag byte plus 2
                // value bytes, 3 in total.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(id);
            }
            if (name.Length != 0) {
                // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so name "abc"
                // adds 1 tag + 1 length + 3 data = 5.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(name);
            }
            if (sex != 0) {
                // A negative int32 is sign-extended to 64 bits before varint encoding, so sex = -1
                // costs 1 + 10 = 11 bytes.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(sex);
            }
            if (avatar.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(avatar);
            }
            if (level != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
            }
            if (experience != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(experience);
            }
            if (vehicle_id.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(vehicle_id);
            }
            if (vehicle_index != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(vehicle_index);
            }
            if (vehicle_nr != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(vehicle_nr);
            }
            if (paint_id.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(paint_id);
            }
            if (paint_color.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(paint_color);
            }
            if (medal_nr != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(medal_nr);
            }
            if (campaignNr != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(campaignNr);
            }
            if (play_time != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(play_time);
            }
            if (afk_time != 0L) {
                // The 2 here and in the three entries below is the two-byte tag of field numbers
                // 16 to 19, matching the WriteRawTag(x, 1) calls in WriteTo.
                size += 2 + pb::CodedOutputStream.ComputeInt64Size(afk_time);
            }
            if (state != PlayerState.Offline) {
                size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) state);
            }
            if (teamVictoryNr != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(teamVictoryNr);
            }
            if (firstNr != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(firstNr);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(PlayerInfo other) {
            // A null source is ignored rather than rejected, leaving this instance unchanged.
            if (other == null) {
                return;
            }
            // Only fields that hold a non-default value in other overwrite this instance. A merge
            // therefore cannot reset a field to zero or empty; to clear one, assign it directly.
            if (other.id != 0L) {
                id = other.id;
            }
            if (other.name.Length != 0) {
                name = other.name;
            }
            if (other.sex != 0) {
                sex = other.sex;
            }
            if (other.avatar.Length != 0) {
                avatar = other.avatar;
            }
            if (other.level != 0) {
                level = other.level;
            }
            if (other.experience != 0) {
                experience = other.experience;
            }
            if (other.vehicle_id.Length != 0) {
                vehicle_id = other.vehicle_id;
            }
            if (other.vehicle_index != 0) {
                vehicle_index = other.vehicle_index;
            }
            if (other.vehicle_nr != 0) {
                vehicle_nr = other.vehicle_nr;
            }
            if (other.paint_id.Length != 0) {
                paint_id = other.paint_id;
            }
            if (other.paint_color.Length != 0) {
                paint_color = other.paint_color;
            }
            if (other.medal_nr != 0) {
                medal_nr = other.medal_nr;
            }
            if (other.campaignNr != 0) {
                campaignNr = other.campaignNr;
            }
            if (other.play_time != 0) {
                play_time = other.play_time;
            }
            if (other.afk_time != 0L) {
                afk_time = other.afk_time;
            }
            // state is copied only when other is not Offline, so merging never moves this instance
            // back to Offline.
            if (other.state != PlayerState.Offline) {
                state = other.state;
            }
            if (other.teamVictoryNr != 0) {
                teamVictoryNr = other.teamVictoryNr;
            }
            if (other.firstNr != 0) {
                firstNr = other.firstNr;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 when the input is exhausted, which ends the loop. Every other tag
            // selects one field. A repeated tag overwrites the earlier value, so the last
            // occurrence wins.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Unknown tags are consumed and discarded, including a known field number
                        // sent with a different wire type. They are not kept, so re-serializing a
                        // parsed message drops them.
                        input.SkipLastField();
                        break;
                    case 8: {
                        id = input.ReadInt64();
                        break;
                    }
                    case 18: {
                        // ReadString decodes length-prefixed UTF-8 bytes. An empty string read
                        // here still passes the not-null check in the setter.
                        name = input.ReadString();
                        break;
                    }
                    case 24: {
                        sex = input.ReadInt32();
                        break;
                    }
                    case 34: {
                        avatar = input.ReadString();
                        break;
                    }
                    case 40: {
                        level = input.ReadInt32();
                        break;
                    }
                    case 48: {
                        experience = input.ReadInt32();
                        break;
                    }
                    case 58: {
                        vehicle_id = input.ReadString();
                        break;
                    }
                    case 64: {
                        vehicle_index = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        vehicle_nr = input.ReadInt32();
                        break;
                    }
                    case 82: {
                        paint_id = input.ReadString();
                        break;
                    }
                    case 98: {
                        paint_color = input.ReadString();
                        break;
                    }
                    case 104: {
                        medal_nr = input.ReadInt32();
                        break;
                    }
                    case 112: {
                        campaignNr = input.ReadInt32();
                        break;
                    }
                    case 120: {
                        play_time = input.ReadInt32();
                        break;
                    }
                    // ReadTag returns the decoded varint, so the two bytes 128, 1 written by
                    // WriteTo arrive here as the single value 128.
                    case 128: {
                        afk_time = input.ReadInt64();
                        break;
                    }
                    case 136: {
                        // The integer is cast straight to PlayerState with no range check. A
                        // number not named in the enum is kept as that raw value, and WriteTo
                        // writes it back unchanged.
                        state = (global::Protocols.PlayerState) input.ReadEnum();
                        break;
                    }
                    case 144: {
                        teamVictoryNr = input.ReadInt32();
                        break;
                    }
                    case 152: {
                        firstNr = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Message of eight scalar fields numbered 1 to 8, following the same default-value rules as
    /// PlayerInfo. Every field number is below 16, so every tag fits in one byte.
    /// </summary>
    public sealed class PlayerData : pb::IMessage<PlayerData> {
        private static readonly pb::MessageParser<PlayerData> _parser = new pb::MessageParser<PlayerData>(() => new PlayerData());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<PlayerData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Index 1 ties this class to the second message type in ProtoShareReflection's
            // descriptor.
            get { return global::Protocols.ProtoShareReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerData(PlayerData other) : this() {
            // A shallow copy is enough because the fields are ints, longs and one immutable
            // string. Any new field has to be added here as well as in Equals, GetHashCode,
            // WriteTo, CalculateSize and both MergeFrom overloads.
            gold_ = other.gold_;
            diamond_ = other.diamond_;
            rename_time_ = other.rename_time_;
            flags_ = other.flags_;
            firstWinTime_ = other.firstWinTime_;
            match_weight_ = other.match_weight_;
            emojis_using_ = other.emojis_using_;
            fightsOfTaday_ = other.fightsOfTaday_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerData Clone() {
            return new PlayerData(this);
        }

        public const int goldFieldNumber = 1;
        private int gold_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int gold {
            get { return gold_; }
            set {
                gold_ = value;
            }
        }

        public const int diamondFieldNumber = 2;
        private int diamond_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int diamond {
            get { return diamond_; }
            set {
                diamond_ = value;
            }
        }

        public const int rename_timeFieldNumber = 3;
        private long rename_time_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long rename_time {
            get { return rename_time_; }
            set {
                rename_time_ = value;
            }
        }

        public const int flagsFieldNumber = 4;
        private long flags_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long flags {
            get { return flags_; }
            set {
                flags_ = value;
            }
        }

        public const int firstWinTimeFieldNumber = 5;
        private long firstWinTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long firstWinTime {
            get { return firstWinTime_; }
            set {
                firstWinTime_ = value;
            }
        }

        public const int match_weightFieldNumber = 6;
        private int match_weight_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int match_weight {
            get { return match_weight_; }
            set {
                match_weight_ = value;
            }
        }

        public const int emojis_usingFieldNumber = 7;
        /// <summary>
        /// Starts empty rather than null, and the setter rejects null, which keeps the Length
        /// checks below valid.
        /// </summary>
        private string emojis_using_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string emojis_using {
            get { return emojis_using_; }
            set {
                emojis_using_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int fightsOfTadayFieldNumber = 8;
        private int fightsOfTaday_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int fightsOfTaday {
            get { return fightsOfTaday_; }
            set {
                fightsOfTaday_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as PlayerData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(PlayerData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares fields in field-number order; the first mismatch returns false.
            if (gold != other.gold) return false;
            if (diamond != other.diamond) return false;
            if (rename_time != other.rename_time) return false;
            if (flags != other.flags) return false;
            if (firstWinTime != other.firstWinTime) return false;
            if (match_weight != other.match_weight) return false;
            if (emojis_using != other.emojis_using) return false;
            if (fightsOfTaday != other.fightsOfTaday) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Same scheme as PlayerInfo: start at 1 and XOR in each non-default field's hash. The
            // hash of a long folds its upper and lower 32 bits together, so flags 1L and gold 1
            // both contribute 1 and cancel each other.
            int hash = 1;
            if (gold != 0) hash ^= gold.GetHashCode();
            if (diamond != 0) hash ^= diamond.GetHashCode();
            if (rename_time != 0L) hash ^= rename_time.GetHashCode();
            if (flags != 0L) hash ^= flags.GetHashCode();
            if (firstWinTime != 0L) hash ^= firstWinTime.GetHashCode();
            if (match_weight != 0) hash ^= match_weight.GetHashCode();
            if (emojis_using.Length != 0) hash ^= emojis_using.GetHashCode();
            if (fightsOfTaday != 0) hash ^= fightsOfTaday.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // Every tag here is a single byte, computed as (number << 3) | 0 for the varint
            // fields: gold 8, diamond 16, and so on up to fightsOfTaday 64.
            if (gold != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(gold);
            }
            if (diamond != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(diamond);
            }
            if (rename_time != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(rename_time);
            }
            if (flags != 0L) {
                output.WriteRawTag(32);
                output.WriteInt64(flags);
            }
            if (firstWinTime != 0L) {
                output.WriteRawTag(40);
                output.WriteInt64(firstWinTime);
            }
            if (match_weight != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(match_weight);
            }
            if (emojis_using.Length != 0) {
                // Field 7 is length-delimited, so its tag is (7 << 3) | 2 = 58 rather than 56.
                output.WriteRawTag(58);
                output.WriteString(emojis_using);
            }
            if (fightsOfTaday != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(fightsOfTaday);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Each present field costs one tag byte plus its value. For instance, gold 1 and
            // diamond 1 give 2 + 2 = 4 bytes, and an all-default instance gives 0.
            int size = 0;
            if (gold != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(gold);
            }
            if (diamond != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(diamond);
            }
            if (rename_time != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(rename_time);
            }
            if (flags != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(flags);
            }
            if (firstWinTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(firstWinTime);
            }
            if (match_weight != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(match_weight);
            }
            if (emojis_using.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(emojis_using);
            }
            if (fightsOfTaday != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(fightsOfTaday);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(PlayerData other) {
            // A null source leaves this instance unchanged.
            if (other == null) {
                return;
            }
            // Copies only non-default values from other; fields that are zero or empty in other
            // leave the current values in place.
            if (other.gold != 0) {
                gold = other.gold;
            }
            if (other.diamond != 0) {
                diamond = other.diamond;
            }
            if (other.rename_time != 0L) {
                rename_time = other.rename_time;
            }
            if (other.flags != 0L) {
                flags = other.flags;
            }
            if (other.firstWinTime != 0L) {
                firstWinTime = other.firstWinTime;
            }
            if (other.match_weight != 0) {
                match_weight = other.match_weight;
            }
            if (other.emojis_using.Length != 0) {
                emojis_using = other.emojis_using;
            }
            if (other.fightsOfTaday != 0) {
                fightsOfTaday = other.fightsOfTaday;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Same tag loop as PlayerInfo: 0 ends the input, matched tags assign through the
            // setters, and later duplicates replace earlier values.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Unrecognized tags are skipped without being stored.
                        input.SkipLastField();
                        break;
                    case 8: {
                        gold = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        diamond = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        rename_time = input.ReadInt64();
                        break;
                    }
                    case 32: {
                        flags = input.ReadInt64();
                        break;
                    }
                    case 40: {
                        firstWinTime = input.ReadInt64();
                        break;
                    }
                    case 48: {
                        match_weight = input.ReadInt32();
                        break;
                    }
                    // ReadString reads the varint length and then that many UTF-8 bytes; the
                    // setter's null check always passes for the result.
                    case 58: {
                        emojis_using = input.ReadString();
                        break;
                    }
                    case 64: {
                        fightsOfTaday = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
