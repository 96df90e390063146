/*
 * Holds one ranking robot record, made of ten int32 values, a name string and two Timestamp
 * submessages. It supplies the binary encoding, size count, merge, equality and cloning that the
 * Google.Protobuf runtime expects of an IMessage. Its descriptor is entry 1 of the message list
 * registered by WeeklyRankDataReflection. The scalars follow proto3 defaults: a zero or empty
 * value is never written, counted, hashed or merged over an existing value. The Timestamps start
 * as empty instances rather than null, so they are written unless a caller sets them to null.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  #region Messages
  /// <summary>
  /// 周排行机器人
  /// </summary>
  public sealed partial class WeeklyRankRobotData : pb::IMessage<WeeklyRankRobotData>
  {
    /// <summary>
    /// Shared and stateless; each parse starts from a fresh instance made by the factory.
    /// </summary>
    private static readonly pb::MessageParser<WeeklyRankRobotData> _parser = new pb::MessageParser<WeeklyRankRobotData>(() => new WeeklyRankRobotData());
    /// <summary>
    /// Stays null until an unmatched tag is parsed or another record's unknown fields are merged
    /// in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<WeeklyRankRobotData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 must match this type's position in WeeklyRankDataReflection's message list; if
      // that list were reordered, this would return another type's descriptor.
      get { return global::Dortario.PB.WeeklyRankDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeeklyRankRobotData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeeklyRankRobotData(WeeklyRankRobotData other) : this() {
      // Ints and the immutable string are copied directly. The Timestamps below are cloned, so the
      // copy never shares a mutable submessage with the original.
      iD_ = other.iD_;
      name_ = other.name_;
      baseScore_ = other.baseScore_;
      chaseScore_ = other.chaseScore_;
      terrain_ = other.terrain_;
      // A null Timestamp stays null in the copy rather than becoming an empty one.
      scoreNextRefreshTime_ = other.scoreNextRefreshTime_ != null ? other.scoreNextRefreshTime_.Clone() : null;
      typeBaseScore_ = other.typeBaseScore_;
      typeChaseScore_ = other.typeChaseScore_;
      baseScoreCardinalNum_ = other.baseScoreCardinalNum_;
      chaseScoreCardinalNum_ = other.chaseScoreCardinalNum_;
      chaseCDEndTime_ = other.chaseCDEndTime_ != null ? other.chaseCDEndTime_.Clone() : null;
      avatar_ = other.avatar_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeeklyRankRobotData Clone() {
      return new WeeklyRankRobotData(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 1;
    private int iD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ID {
      get { return iD_; }
      set {
        iD_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts empty, not null; the Length checks in GetHashCode, WriteTo, CalculateSize and
    /// MergeFrom rely on that.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // Rejects null with an ArgumentNullException, so Name cannot become null through this
        // setter.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BaseScore" field.</summary>
    public const int BaseScoreFieldNumber = 3;
    private int baseScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BaseScore {
      get { return baseScore_; }
      set {
        baseScore_ = value;
      }
    }

    /// <summary>Field number for the "ChaseScore" field.</summary>
    public const int ChaseScoreFieldNumber = 4;
    private int chaseScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChaseScore {
      get { return chaseScore_; }
      set {
        chaseScore_ = value;
      }
    }

    /// <summary>Field number for the "Terrain" field.</summary>
    public const int TerrainFieldNumber = 5;
    private int terrain_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Terrain {
      get { return terrain_; }
      set {
        terrain_ = value;
      }
    }

    /// <summary>Field number for the "ScoreNextRefreshTime" field.</summary>
    public const int ScoreNextRefreshTimeFieldNumber = 6;
    /// <summary>
    /// Starts as an empty Timestamp, so a new record still writes field 6 as an empty submessage of
    /// 2 bytes (tag plus zero length) rather than omitting it.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp scoreNextRefreshTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ScoreNextRefreshTime {
      get { return scoreNextRefreshTime_; }
      set {
        // Unlike Name, null is accepted here; a null value means field 6 is skipped on write and
        // left out of the hash.
        scoreNextRefreshTime_ = value;
      }
    }

    /// <summary>Field number for the "TypeBaseScore" field.</summary>
    public const int TypeBaseScoreFieldNumber = 7;
    private int typeBaseScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeBaseScore {
      get { return typeBaseScore_; }
      set {
        typeBaseScore_ = value;
      }
    }

    /// <summary>Field number for the "TypeChaseScore" field.</summary>
    public const int TypeChaseScoreFieldNumber = 8;
    private int typeChaseScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeChaseScore {
      get { return typeChaseScore_; }
      set {
        typeChaseScore_ = value;
      }
    }

    /// <summary>Field number for the "BaseScoreCardinalNum" field.</summary>
    public const int BaseScoreCardinalNumFieldNumber = 9;
    private int baseScoreCardinalNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BaseScoreCardinalNum {
      get { return baseScoreCardinalNum_; }
      set {
        baseScoreCardinalNum_ = value;
      }
    }

    /// <summary>Field number for the "ChaseScoreCardinalNum" field.</summary>
    public const int ChaseScoreCardinalNumFieldNumber = 10;
    private int chaseScoreCardinalNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChaseScoreCardinalNum {
      get { return chaseScoreCardinalNum_; }
      set {
        chaseScoreCardinalNum_ = value;
      }
    }

    /// <summary>Field number for the "ChaseCDEndTime" field.</summary>
    public const int ChaseCDEndTimeFieldNumber = 11;
    /// <summary>
    /// Same pattern as field 6: an empty Timestamp by default, null allowed, and cloned on copy.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp chaseCDEndTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ChaseCDEndTime {
      get { return chaseCDEndTime_; }
      set {
        chaseCDEndTime_ = value;
      }
    }

    /// <summary>Field number for the "Avatar" field.</summary>
    public const int AvatarFieldNumber = 12;
    private int avatar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Avatar {
      get { return avatar_; }
      set {
        avatar_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as WeeklyRankRobotData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(WeeklyRankRobotData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Checks fields in declaration order and stops at the first difference; Name uses ordinal
      // string comparison.
      if (ID != other.ID) return false;
      if (Name != other.Name) return false;
      if (BaseScore != other.BaseScore) return false;
      if (ChaseScore != other.ChaseScore) return false;
      if (Terrain != other.Terrain) return false;
      // object.Equals treats two nulls as equal and otherwise uses Timestamp's value equality, so
      // separate instances with the same seconds and nanos match.
      if (!object.Equals(ScoreNextRefreshTime, other.ScoreNextRefreshTime)) return false;
      if (TypeBaseScore != other.TypeBaseScore) return false;
      if (TypeChaseScore != other.TypeChaseScore) return false;
      if (BaseScoreCardinalNum != other.BaseScoreCardinalNum) return false;
      if (ChaseScoreCardinalNum != other.ChaseScoreCardinalNum) return false;
      if (!object.Equals(ChaseCDEndTime, other.ChaseCDEndTime)) return false;
      if (Avatar != other.Avatar) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped and add nothing to the XOR; equal records still hash alike because
      // they hold the same zeros.
      if (ID != 0) hash ^= ID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (BaseScore != 0) hash ^= BaseScore.GetHashCode();
      if (ChaseScore != 0) hash ^= ChaseScore.GetHashCode();
      if (Terrain != 0) hash ^= Terrain.GetHashCode();
      if (scoreNextRefreshTime_ != null) hash ^= ScoreNextRefreshTime.GetHashCode();
      if (TypeBaseScore != 0) hash ^= TypeBaseScore.GetHashCode();
      if (TypeChaseScore != 0) hash ^= TypeChaseScore.GetHashCode();
      if (BaseScoreCardinalNum != 0) hash ^= BaseScoreCardinalNum.GetHashCode();
      if (ChaseScoreCardinalNum != 0) hash ^= ChaseScoreCardinalNum.GetHashCode();
      if (chaseCDEndTime_ != null) hash ^= ChaseCDEndTime.GetHashCode();
      if (Avatar != 0) hash ^= Avatar.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, with zeros skipped. Each tag is the field number
      // times 8 plus the wire type: for ID, 1*8+0 = 8.
      if (ID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (BaseScore != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(BaseScore);
      }
      if (ChaseScore != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ChaseScore);
      }
      if (Terrain != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Terrain);
      }
      if (scoreNextRefreshTime_ != null) {
        // 50 = 6*8+2, field 6 as a length-delimited submessage. WriteMessage writes the length
        // before the Timestamp's own bytes.
        output.WriteRawTag(50);
        output.WriteMessage(ScoreNextRefreshTime);
      }
      if (TypeBaseScore != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(TypeBaseScore);
      }
      if (TypeChaseScore != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(TypeChaseScore);
      }
      if (BaseScoreCardinalNum != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(BaseScoreCardinalNum);
      }
      if (ChaseScoreCardinalNum != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(ChaseScoreCardinalNum);
      }
      if (chaseCDEndTime_ != null) {
        // 90 = 11*8+2, the ChaseCDEndTime submessage.
        output.WriteRawTag(90);
        output.WriteMessage(ChaseCDEndTime);
      }
      if (Avatar != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Avatar);
      }
      // Unknown fields always follow every known field, so their original position among known
      // fields is not kept.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with WriteTo. Each field costs one tag byte, since every field
      // number here is 15 or less, plus its payload. For example, ID 300 takes 1 + 2 = 3 bytes,
      // and a negative int32 takes a 10-byte varint, so 1 + 10 = 11.
      int size = 0;
      if (ID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes; "ab" gives 1 + 2 = 3,
        // so 4 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (BaseScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BaseScore);
      }
      if (ChaseScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChaseScore);
      }
      if (Terrain != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Terrain);
      }
      if (scoreNextRefreshTime_ != null) {
        // ComputeMessageSize includes the submessage's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ScoreNextRefreshTime);
      }
      if (TypeBaseScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeBaseScore);
      }
      if (TypeChaseScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeChaseScore);
      }
      if (BaseScoreCardinalNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BaseScoreCardinalNum);
      }
      if (ChaseScoreCardinalNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChaseScoreCardinalNum);
      }
      if (chaseCDEndTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ChaseCDEndTime);
      }
      if (Avatar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Avatar);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(WeeklyRankRobotData other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-zero or non-empty values overwrite, so a zero in other never clears a value
      // already set here.
      if (other.ID != 0) {
        ID = other.ID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.BaseScore != 0) {
        BaseScore = other.BaseScore;
      }
      if (other.ChaseScore != 0) {
        ChaseScore = other.ChaseScore;
      }
      if (other.Terrain != 0) {
        Terrain = other.Terrain;
      }
      // A Timestamp is merged into the existing instance rather than replacing it, and one is
      // created first if this side is null. A null on other's side leaves this field untouched.
      if (other.scoreNextRefreshTime_ != null) {
        if (scoreNextRefreshTime_ == null) {
          ScoreNextRefreshTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ScoreNextRefreshTime.MergeFrom(other.ScoreNextRefreshTime);
      }
      if (other.TypeBaseScore != 0) {
        TypeBaseScore = other.TypeBaseScore;
      }
      if (other.TypeChaseScore != 0) {
        TypeChaseScore = other.TypeChaseScore;
      }
      if (other.BaseScoreCardinalNum != 0) {
        BaseScoreCardinalNum = other.BaseScoreCardinalNum;
      }
      if (other.ChaseScoreCardinalNum != 0) {
        ChaseScoreCardinalNum = other.ChaseScoreCardinalNum;
      }
      if (other.chaseCDEndTime_ != null) {
        if (chaseCDEndTime_ == null) {
          ChaseCDEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ChaseCDEndTime.MergeFrom(other.ChaseCDEndTime);
      }
      if (other.Avatar != 0) {
        Avatar = other.Avatar;
      }
      // Unknown fields from both records are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, ending the loop. A scalar field seen more than once
      // keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is kept as an unknown field, including a known field number
            // that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // For the int32 fields each case is the field number * 8 + 0 (varint). Values go through
          // the setters, so Name still gets its null check.
          case 8: {
            ID = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            BaseScore = input.ReadInt32();
            break;
          }
          case 32: {
            ChaseScore = input.ReadInt32();
            break;
          }
          case 40: {
            Terrain = input.ReadInt32();
            break;
          }
          case 50: {
            // If a caller set the Timestamp to null, a fresh one is made before reading. Otherwise
            // the read merges into the existing instance, so repeated occurrences of field 6
            // combine.
            if (scoreNextRefreshTime_ == null) {
              ScoreNextRefreshTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ScoreNextRefreshTime);
            break;
          }
          case 56: {
            TypeBaseScore = input.ReadInt32();
            break;
          }
          case 64: {
            TypeChaseScore = input.ReadInt32();
            break;
          }
          case 72: {
            BaseScoreCardinalNum = input.ReadInt32();
            break;
          }
          case 80: {
            ChaseScoreCardinalNum = input.ReadInt32();
            break;
          }
          case 90: {
            if (chaseCDEndTime_ == null) {
              ChaseCDEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            // Field 11 is handled the same way as field 6.
            input.ReadMessage(ChaseCDEndTime);
            break;
          }
          case 96: {
            Avatar = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
