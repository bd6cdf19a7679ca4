/*
 * Defines six Protocol Buffers message classes for a post service: a delete reply, an edit request
 * and reply, a filtered list request and reply, and a hint that names sections and topic IDs. Each
 * class reads and writes the proto3 binary format through CodedInputStream and CodedOutputStream,
 * leaving out zero scalars, null submessages and empty lists. Each exposes a static Parser and a
 * Descriptor that it finds by position in ProtoCustomerServiceReflection's file descriptor.
 * CalculateSize has to agree byte for byte with WriteTo, because a nested message's length prefix
 * comes from its size. Merging from an instance overwrites only non-zero scalars and appends
 * repeated entries; merging from a stream reads tags until ReadTag returns 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protocols {

  #region Messages
  ///<summary>
  ///删帖返回
  ///</summary>
  public sealed class AckDeletePost : pb::IMessage<AckDeletePost> {
    /// <summary>
    /// Shared parser whose factory gives every parse a fresh AckDeletePost, which then fills itself
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<AckDeletePost> _parser = new pb::MessageParser<AckDeletePost>(() => new AckDeletePost());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckDeletePost> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 picks this message's entry from the file descriptor's message types, and the
      // classes below use 5 through 9 in turn. Reflection users such as the JSON formatter read
      // this descriptor, so the index has to match the descriptor's declaration order.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckDeletePost() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckDeletePost(AckDeletePost other) : this() {
      // PostError is a value type, so copying the backing field gives the clone its own
      // independent value.
      errorCode_ = other.errorCode_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckDeletePost Clone() {
      return new AckDeletePost(this);
    }

    /// <summary>
    /// Field number 1 with varint wire type 0 gives the wire tag (1 &lt;&lt; 3) | 0 = 8, which
    /// WriteTo and the read loop use.
    /// </summary>
    public const int errorCodeFieldNumber = 1;
    /// <summary>
    /// Zero is the proto3 default: a zero code is never written, and a message without the field
    /// reads back as zero.
    /// </summary>
    private global::Protocols.PostError errorCode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostError errorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckDeletePost);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckDeletePost other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Unset and zero are indistinguishable, so an instance whose errorCode is zero equals a
      // newly constructed one.
      if (errorCode != other.errorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only non-zero fields, so a default instance hashes to 1
      // and equal messages hash alike.
      int hash = 1;
      if (errorCode != 0) hash ^= errorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; it is not part of the binary
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Skipping zero means a default AckDeletePost serializes to zero bytes.
      if (errorCode != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) errorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (errorCode != 0) {
        // One byte for tag 8 plus the varint length of the enum's int. For example, a code of 3
        // gives 1 + 1 = 2 bytes. The condition has to mirror WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) errorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckDeletePost other) {
      if (other == null) {
        return;
      }
      // Only a non-zero code overwrites, so merging can never reset errorCode back to zero.
      if (other.errorCode != 0) {
        errorCode = other.errorCode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current nested message's
      // length limit, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this class does not declare are skipped rather than rejected, so extra fields
            // from a sender are dropped without error.
            input.SkipLastField();
            break;
          case 8: {
            // A plain int cast, so a number outside PostError's named members is stored as is, not
            // refused.
            errorCode_ = (global::Protocols.PostError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  ///<summary>
  ///编辑请求
  ///</summary>
  public sealed class ReqEditPost : pb::IMessage<ReqEditPost> {
    private static readonly pb::MessageParser<ReqEditPost> _parser = new pb::MessageParser<ReqEditPost>(() => new ReqEditPost());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqEditPost> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 follows AckDeletePost's 4 in the same descriptor list.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqEditPost() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqEditPost(ReqEditPost other) : this() {
      // Clones the submessage so that editing the copy's post leaves the original alone; a null
      // post stays null.
      post = other.post != null ? other.post.Clone() : null;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqEditPost Clone() {
      return new ReqEditPost(this);
    }

    /// <summary>
    /// Field 1 with length-delimited wire type 2 gives tag (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public const int postFieldNumber = 1;
    /// <summary>
    /// Null means absent: the getter can return null, so callers must check before reading post's
    /// fields.
    /// </summary>
    private global::Protocols.PostData post_ = null;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostData post {
      get { return post_; }
      set {
        post_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqEditPost);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqEditPost other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
      // PostData's Equals.
      if (!object.Equals(post, other.post)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (post_ != null) hash ^= post.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (post_ != null) {
        // Tag 10 is followed by WriteMessage, which writes post's size as a varint and then its
        // bytes.
        output.WriteRawTag(10);
        output.WriteMessage(post);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (post_ != null) {
        // ComputeMessageSize counts the length varint plus the body. For example, a 200-byte post
        // gives 1 + 2 + 200 = 203 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(post);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqEditPost other) {
      if (other == null) {
        return;
      }
      if (other.post_ != null) {
        // Builds an empty PostData of its own and merges into it, instead of taking other's
        // instance, so the two messages never share the submessage.
        if (post_ == null) {
          post_ = new global::Protocols.PostData();
        }
        post.MergeFrom(other.post);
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
          case 10: {
            // An existing post_ is reused, so if tag 10 occurs more than once, the occurrences
            // merge into one PostData as the format requires for singular message fields.
            if (post_ == null) {
              post_ = new global::Protocols.PostData();
            }
            // ReadMessage reads the length prefix, limits the input to that many bytes and merges
            // them into post_.
            input.ReadMessage(post_);
            break;
          }
        }
      }
    }

  }

  ///<summary>
  ///编辑返回
  ///</summary>
  public sealed class AckEditPost : pb::IMessage<AckEditPost> {
    private static readonly pb::MessageParser<AckEditPost> _parser = new pb::MessageParser<AckEditPost>(() => new AckEditPost());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckEditPost> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 in the shared descriptor list.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckEditPost() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckEditPost(AckEditPost other) : this() {
      // A single enum value, so this copy is complete.
      errorCode_ = other.errorCode_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckEditPost Clone() {
      return new AckEditPost(this);
    }

    /// <summary>
    /// Same layout as AckDeletePost: field 1, varint, wire tag 8.
    /// </summary>
    public const int errorCodeFieldNumber = 1;
    private global::Protocols.PostError errorCode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostError errorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckEditPost);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckEditPost other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Only errorCode is compared, so two replies with the same code are equal.
      if (errorCode != other.errorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero code leaves the hash at 1.
      if (errorCode != 0) hash ^= errorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (errorCode != 0) {
        // Written only when non-zero; a zero code produces an empty message on the wire.
        output.WriteRawTag(8);
        output.WriteEnum((int) errorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (errorCode != 0) {
        // Counts one tag byte plus the enum's varint, matching WriteTo's condition.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) errorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckEditPost other) {
      if (other == null) {
        return;
      }
      // A zero code in other counts as unset and does not overwrite this one.
      if (other.errorCode != 0) {
        errorCode = other.errorCode;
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
            // The read value is cast without checking it against PostError's members.
            errorCode_ = (global::Protocols.PostError) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  ///<summary>
  ///话题列表申请
  ///</summary>
  public sealed class ReqListPosts : pb::IMessage<ReqListPosts> {
    private static readonly pb::MessageParser<ReqListPosts> _parser = new pb::MessageParser<ReqListPosts>(() => new ReqListPosts());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqListPosts> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 in the shared descriptor list.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqListPosts() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqListPosts(ReqListPosts other) : this() {
      // All eight fields are value types, so copying them field by field yields a fully
      // independent request.
      playerID_ = other.playerID_;
      section_ = other.section_;
      topicID_ = other.topicID_;
      pageStart_ = other.pageStart_;
      pageCount_ = other.pageCount_;
      postType_ = other.postType_;
      topicState_ = other.topicState_;
      timeFrame_ = other.timeFrame_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqListPosts Clone() {
      return new ReqListPosts(this);
    }

    /// <summary>
    /// All eight fields use varint wire type 0, so each tag is eight times the field number: 8, 16,
    /// 24 and so on up to 64.
    /// </summary>
    public const int playerIDFieldNumber = 1;
    private long playerID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long playerID {
      get { return playerID_; }
      set {
        playerID_ = value;
      }
    }

    public const int sectionFieldNumber = 2;
    private global::Protocols.PostSection section_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostSection section {
      get { return section_; }
      set {
        section_ = value;
      }
    }

    public const int topicIDFieldNumber = 3;
    private long topicID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long topicID {
      get { return topicID_; }
      set {
        topicID_ = value;
      }
    }

    /// <summary>
    /// No range check is made here. A negative pageStart is still sent, and WriteInt32 encodes a
    /// negative value as a 10-byte varint.
    /// </summary>
    public const int pageStartFieldNumber = 4;
    private int pageStart_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int pageStart {
      get { return pageStart_; }
      set {
        pageStart_ = value;
      }
    }

    /// <summary>
    /// Like pageStart, zero is treated as unset and left off the wire, so a receiver cannot tell
    /// zero from missing.
    /// </summary>
    public const int pageCountFieldNumber = 5;
    private int pageCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int pageCount {
      get { return pageCount_; }
      set {
        pageCount_ = value;
      }
    }

    public const int postTypeFieldNumber = 6;
    private global::Protocols.PostType postType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostType postType {
      get { return postType_; }
      set {
        postType_ = value;
      }
    }

    public const int topicStateFieldNumber = 7;
    private global::Protocols.PostState topicState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostState topicState {
      get { return topicState_; }
      set {
        topicState_ = value;
      }
    }

    public const int timeFrameFieldNumber = 8;
    private global::Protocols.TimeFrame timeFrame_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.TimeFrame timeFrame {
      get { return timeFrame_; }
      set {
        timeFrame_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqListPosts);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqListPosts other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Every filter takes part in equality, so requests that differ in any one field, even only
      // the page, are unequal.
      if (playerID != other.playerID) return false;
      if (section != other.section) return false;
      if (topicID != other.topicID) return false;
      if (pageStart != other.pageStart) return false;
      if (pageCount != other.pageCount) return false;
      if (postType != other.postType) return false;
      if (topicState != other.topicState) return false;
      if (timeFrame != other.timeFrame) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each non-zero field XORs its hash into a seed of 1. For example, with only playerID = 5,
      // long's hash of 5 is 5, and 1 ^ 5 = 4.
      int hash = 1;
      if (playerID != 0L) hash ^= playerID.GetHashCode();
      if (section != 0) hash ^= section.GetHashCode();
      if (topicID != 0L) hash ^= topicID.GetHashCode();
      if (pageStart != 0) hash ^= pageStart.GetHashCode();
      if (pageCount != 0) hash ^= pageCount.GetHashCode();
      if (postType != 0) hash ^= postType.GetHashCode();
      if (topicState != 0) hash ^= topicState.GetHashCode();
      if (timeFrame != 0) hash ^= timeFrame.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, and zero fields are skipped, so only the filters
      // that are set reach the wire.
      if (playerID != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(playerID);
      }
      if (section != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) section);
      }
      if (topicID != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(topicID);
      }
      if (pageStart != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(pageStart);
      }
      if (pageCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(pageCount);
      }
      if (postType != 0) {
        output.WriteRawTag(48);
        output.WriteEnum((int) postType);
      }
      if (topicState != 0) {
        output.WriteRawTag(56);
        output.WriteEnum((int) topicState);
      }
      if (timeFrame != 0) {
        output.WriteRawTag(64);
        output.WriteEnum((int) timeFrame);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (playerID != 0L) {
        // One tag byte plus the varint. For example, playerID 300 needs a 2-byte varint, giving 3
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerID);
      }
      if (section != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) section);
      }
      if (topicID != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(topicID);
      }
      if (pageStart != 0) {
        // A negative pageStart costs 1 + 10 = 11 bytes, because negative int32 values are
        // sign-extended to 64 bits in the varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(pageStart);
      }
      if (pageCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(pageCount);
      }
      if (postType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) postType);
      }
      if (topicState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) topicState);
      }
      if (timeFrame != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) timeFrame);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqListPosts other) {
      if (other == null) {
        return;
      }
      // Zero in other means unset, so a merge can add or replace filters but never clear one back
      // to zero.
      if (other.playerID != 0L) {
        playerID = other.playerID;
      }
      if (other.section != 0) {
        section = other.section;
      }
      if (other.topicID != 0L) {
        topicID = other.topicID;
      }
      if (other.pageStart != 0) {
        pageStart = other.pageStart;
      }
      if (other.pageCount != 0) {
        pageCount = other.pageCount;
      }
      if (other.postType != 0) {
        postType = other.postType;
      }
      if (other.topicState != 0) {
        topicState = other.topicState;
      }
      if (other.timeFrame != 0) {
        timeFrame = other.timeFrame;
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
            // Some cases assign through the property and others through the backing field. The
            // setters only store the value, so the effect is the same.
            playerID = input.ReadInt64();
            break;
          }
          case 16: {
            // Enum values are cast without validation, as in the other messages.
            section_ = (global::Protocols.PostSection) input.ReadEnum();
            break;
          }
          case 24: {
            topicID = input.ReadInt64();
            break;
          }
          case 32: {
            pageStart = input.ReadInt32();
            break;
          }
          case 40: {
            pageCount = input.ReadInt32();
            break;
          }
          case 48: {
            postType_ = (global::Protocols.PostType) input.ReadEnum();
            break;
          }
          case 56: {
            topicState_ = (global::Protocols.PostState) input.ReadEnum();
            break;
          }
          case 64: {
            // Tag 64 is field 8, the last field this request declares; any later tag falls to the
            // default branch.
            timeFrame_ = (global::Protocols.TimeFrame) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  ///<summary>
  ///话题列表返回
  ///</summary>
  public sealed class AckListPosts : pb::IMessage<AckListPosts> {
    private static readonly pb::MessageParser<AckListPosts> _parser = new pb::MessageParser<AckListPosts>(() => new AckListPosts());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AckListPosts> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 in the shared descriptor list.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckListPosts() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckListPosts(AckListPosts other) : this() {
      errorCode_ = other.errorCode_;
      // The clone gets its own RepeatedField, so adding to or removing from the copy's list does
      // not change the original's.
      list_ = other.list_.Clone();
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AckListPosts Clone() {
      return new AckListPosts(this);
    }

    public const int errorCodeFieldNumber = 1;
    private global::Protocols.PostError errorCode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Protocols.PostError errorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int listFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with length-delimited wire type 2. Each PostData is written as its own
    /// tagged, length-prefixed entry, and PostData.Parser builds each entry on read.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.PostData> _repeated_list_codec
        = pb::FieldCodec.ForMessage(18, global::Protocols.PostData.Parser);
    /// <summary>
    /// The list is readonly and has no setter. It is never null, and callers change its contents
    /// rather than replace it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.PostData> list_ = new pbc::RepeatedField<global::Protocols.PostData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PostData> list {
      get { return list_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AckListPosts);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AckListPosts other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (errorCode != other.errorCode) return false;
      // Lists are compared element by element in order, so the same posts in a different order are
      // unequal.
      if(!list_.Equals(other.list_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (errorCode != 0) hash ^= errorCode.GetHashCode();
      // The list's hash is always mixed in, even when it is empty, unlike the zero-skipped
      // errorCode.
      hash ^= list_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (errorCode != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) errorCode);
      }
      // The elements follow errorCode in list order; an empty list writes nothing.
      list_.WriteTo(output, _repeated_list_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (errorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) errorCode);
      }
      // Each element costs one tag byte, a length varint and its body. For example, posts of 10
      // and 20 bytes give (1 + 1 + 10) + (1 + 1 + 20) = 34.
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AckListPosts other) {
      if (other == null) {
        return;
      }
      if (other.errorCode != 0) {
        errorCode = other.errorCode;
      }
      // Appends other's posts after the existing ones; nothing is deduplicated or replaced.
      list_.Add(other.list_);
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
            errorCode_ = (global::Protocols.PostError) input.ReadEnum();
            break;
          }
          case 18: {
            // Each tag-18 occurrence adds one element, so parsing into an instance that already
            // holds posts appends to them.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }

  }

  ///<summary>
  ///通知客户端拉取话题列表的hint
  ///</summary>
  public sealed class NtfPostHint : pb::IMessage<NtfPostHint> {
    private static readonly pb::MessageParser<NtfPostHint> _parser = new pb::MessageParser<NtfPostHint>(() => new NtfPostHint());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtfPostHint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9, the last entry this code reads from the shared descriptor list.
      get { return global::Protocols.ProtoCustomerServiceReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPostHint() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPostHint(NtfPostHint other) : this() {
      // Both lists are copied into new RepeatedField instances, so the copy and the original do
      // not share storage.
      sections_ = other.sections_.Clone();
      topicIDs_ = other.topicIDs_.Clone();
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtfPostHint Clone() {
      return new NtfPostHint(this);
    }

    public const int sectionsFieldNumber = 1;
    /// <summary>
    /// With a length-delimited tag of 10, the codec writes the sections packed, as one block of
    /// varints. The two lambdas convert between PostSection and its int value.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protocols.PostSection> _repeated_sections_codec
        = pb::FieldCodec.ForEnum(10, x => (int) x, x => (global::Protocols.PostSection) x);
    /// <summary>
    /// Never null and never replaced; an empty list means no sections were named.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protocols.PostSection> sections_ = new pbc::RepeatedField<global::Protocols.PostSection>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Protocols.PostSection> sections {
      get { return sections_; }
    }

    public const int topicIDsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 packed, so all topic IDs share a single length-delimited block.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_topicIDs_codec
        = pb::FieldCodec.ForInt64(18);
    private readonly pbc::RepeatedField<long> topicIDs_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<long> topicIDs {
      get { return topicIDs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NtfPostHint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtfPostHint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!sections_.Equals(other.sections_)) return false;
      // Both lists have to match in order and length for the hints to be equal.
      if(!topicIDs_.Equals(other.topicIDs_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= sections_.GetHashCode();
      hash ^= topicIDs_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Packed layout: sections 1, 2 and 3 become tag 10, length 3 and three value bytes, 5 bytes
      // in all. An empty list writes nothing.
      sections_.WriteTo(output, _repeated_sections_codec);
      topicIDs_.WriteTo(output, _repeated_topicIDs_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += sections_.CalculateSize(_repeated_sections_codec);
      // Sums the packed block sizes of both lists, matching exactly what WriteTo emits.
      size += topicIDs_.CalculateSize(_repeated_topicIDs_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtfPostHint other) {
      if (other == null) {
        return;
      }
      // Appends both lists, keeping duplicates; merging a hint into itself would double its
      // entries.
      sections_.Add(other.sections_);
      topicIDs_.Add(other.topicIDs_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Tag 10 is the packed form and tag 8 is one unpacked varint per tag. AddEntriesFrom
          // reads either, so input from senders using either encoding is accepted.
          case 10:
          case 8: {
            sections_.AddEntriesFrom(input, _repeated_sections_codec);
            break;
          }
          // Tag 18 is packed and tag 16 is unpacked for topicIDs; both go through the same codec
          // and append to the same list.
          case 18:
          case 16: {
            topicIDs_.AddEntriesFrom(input, _repeated_topicIDs_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
