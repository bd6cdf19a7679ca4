/*
 * Three protobuf message classes built on Google.Protobuf: one record of nineteen integer fields
 * plus a flag, one record of two integers, a string and a long, and one record of a long and a
 * string. Each class follows the same cycle: the static Parser creates an empty instance and fills
 * it through MergeFrom(CodedInputStream), WriteTo emits only fields holding non-default values in
 * ascending field-number order, and CalculateSize must count exactly the bytes WriteTo emits,
 * because the library sizes buffers and length prefixes from it. MergeFrom(other), Equals and
 * GetHashCode all treat zero, false and the empty string as absent, so a field at its default is
 * never serialized and never merged over another value. The only static state is each parser and
 * descriptor lookup.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  #region Messages
  /// <summary>
  /// 玩家移动
  /// </summary>
  public sealed class NtfPlayerMove : pb::IMessage<NtfPlayerMove> {
    /// <summary>
    /// Shared parser whose factory returns a fresh empty message for each parse, so parsed
    /// instances never share field storage.
    /// </summary>
    private static readonly pb::MessageParser<NtfPlayerMove> _parser = new pb::MessageParser<NtfPlayerMove>(() => new NtfPlayerMove());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfPlayerMove> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 37 in the file descriptor's message list; the reflection metadata and JSON
      // formatting for this class depend on that index naming this message.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPlayerMove() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPlayerMove(NtfPlayerMove other) : this() {
      // All twenty fields are value types, so this member-wise copy yields a fully independent
      // message; Clone relies on it.
      mover_ = other.mover_;
      x_ = other.x_;
      y_ = other.y_;
      z_ = other.z_;
      qx_ = other.qx_;
      qy_ = other.qy_;
      qz_ = other.qz_;
      qw_ = other.qw_;
      vx_ = other.vx_;
      vy_ = other.vy_;
      vz_ = other.vz_;
      cstime_ = other.cstime_;
      distance_ = other.distance_;
      mp_ = other.mp_;
      boost_ = other.boost_;
      backCameraX_ = other.backCameraX_;
      backCameraY_ = other.backCameraY_;
      backCameraZ_ = other.backCameraZ_;
      backCameraW_ = other.backCameraW_;
      usebackCamera_ = other.usebackCamera_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPlayerMove Clone() {
      // Returns a separate instance; mutating the clone never affects this message.
      return new NtfPlayerMove(this);
    }

    /// <summary>Field number for the "mover" field.</summary>
    public const int moverFieldNumber = 1;
    /// <summary>
    /// Serialized as plain int64 varint, so a negative value always costs ten bytes on the wire
    /// while positive ids stay short.
    /// </summary>
    private long mover_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long mover {
      get { return mover_; }
      set {
        mover_ = value;
      }
    }

    /// <summary>Field number for the "x" field.</summary>
    public const int xFieldNumber = 2;
    /// <summary>
    /// x through vz and the four backCamera fields are written with sint32 zigzag encoding, which
    /// maps 0, -1, 1, -2 to 0, 1, 2, 3, so small negative values stay as short on the wire as small
    /// positive ones.
    /// </summary>
    private int x_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int x {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    /// <summary>Field number for the "y" field.</summary>
    public const int yFieldNumber = 3;
    private int y_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    /// <summary>Field number for the "z" field.</summary>
    public const int zFieldNumber = 4;
    private int z_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    /// <summary>Field number for the "qx" field.</summary>
    public const int qxFieldNumber = 5;
    private int qx_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int qx {
      get { return qx_; }
      set {
        qx_ = value;
      }
    }

    /// <summary>Field number for the "qy" field.</summary>
    public const int qyFieldNumber = 6;
    private int qy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int qy {
      get { return qy_; }
      set {
        qy_ = value;
      }
    }

    /// <summary>Field number for the "qz" field.</summary>
    public const int qzFieldNumber = 7;
    private int qz_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int qz {
      get { return qz_; }
      set {
        qz_ = value;
      }
    }

    /// <summary>Field number for the "qw" field.</summary>
    public const int qwFieldNumber = 8;
    private int qw_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int qw {
      get { return qw_; }
      set {
        qw_ = value;
      }
    }

    /// <summary>Field number for the "vx" field.</summary>
    public const int vxFieldNumber = 9;
    private int vx_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int vx {
      get { return vx_; }
      set {
        vx_ = value;
      }
    }

    /// <summary>Field number for the "vy" field.</summary>
    public const int vyFieldNumber = 10;
    private int vy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int vy {
      get { return vy_; }
      set {
        vy_ = value;
      }
    }

    /// <summary>Field number for the "vz" field.</summary>
    public const int vzFieldNumber = 11;
    private int vz_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int vz {
      get { return vz_; }
      set {
        vz_ = value;
      }
    }

    /// <summary>Field number for the "cstime" field.</summary>
    public const int cstimeFieldNumber = 12;
    /// <summary>
    /// Written as int64 varint like mover; zero means absent and is not sent.
    /// </summary>
    private long cstime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long cstime {
      get { return cstime_; }
      set {
        cstime_ = value;
      }
    }

    /// <summary>Field number for the "distance" field.</summary>
    public const int distanceFieldNumber = 13;
    /// <summary>
    /// distance, mp and boost use plain int32 varint, unlike the zigzag fields above, so a negative
    /// value here is sign-extended and takes ten bytes.
    /// </summary>
    private int distance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int distance {
      get { return distance_; }
      set {
        distance_ = value;
      }
    }

    /// <summary>Field number for the "mp" field.</summary>
    public const int mpFieldNumber = 14;
    private int mp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int mp {
      get { return mp_; }
      set {
        mp_ = value;
      }
    }

    /// <summary>Field number for the "boost" field.</summary>
    public const int boostFieldNumber = 15;
    private int boost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int boost {
      get { return boost_; }
      set {
        boost_ = value;
      }
    }

    /// <summary>Field number for the "back_camera_x" field.</summary>
    public const int backCameraXFieldNumber = 16;
    private int backCameraX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int backCameraX {
      get { return backCameraX_; }
      set {
        backCameraX_ = value;
      }
    }

    /// <summary>Field number for the "back_camera_y" field.</summary>
    public const int backCameraYFieldNumber = 17;
    private int backCameraY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int backCameraY {
      get { return backCameraY_; }
      set {
        backCameraY_ = value;
      }
    }

    /// <summary>Field number for the "back_camera_z" field.</summary>
    public const int backCameraZFieldNumber = 18;
    private int backCameraZ_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int backCameraZ {
      get { return backCameraZ_; }
      set {
        backCameraZ_ = value;
      }
    }

    /// <summary>Field number for the "back_camera_w" field.</summary>
    public const int backCameraWFieldNumber = 19;
    private int backCameraW_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int backCameraW {
      get { return backCameraW_; }
      set {
        backCameraW_ = value;
      }
    }

    /// <summary>Field number for the "usebackCamera" field.</summary>
    public const int usebackCameraFieldNumber = 20;
    /// <summary>
    /// Only true is ever written; false is the default and produces no bytes.
    /// </summary>
    private bool usebackCamera_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool usebackCamera {
      get { return usebackCamera_; }
      set {
        usebackCamera_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or a different message type casts to null and therefore compares unequal.
      return Equals(other as NtfPlayerMove);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfPlayerMove other) {
      // Null check comes first so the field comparisons below never dereference null; the
      // reference check that follows skips the field walk for self-comparison.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field in order and stops at the first difference; default values compare
      // like any other value, matching how they are omitted from the wire.
      if (mover != other.mover) return false;
      if (x != other.x) return false;
      if (y != other.y) return false;
      if (z != other.z) return false;
      if (qx != other.qx) return false;
      if (qy != other.qy) return false;
      if (qz != other.qz) return false;
      if (qw != other.qw) return false;
      if (vx != other.vx) return false;
      if (vy != other.vy) return false;
      if (vz != other.vz) return false;
      if (cstime != other.cstime) return false;
      if (distance != other.distance) return false;
      if (mp != other.mp) return false;
      if (boost != other.boost) return false;
      if (backCameraX != other.backCameraX) return false;
      if (backCameraY != other.backCameraY) return false;
      if (backCameraZ != other.backCameraZ) return false;
      if (backCameraW != other.backCameraW) return false;
      if (usebackCamera != other.usebackCamera) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field; skipping zero fields keeps
      // equal messages with equal hashes, since a zero field contributes nothing either way.
      int hash = 1;
      if (mover != 0L) hash ^= mover.GetHashCode();
      if (x != 0) hash ^= x.GetHashCode();
      if (y != 0) hash ^= y.GetHashCode();
      if (z != 0) hash ^= z.GetHashCode();
      if (qx != 0) hash ^= qx.GetHashCode();
      if (qy != 0) hash ^= qy.GetHashCode();
      if (qz != 0) hash ^= qz.GetHashCode();
      if (qw != 0) hash ^= qw.GetHashCode();
      if (vx != 0) hash ^= vx.GetHashCode();
      if (vy != 0) hash ^= vy.GetHashCode();
      if (vz != 0) hash ^= vz.GetHashCode();
      if (cstime != 0L) hash ^= cstime.GetHashCode();
      if (distance != 0) hash ^= distance.GetHashCode();
      if (mp != 0) hash ^= mp.GetHashCode();
      if (boost != 0) hash ^= boost.GetHashCode();
      if (backCameraX != 0) hash ^= backCameraX.GetHashCode();
      if (backCameraY != 0) hash ^= backCameraY.GetHashCode();
      if (backCameraZ != 0) hash ^= backCameraZ.GetHashCode();
      if (backCameraW != 0) hash ^= backCameraW.GetHashCode();
      if (usebackCamera != false) hash ^= usebackCamera.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering of the current fields for logs and debugging, not a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is guarded by the same non-default test that CalculateSize uses; if either side
      // changes its test alone, the computed size and the written bytes diverge.
      if (mover != 0L) {
        // A tag byte is field number shifted left three bits OR wire type; field 1 as varint gives
        // 1 << 3 | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt64(mover);
      }
      if (x != 0) {
        output.WriteRawTag(backCameraXFieldNumber);
        // Zigzag example: x = -3 is written as the varint 5, one byte, where plain int32 would
        // need ten.
        output.WriteSInt32(x);
      }
      if (y != 0) {
        output.WriteRawTag(24);
        output.WriteSInt32(y);
      }
      if (z != 0) {
        output.WriteRawTag(32);
        output.WriteSInt32(z);
      }
      if (qx != 0) {
        output.WriteRawTag(40);
        output.WriteSInt32(qx);
      }
      if (qy != 0) {
        output.WriteRawTag(48);
        output.WriteSInt32(qy);
      }
      if (qz != 0) {
        output.WriteRawTag(56);
        output.WriteSInt32(qz);
      }
      if (qw != 0) {
        output.WriteRawTag(64);
        output.WriteSInt32(qw);
      }
      if (vx != 0) {
        output.WriteRawTag(72);
        output.WriteSInt32(vx);
      }
      if (vy != 0) {
        output.WriteRawTag(80);
        output.WriteSInt32(vy);
      }
      if (vz != 0) {
        output.WriteRawTag(88);
        output.WriteSInt32(vz);
      }
      if (cstime != 0L) {
        output.WriteRawTag(96);
        output.WriteInt64(cstime);
      }
      if (distance != 0) {
        output.WriteRawTag(104);
        // distance of -1 becomes ten bytes here because WriteInt32 sign-extends negatives to 64
        // bits.
        output.WriteInt32(distance);
      }
      if (mp != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(mp);
      }
      if (boost != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(boost);
      }
      if (backCameraX != 0) {
        // Field 16 with varint type gives tag 16 << 3 = 128, which as a varint needs two bytes,
        // 128 then 1; every field from 16 up therefore has a two-byte tag.
        output.WriteRawTag(128, 1);
        output.WriteSInt32(backCameraX);
      }
      if (backCameraY != 0) {
        output.WriteRawTag(136, 1);
        output.WriteSInt32(backCameraY);
      }
      if (backCameraZ != 0) {
        output.WriteRawTag(144, 1);
        output.WriteSInt32(backCameraZ);
      }
      if (backCameraW != 0) {
        output.WriteRawTag(152, 1);
        output.WriteSInt32(backCameraW);
      }
      if (usebackCamera != false) {
        output.WriteRawTag(160, 1);
        // A bool is one varint byte, so this field always adds three bytes in total when set.
        output.WriteBool(usebackCamera);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field; the library calls this before writing to size buffers
      // and length prefixes.
      int size = 0;
      if (mover != 0L) {
        // Fields 1 to 15 have a one-byte tag, hence the leading 1; ComputeInt64Size returns the
        // varint length of the value, from 1 up to 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(mover);
      }
      if (x != 0) {
        // ComputeSInt32Size measures the zigzag form, so x = -3 costs 1 + 1 = 2 bytes here.
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(x);
      }
      if (y != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(y);
      }
      if (z != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(z);
      }
      if (qx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(qx);
      }
      if (qy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(qy);
      }
      if (qz != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(qz);
      }
      if (qw != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(qw);
      }
      if (vx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(vx);
      }
      if (vy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(vy);
      }
      if (vz != 0) {
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(vz);
      }
      if (cstime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(cstime);
      }
      if (distance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      if (mp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(mp);
      }
      if (boost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(boost);
      }
      if (backCameraX != 0) {
        // Two bytes of tag for fields 16 and above, matching the two-byte WriteRawTag calls in
        // WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeSInt32Size(backCameraX);
      }
      if (backCameraY != 0) {
        size += 2 + pb::CodedOutputStream.ComputeSInt32Size(backCameraY);
      }
      if (backCameraZ != 0) {
        size += 2 + pb::CodedOutputStream.ComputeSInt32Size(backCameraZ);
      }
      if (backCameraW != 0) {
        size += 2 + pb::CodedOutputStream.ComputeSInt32Size(backCameraW);
      }
      if (usebackCamera != false) {
        // Two tag bytes plus one byte for the bool value, a constant 3 whenever the flag is true.
        size += 2 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfPlayerMove other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can never reset a field back to zero or
      // false; clearing needs a direct assignment.
      if (other.mover != 0L) {
        mover = other.mover;
      }
      if (other.x != 0) {
        x = other.x;
      }
      if (other.y != 0) {
        y = other.y;
      }
      if (other.z != 0) {
        z = other.z;
      }
      if (other.qx != 0) {
        qx = other.qx;
      }
      if (other.qy != 0) {
        qy = other.qy;
      }
      if (other.qz != 0) {
        qz = other.qz;
      }
      if (other.qw != 0) {
        qw = other.qw;
      }
      if (other.vx != 0) {
        vx = other.vx;
      }
      if (other.vy != 0) {
        vy = other.vy;
      }
      if (other.vz != 0) {
        vz = other.vz;
      }
      if (other.cstime != 0L) {
        cstime = other.cstime;
      }
      if (other.distance != 0) {
        distance = other.distance;
      }
      if (other.mp != 0) {
        mp = other.mp;
      }
      if (other.boost != 0) {
        boost = other.boost;
      }
      if (other.backCameraX != 0) {
        backCameraX = other.backCameraX;
      }
      if (other.backCameraY != 0) {
        backCameraY = other.backCameraY;
      }
      if (other.backCameraZ != 0) {
        backCameraZ = other.backCameraZ;
      }
      if (other.backCameraW != 0) {
        backCameraW = other.backCameraW;
      }
      if (other.usebackCamera != false) {
        usebackCamera = other.usebackCamera;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop; a repeated tag simply overwrites, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, including any field with an unexpected wire type, are consumed and
            // discarded rather than kept, so re-serializing drops them.
            input.SkipLastField();
            break;
          // Case labels are full tag values, field number times eight plus wire type, the same
          // numbers written by WriteTo.
          case 8: {
            mover = input.ReadInt64();
            break;
          }
          case 16: {
            x = input.ReadSInt32();
            break;
          }
          case 24: {
            y = input.ReadSInt32();
            break;
          }
          case 32: {
            z = input.ReadSInt32();
            break;
          }
          case 40: {
            qx = input.ReadSInt32();
            break;
          }
          case 48: {
            qy = input.ReadSInt32();
            break;
          }
          case 56: {
            qz = input.ReadSInt32();
            break;
          }
          case 64: {
            qw = input.ReadSInt32();
            break;
          }
          case 72: {
            vx = input.ReadSInt32();
            break;
          }
          case 80: {
            vy = input.ReadSInt32();
            break;
          }
          case 88: {
            vz = input.ReadSInt32();
            break;
          }
          case 96: {
            cstime = input.ReadInt64();
            break;
          }
          case 104: {
            distance = input.ReadInt32();
            break;
          }
          case 112: {
            mp = input.ReadInt32();
            break;
          }
          case 120: {
            boost = input.ReadInt32();
            break;
          }
          // ReadTag decodes the two bytes 128, 1 back into the single tag value 128, so the
          // two-byte tags of fields 16 to 20 still match one-number cases.
          case 128: {
            backCameraX = input.ReadSInt32();
            break;
          }
          case 136: {
            backCameraY = input.ReadSInt32();
            break;
          }
          case 144: {
            backCameraZ = input.ReadSInt32();
            break;
          }
          case 152: {
            backCameraW = input.ReadSInt32();
            break;
          }
          case 160: {
            // ReadBool treats any non-zero varint as true.
            usebackCamera = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  public sealed class NtfPickItem : pb::IMessage<NtfPickItem> {
    /// <summary>
    /// Same parser pattern as the first class: each parse starts from a new empty instance.
    /// </summary>
    private static readonly pb::MessageParser<NtfPickItem> _parser = new pb::MessageParser<NtfPickItem>(() => new NtfPickItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfPickItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 38 in the same descriptor list, directly after the movement message.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPickItem() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPickItem(NtfPickItem other) : this() {
      // Copying the string reference is enough because strings are immutable.
      idfrom_ = other.idfrom_;
      index_ = other.index_;
      item_id_ = other.item_id_;
      refreshtime_ = other.refreshtime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPickItem Clone() {
      return new NtfPickItem(this);
    }

    /// <summary>Field number for the "idfrom" field.</summary>
    public const int idfromFieldNumber = 1;
    private long idfrom_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long idfrom {
      get { return idfrom_; }
      set {
        idfrom_ = value;
      }
    }

    /// <summary>Field number for the "index" field.</summary>
    public const int indexFieldNumber = 2;
    private int index_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>Field number for the "item_id" field.</summary>
    public const int item_idFieldNumber = 4;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks below never need a null
    /// guard.
    /// </summary>
    private string item_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string item_id {
      get { return item_id_; }
      set {
        // Assigning null throws ArgumentNullException; the field can therefore hold an empty
        // string but never null.
        item_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "refreshtime" field.</summary>
    public const int refreshtimeFieldNumber = 5;
    private long refreshtime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long refreshtime {
      get { return refreshtime_; }
      set {
        refreshtime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfPickItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfPickItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (idfrom != other.idfrom) return false;
      if (index != other.index) return false;
      // String inequality here is ordinal, so values differing only in case or normalization are
      // unequal.
      if (item_id != other.item_id) return false;
      if (refreshtime != other.refreshtime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (idfrom != 0L) hash ^= idfrom.GetHashCode();
      if (index != 0) hash ^= index.GetHashCode();
      // An empty item_id counts as absent and contributes nothing, consistent with it never being
      // written.
      if (item_id.Length != 0) hash ^= item_id.GetHashCode();
      if (refreshtime != 0L) hash ^= refreshtime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (idfrom != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(idfrom);
      }
      if (index != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(index);
      }
      if (item_id.Length != 0) {
        // Field 4 with length-delimited wire type 2 gives 4 << 3 | 2 = 34; WriteString adds a
        // varint byte length before the UTF-8 bytes.
        output.WriteRawTag(34);
        output.WriteString(item_id);
      }
      if (refreshtime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(refreshtime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (idfrom != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(idfrom);
      }
      if (index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(index);
      }
      if (item_id.Length != 0) {
        // ComputeStringSize already includes the length prefix, so only the one tag byte is added;
        // a 3-byte UTF-8 string costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(item_id);
      }
      if (refreshtime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(refreshtime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfPickItem other) {
      if (other == null) {
        return;
      }
      if (other.idfrom != 0L) {
        idfrom = other.idfrom;
      }
      if (other.index != 0) {
        index = other.index;
      }
      // An empty source string never overwrites a non-empty one.
      if (other.item_id.Length != 0) {
        item_id = other.item_id;
      }
      if (other.refreshtime != 0L) {
        refreshtime = other.refreshtime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Field number 3 has no case here, so a tag of 24 or 26 lands in this branch and is
            // skipped.
            input.SkipLastField();
            break;
          case 8: {
            idfrom = input.ReadInt64();
            break;
          }
          case 16: {
            index = input.ReadInt32();
            break;
          }
          case 34: {
            // ReadString decodes the length-prefixed UTF-8 bytes and never yields null, so the
            // setter's null check cannot fire on parsed input.
            item_id = input.ReadString();
            break;
          }
          case 40: {
            refreshtime = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  public sealed class ReqAckBurnItem : pb::IMessage<ReqAckBurnItem> {
    /// <summary>
    /// Parser for the two-field record; empty input parses to playerID 0 and an empty item_id.
    /// </summary>
    private static readonly pb::MessageParser<ReqAckBurnItem> _parser = new pb::MessageParser<ReqAckBurnItem>(() => new ReqAckBurnItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqAckBurnItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 39 in the descriptor list, the last of the three classes here.
      get { return global::Protocols.ProtoShareBattleReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAckBurnItem() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAckBurnItem(ReqAckBurnItem other) : this() {
      playerID_ = other.playerID_;
      // Shallow copy is complete for a long and an immutable string.
      item_id_ = other.item_id_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqAckBurnItem Clone() {
      return new ReqAckBurnItem(this);
    }

    /// <summary>Field number for the "playerID" field.</summary>
    public const int playerIDFieldNumber = 1;
    private long playerID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long playerID {
      get { return playerID_; }
      set {
        playerID_ = value;
      }
    }

    /// <summary>Field number for the "item_id" field.</summary>
    public const int item_idFieldNumber = 2;
    private string item_id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string item_id {
      get { return item_id_; }
      set {
        // Same null rule as the other class: null throws, the empty string means absent.
        item_id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqAckBurnItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqAckBurnItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerID != other.playerID) return false;
      // Compared ordinally; an unset id and an empty string on both sides count as equal.
      if (item_id != other.item_id) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (playerID != 0L) hash ^= playerID.GetHashCode();
      if (item_id.Length != 0) hash ^= item_id.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (playerID != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(playerID);
      }
      if (item_id.Length != 0) {
        // Field 2 as a length-delimited string gives 2 << 3 | 2 = 18.
        output.WriteRawTag(18);
        output.WriteString(item_id);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (playerID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerID);
      }
      if (item_id.Length != 0) {
        // Tag byte plus ComputeStringSize, which covers the length prefix and UTF-8 bytes; an
        // empty string contributes 0 because it is skipped.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(item_id);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqAckBurnItem other) {
      if (other == null) {
        return;
      }
      if (other.playerID != 0L) {
        playerID = other.playerID;
      }
      // Non-empty values only, so a merge keeps the existing item_id when the source has none.
      if (other.item_id.Length != 0) {
        item_id = other.item_id;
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
            playerID = input.ReadInt64();
            break;
          }
          case 18: {
            // Reads the length-prefixed string for tag 18; other tags fall to the default branch
            // and are skipped.
            item_id = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}
