/*
 * Holds one protobuf message with eleven fields: three bool flags, two doubles, two int32 values,
 * three repeated int32 lists and one string-to-int32 map. Data comes in through Parser or
 * MergeFrom(CodedInputStream), which read tagged fields until the input ends. It goes out through
 * WriteTo, which leaves out every scalar still at false or zero. CalculateSize has to match
 * WriteTo byte for byte, because the serializer sizes its output from it. Equals, GetHashCode and
 * both MergeFrom overloads visit the fields in field-number order, and unrecognised tags are kept
 * so that reading and then writing loses nothing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class ChristmasTreeInfo : pb::IMessage<ChristmasTreeInfo>
{
  /// <summary>
  /// Shared parser for this message; each parse makes a fresh empty instance with this factory and
  /// then fills it through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<ChristmasTreeInfo> _parser = new pb::MessageParser<ChristmasTreeInfo>(() => new ChristmasTreeInfo());
  /// <summary>
  /// Holds tags this class does not recognise. It stays null until one is read, and WriteTo emits
  /// it after the known fields so those tags survive being read and written again.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ChristmasTreeInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes entry 2 of the message list in the ChristmasData file descriptor, so that list has to
    // keep its order for reflection to find this type.
    get { return global::Dortario.PB.ChristmasDataReflection.Descriptor.MessageTypes[2]; }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChristmasTreeInfo() {
  }

  /// <summary>
  /// Copies every field of other. The three lists and the map are cloned, so changing the copy's
  /// collections does not touch the source; the scalars are plain value copies.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChristmasTreeInfo(ChristmasTreeInfo other) : this() {
    isBoxClaimed_ = other.isBoxClaimed_;
    personalCandiesNum_ = other.personalCandiesNum_;
    personalRewardGetList_ = other.personalRewardGetList_.Clone();
    isServerPassAwardClaimed_ = other.isServerPassAwardClaimed_;
    serverCandiesNum_ = other.serverCandiesNum_;
    serverRewardGetList_ = other.serverRewardGetList_.Clone();
    invitedNewNum_ = other.invitedNewNum_;
    inviteNewRewardGetList_ = other.inviteNewRewardGetList_.Clone();
    inviteCodeRewardGetList_ = other.inviteCodeRewardGetList_.Clone();
    serverProgressType_ = other.serverProgressType_;
    isAllLeftRewardClaimed_ = other.isAllLeftRewardClaimed_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChristmasTreeInfo Clone() {
    return new ChristmasTreeInfo(this);
  }

  /// <summary>Field number for the "IsBoxClaimed" field.</summary>
  public const int IsBoxClaimedFieldNumber = 1;
  private bool isBoxClaimed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsBoxClaimed {
    get { return isBoxClaimed_; }
    set {
      isBoxClaimed_ = value;
    }
  }

  /// <summary>Field number for the "PersonalCandiesNum" field.</summary>
  public const int PersonalCandiesNumFieldNumber = 2;
  /// <summary>
  /// A double is written as a fixed 8-byte value rather than a varint, which is where the 1 + 8 in
  /// CalculateSize comes from.
  /// </summary>
  private double personalCandiesNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double PersonalCandiesNum {
    get { return personalCandiesNum_; }
    set {
      personalCandiesNum_ = value;
    }
  }

  /// <summary>Field number for the "PersonalRewardGetList" field.</summary>
  public const int PersonalRewardGetListFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2, so the list is written packed: one length-prefixed block
  /// of varints instead of a tag before each element.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_personalRewardGetList_codec
      = pb::FieldCodec.ForInt32(26);
  private readonly pbc::RepeatedField<int> personalRewardGetList_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> PersonalRewardGetList {
    get { return personalRewardGetList_; }
  }

  /// <summary>Field number for the "IsServerPassAwardClaimed" field.</summary>
  public const int IsServerPassAwardClaimedFieldNumber = 4;
  private bool isServerPassAwardClaimed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsServerPassAwardClaimed {
    get { return isServerPassAwardClaimed_; }
    set {
      isServerPassAwardClaimed_ = value;
    }
  }

  /// <summary>Field number for the "ServerCandiesNum" field.</summary>
  public const int ServerCandiesNumFieldNumber = 5;
  private double serverCandiesNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double ServerCandiesNum {
    get { return serverCandiesNum_; }
    set {
      serverCandiesNum_ = value;
    }
  }

  /// <summary>Field number for the "ServerRewardGetList" field.</summary>
  public const int ServerRewardGetListFieldNumber = 6;
  /// <summary>
  /// Tag 50 is field 6 with wire type 2, so this list is also written packed.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_serverRewardGetList_codec
      = pb::FieldCodec.ForInt32(50);
  private readonly pbc::RepeatedField<int> serverRewardGetList_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> ServerRewardGetList {
    get { return serverRewardGetList_; }
  }

  /// <summary>Field number for the "InvitedNewNum" field.</summary>
  public const int InvitedNewNumFieldNumber = 7;
  private int invitedNewNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int InvitedNewNum {
    get { return invitedNewNum_; }
    set {
      invitedNewNum_ = value;
    }
  }

  /// <summary>Field number for the "InviteNewRewardGetList" field.</summary>
  public const int InviteNewRewardGetListFieldNumber = 8;
  /// <summary>
  /// Tag 66 is field 8 with wire type 2, the packed form.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_inviteNewRewardGetList_codec
      = pb::FieldCodec.ForInt32(66);
  private readonly pbc::RepeatedField<int> inviteNewRewardGetList_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> InviteNewRewardGetList {
    get { return inviteNewRewardGetList_; }
  }

  /// <summary>Field number for the "InviteCodeRewardGetList" field.</summary>
  public const int InviteCodeRewardGetListFieldNumber = 9;
  /// <summary>
  /// Each entry is written under tag 74 (field 9, length-delimited) as a small message. Its key
  /// uses tag 10 (field 1, string) and its value uses tag 16 (field 2, varint); an empty string and
  /// 0 stand in for a key or value that is absent.
  /// </summary>
  private static readonly pbc::MapField<string, int>.Codec _map_inviteCodeRewardGetList_codec
      = new pbc::MapField<string, int>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForInt32(16, 0), 74);
  /// <summary>
  /// The map field is readonly and only has a getter, so callers can change its contents but cannot
  /// replace it or set it to null; the three lists work the same way.
  /// </summary>
  private readonly pbc::MapField<string, int> inviteCodeRewardGetList_ = new pbc::MapField<string, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, int> InviteCodeRewardGetList {
    get { return inviteCodeRewardGetList_; }
  }

  /// <summary>Field number for the "ServerProgressType" field.</summary>
  public const int ServerProgressTypeFieldNumber = 10;
  private int serverProgressType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ServerProgressType {
    get { return serverProgressType_; }
    set {
      serverProgressType_ = value;
    }
  }

  /// <summary>Field number for the "IsAllLeftRewardClaimed" field.</summary>
  public const int IsAllLeftRewardClaimedFieldNumber = 11;
  private bool isAllLeftRewardClaimed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAllLeftRewardClaimed {
    get { return isAllLeftRewardClaimed_; }
    set {
      isAllLeftRewardClaimed_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ChristmasTreeInfo);
  }

  /// <summary>
  /// Compares the fields in field-number order and stops at the first difference. Lists are
  /// compared element by element in order, and the map is compared entry by entry.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ChristmasTreeInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IsBoxClaimed != other.IsBoxClaimed) return false;
    // Doubles are compared by their bit patterns, so two NaNs with identical bits count as equal,
    // which keeps Equals in line with GetHashCode.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PersonalCandiesNum, other.PersonalCandiesNum)) return false;
    if(!personalRewardGetList_.Equals(other.personalRewardGetList_)) return false;
    if (IsServerPassAwardClaimed != other.IsServerPassAwardClaimed) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ServerCandiesNum, other.ServerCandiesNum)) return false;
    if(!serverRewardGetList_.Equals(other.serverRewardGetList_)) return false;
    if (InvitedNewNum != other.InvitedNewNum) return false;
    if(!inviteNewRewardGetList_.Equals(other.inviteNewRewardGetList_)) return false;
    if (!InviteCodeRewardGetList.Equals(other.InviteCodeRewardGetList)) return false;
    if (ServerProgressType != other.ServerProgressType) return false;
    if (IsAllLeftRewardClaimed != other.IsAllLeftRewardClaimed) return false;
    // Unknown fields are compared too, so two messages that differ only in unrecognised tags are
    // not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each field's hash. A scalar at its default adds nothing, which
    // matches WriteTo leaving it out.
    int hash = 1;
    if (IsBoxClaimed != false) hash ^= IsBoxClaimed.GetHashCode();
    if (PersonalCandiesNum != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PersonalCandiesNum);
    hash ^= personalRewardGetList_.GetHashCode();
    if (IsServerPassAwardClaimed != false) hash ^= IsServerPassAwardClaimed.GetHashCode();
    if (ServerCandiesNum != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ServerCandiesNum);
    hash ^= serverRewardGetList_.GetHashCode();
    if (InvitedNewNum != 0) hash ^= InvitedNewNum.GetHashCode();
    hash ^= inviteNewRewardGetList_.GetHashCode();
    hash ^= InviteCodeRewardGetList.GetHashCode();
    if (ServerProgressType != 0) hash ^= ServerProgressType.GetHashCode();
    if (IsAllLeftRewardClaimed != false) hash ^= IsAllLeftRewardClaimed.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes each field as its raw tag followed by its value. For example, InvitedNewNum = 3
  /// produces tag byte 56 (field 7, varint) and then the byte 3. A reader sees the default for any
  /// scalar left out here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (IsBoxClaimed != false) {
      output.WriteRawTag(8);
      output.WriteBool(IsBoxClaimed);
    }
    if (PersonalCandiesNum != 0D) {
      // 17 is field 2 with wire type 1, a fixed 64-bit value.
      output.WriteRawTag(17);
      output.WriteDouble(PersonalCandiesNum);
    }
    // An empty list writes nothing, so repeated fields need no default check.
    personalRewardGetList_.WriteTo(output, _repeated_personalRewardGetList_codec);
    if (IsServerPassAwardClaimed != false) {
      output.WriteRawTag(32);
      output.WriteBool(IsServerPassAwardClaimed);
    }
    if (ServerCandiesNum != 0D) {
      output.WriteRawTag(41);
      output.WriteDouble(ServerCandiesNum);
    }
    serverRewardGetList_.WriteTo(output, _repeated_serverRewardGetList_codec);
    if (InvitedNewNum != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(InvitedNewNum);
    }
    inviteNewRewardGetList_.WriteTo(output, _repeated_inviteNewRewardGetList_codec);
    inviteCodeRewardGetList_.WriteTo(output, _map_inviteCodeRewardGetList_codec);
    if (ServerProgressType != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(ServerProgressType);
    }
    if (IsAllLeftRewardClaimed != false) {
      output.WriteRawTag(88);
      output.WriteBool(IsAllLeftRewardClaimed);
    }
    // Unknown fields are written last, after every known field.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each known tag here fits in one byte, which is the leading 1 in each sum; a bool then takes
    // one more byte and a double takes eight.
    int size = 0;
    if (IsBoxClaimed != false) {
      size += 1 + 1;
    }
    if (PersonalCandiesNum != 0D) {
      size += 1 + 8;
    }
    size += personalRewardGetList_.CalculateSize(_repeated_personalRewardGetList_codec);
    if (IsServerPassAwardClaimed != false) {
      size += 1 + 1;
    }
    if (ServerCandiesNum != 0D) {
      size += 1 + 8;
    }
    size += serverRewardGetList_.CalculateSize(_repeated_serverRewardGetList_codec);
    if (InvitedNewNum != 0) {
      // Adds the varint length of the value, which grows with its size and is 10 for any negative
      // number because int32 is sign-extended to 64 bits. For example, 300 adds 1 + 2 = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(InvitedNewNum);
    }
    size += inviteNewRewardGetList_.CalculateSize(_repeated_inviteNewRewardGetList_codec);
    // Counts the tag, length prefix, key and value of every map entry.
    size += inviteCodeRewardGetList_.CalculateSize(_map_inviteCodeRewardGetList_codec);
    if (ServerProgressType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerProgressType);
    }
    if (IsAllLeftRewardClaimed != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A scalar is copied only when other's value is not its default, so a false or zero in other
  /// never clears a value here. A null other leaves this message unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ChristmasTreeInfo other) {
    if (other == null) {
      return;
    }
    if (other.IsBoxClaimed != false) {
      IsBoxClaimed = other.IsBoxClaimed;
    }
    if (other.PersonalCandiesNum != 0D) {
      PersonalCandiesNum = other.PersonalCandiesNum;
    }
    // Lists are appended rather than replaced, and duplicates are kept: [1, 2] merged with [2, 3]
    // gives [1, 2, 2, 3].
    personalRewardGetList_.Add(other.personalRewardGetList_);
    if (other.IsServerPassAwardClaimed != false) {
      IsServerPassAwardClaimed = other.IsServerPassAwardClaimed;
    }
    if (other.ServerCandiesNum != 0D) {
      ServerCandiesNum = other.ServerCandiesNum;
    }
    serverRewardGetList_.Add(other.serverRewardGetList_);
    if (other.InvitedNewNum != 0) {
      InvitedNewNum = other.InvitedNewNum;
    }
    inviteNewRewardGetList_.Add(other.inviteNewRewardGetList_);
    // Entries from other are added, and a key already present here takes other's value.
    inviteCodeRewardGetList_.MergeFrom(other.inviteCodeRewardGetList_);
    if (other.ServerProgressType != 0) {
      ServerProgressType = other.ServerProgressType;
    }
    if (other.IsAllLeftRewardClaimed != false) {
      IsAllLeftRewardClaimed = other.IsAllLeftRewardClaimed;
    }
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A later value for the same
    // scalar overwrites an earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // An unrecognised tag is read in full and stored in _unknownFields instead of being
          // dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IsBoxClaimed = input.ReadBool();
          break;
        }
        case 17: {
          PersonalCandiesNum = input.ReadDouble();
          break;
        }
        // Accepts both 26 (packed) and 24 (field 3, one varint per element), so a list written
        // either way parses to the same result; fields 6 and 8 use the same pairing below.
        case 26:
        case 24: {
          personalRewardGetList_.AddEntriesFrom(input, _repeated_personalRewardGetList_codec);
          break;
        }
        case 32: {
          IsServerPassAwardClaimed = input.ReadBool();
          break;
        }
        case 41: {
          ServerCandiesNum = input.ReadDouble();
          break;
        }
        case 48:
        case 50: {
          serverRewardGetList_.AddEntriesFrom(input, _repeated_serverRewardGetList_codec);
          break;
        }
        case 56: {
          InvitedNewNum = input.ReadInt32();
          break;
        }
        case 66:
        case 64: {
          inviteNewRewardGetList_.AddEntriesFrom(input, _repeated_inviteNewRewardGetList_codec);
          break;
        }
        case 74: {
          // Each entry read is put into the map, so a key that appears again replaces the value
          // read earlier.
          inviteCodeRewardGetList_.AddEntriesFrom(input, _map_inviteCodeRewardGetList_codec);
          break;
        }
        case 80: {
          ServerProgressType = input.ReadInt32();
          break;
        }
        case 88: {
          IsAllLeftRewardClaimed = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
