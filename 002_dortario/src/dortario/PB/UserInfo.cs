/*
 * Two protobuf message types: UserBaseInfo, a flat record of nine scalar fields, and
 * UserDetailInfo, which holds int-keyed maps, a repeated list, nested messages and a bool. Each
 * type writes itself in WriteTo, measures itself in CalculateSize and reads back in
 * MergeFrom(CodedInputStream), and all three key on the same wire tags. A change to a field or tag
 * must therefore be made in all three, and also in Equals, GetHashCode, MergeFrom(other) and the
 * copy constructor. Scalar fields equal to their default (zero, empty string, false) are left out
 * on write and ignored on merge. UserBaseInfo also serves a save system through GetSaveKey and
 * OnCreate, which it overrides from its IBaseData base.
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
/// Flat message of scalar fields. It overrides GetSaveKey and OnCreate from IBaseData so it can be
/// stored as a record, and the IMessage members give it protobuf reading, writing and comparison.
/// </summary>
public sealed class UserBaseInfo : global::Dortario.Framework.IBaseData, pb::IMessage<UserBaseInfo> {
  /// <summary>
  /// Shared parser whose factory builds each instance with the parameterless constructor; parsing
  /// then fills fields from the stream through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<UserBaseInfo> _parser = new pb::MessageParser<UserBaseInfo>(() => new UserBaseInfo());
  /// <summary>
  /// Holds tags that MergeFrom(CodedInputStream) did not recognise. It stays null until one
  /// appears, and WriteTo, CalculateSize, Equals and the copy constructor all carry it, so
  /// unrecognised data survives a read-then-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  public override string GetSaveKey()
  {
      // Every instance returns this same constant key.
      return "UserBaseInfo";
  }

  /// <summary>
  /// Starting values for a new record: RoleId, Level and BattleLv become 1 and every other field
  /// keeps its default. Because these three are then non-zero, WriteTo will emit them, unlike
  /// untouched fields.
  /// </summary>
  public override void OnCreate()
  {
      RoleId = 1;
      Level = 1;
      BattleLv = 1;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<UserBaseInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 must match this message's position among the message types in the UserInfoReflection
    // file descriptor. JsonFormatter and other reflection-based code find fields through it.
    get { return global::Dortario.PB.UserInfoReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserBaseInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserBaseInfo(UserBaseInfo other) : this() {
    code_ = other.code_;
    nickName_ = other.nickName_;
    avatar_ = other.avatar_;
    level_ = other.level_;
    power_ = other.power_;
    arenaFlagPropId_ = other.arenaFlagPropId_;
    isVip_ = other.isVip_;
    roleId_ = other.roleId_;
    battleLv_ = other.battleLv_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserBaseInfo Clone() {
    // Returns an independent instance through the copy constructor, so changing the clone's fields
    // leaves this one untouched.
    return new UserBaseInfo(this);
  }
#region Properties
  /// <summary>Field number for the "code" field.</summary>
  public const int CodeFieldNumber = 1;
  /// <summary>
  /// Field 1, written as an unsigned varint under tag 8 (1 &lt;&lt; 3 | 0).
  /// </summary>
  private ulong code_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ulong Code {
    get { return code_; }
    set {
      code_ = value;
    }
  }

  /// <summary>Field number for the "nick_name" field.</summary>
  public const int NickNameFieldNumber = 2;
  private string nickName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string NickName {
    get { return nickName_; }
    set {
      // ProtoPreconditions throws ArgumentNullException on null, so nickName_ is never null and
      // the NickName.Length checks elsewhere cannot throw.
      nickName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "avatar" field.</summary>
  public const int AvatarFieldNumber = 3;
  private int avatar_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Avatar {
    get { return avatar_; }
    set {
      avatar_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 4;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "power" field.</summary>
  public const int PowerFieldNumber = 5;
  /// <summary>
  /// Field 5 uses the fixed 64-bit wire type, so its tag is 41 (5 &lt;&lt; 3 | 1) and its value
  /// always takes 8 bytes after the tag.
  /// </summary>
  private double power_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double Power {
    get { return power_; }
    set {
      power_ = value;
    }
  }

  /// <summary>Field number for the "arena_flag_prop_id" field.</summary>
  public const int ArenaFlagPropIdFieldNumber = 6;
  private int arenaFlagPropId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ArenaFlagPropId {
    get { return arenaFlagPropId_; }
    set {
      arenaFlagPropId_ = value;
    }
  }

  /// <summary>Field number for the "is_vip" field.</summary>
  public const int IsVipFieldNumber = 7;
  /// <summary>
  /// Encoded as a one-byte varint under tag 56 (7 &lt;&lt; 3 | 0); only true is ever written.
  /// </summary>
  private bool isVip_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsVip {
    get { return isVip_; }
    set {
      isVip_ = value;
    }
  }

  /// <summary>Field number for the "role_id" field.</summary>
  public const int RoleIdFieldNumber = 8;
  private int roleId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RoleId {
    get { return roleId_; }
    set {
      roleId_ = value;
    }
  }

  /// <summary>Field number for the "battle_lv" field.</summary>
  public const int BattleLvFieldNumber = 9;
  private int battleLv_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int BattleLv {
    get { return battleLv_; }
    set {
      battleLv_ = value;
    }
  }

#endregion

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The 'as' cast turns anything that isn't a UserBaseInfo, including null, into null, and the
    // typed overload reports that as unequal.
    return Equals(other as UserBaseInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(UserBaseInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Code != other.Code) return false;
    if (NickName != other.NickName) return false;
    if (Avatar != other.Avatar) return false;
    if (Level != other.Level) return false;
    // Compares the raw bits of the two doubles. Two NaN values with identical bits count as equal,
    // and 0.0 and -0.0 count as different, unlike the == operator.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Power, other.Power)) return false;
    if (ArenaFlagPropId != other.ArenaFlagPropId) return false;
    if (IsVip != other.IsVip) return false;
    if (RoleId != other.RoleId) return false;
    if (BattleLv != other.BattleLv) return false;
    // Unknown fields take part, so two messages with the same known values but different
    // unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Each non-default field XORs in its own hash and default fields add nothing, matching the
    // rule in WriteTo that omits them. Equal messages therefore hash alike.
    int hash = 1;
    if (Code != 0UL) hash ^= Code.GetHashCode();
    if (NickName.Length != 0) hash ^= NickName.GetHashCode();
    if (Avatar != 0) hash ^= Avatar.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Power != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Power);
    if (ArenaFlagPropId != 0) hash ^= ArenaFlagPropId.GetHashCode();
    if (IsVip != false) hash ^= IsVip.GetHashCode();
    if (RoleId != 0) hash ^= RoleId.GetHashCode();
    if (BattleLv != 0) hash ^= BattleLv.GetHashCode();
    // _unknownFields stays null until an unrecognised tag has been read, so it is checked before
    // use.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON text through the descriptor, for logging and debugging rather than for
    // storage.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields go out in field-number order, each as a one-byte tag and then the value, where the
    // tag is fieldNumber << 3 | wireType. For example, Avatar is field 3 as a varint, giving 3 <<
    // 3 | 0 = 24. A fresh instance with nothing set writes no known fields at all.
    if (Code != 0UL) {
      output.WriteRawTag(8);
      output.WriteUInt64(Code);
    }
    if (NickName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(NickName);
    }
    if (Avatar != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Avatar);
    }
    if (Level != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Level);
    }
    if (Power != 0D) {
      output.WriteRawTag(41);
      output.WriteDouble(Power);
    }
    if (ArenaFlagPropId != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(ArenaFlagPropId);
    }
    if (IsVip != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsVip);
    }
    if (RoleId != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(RoleId);
    }
    if (BattleLv != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(BattleLv);
    }
    // Unrecognised fields are appended after the known ones.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must total exactly the bytes that WriteTo emits. Every field number here is below 16, so
    // each tag costs one byte. Level = 1 gives 1 + 1 = 2 bytes, while a negative Int32 such as
    // Avatar = -1 is sign-extended to a 10-byte varint, giving 11.
    int size = 0;
    if (Code != 0UL) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Code);
    }
    if (NickName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NickName);
    }
    if (Avatar != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Avatar);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Power != 0D) {
      // One tag byte plus the fixed 8-byte double.
      size += 1 + 8;
    }
    if (ArenaFlagPropId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArenaFlagPropId);
    }
    if (IsVip != false) {
      // One tag byte plus one byte for true.
      size += 1 + 1;
    }
    if (RoleId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RoleId);
    }
    if (BattleLv != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleLv);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(UserBaseInfo other) {
    if (other == null) {
      return;
    }
    if (other.Code != 0UL) {
      Code = other.Code;
    }
    if (other.NickName.Length != 0) {
      NickName = other.NickName;
    }
    if (other.Avatar != 0) {
      Avatar = other.Avatar;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Power != 0D) {
      Power = other.Power;
    }
    if (other.ArenaFlagPropId != 0) {
      ArenaFlagPropId = other.ArenaFlagPropId;
    }
    if (other.IsVip != false) {
      IsVip = other.IsVip;
    }
    if (other.RoleId != 0) {
      RoleId = other.RoleId;
    }
    if (other.BattleLv != 0) {
      BattleLv = other.BattleLv;
    }
    // Combines both unknown sets instead of replacing this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. A scalar tag seen twice
    // overwrites the earlier value, so the last value on the wire wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed is kept in _unknownFields instead of being dropped. This includes a
          // known field number arriving with a different wire type, such as tag 9 for field 1.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Code = input.ReadUInt64();
          break;
        }
        case 18: {
          NickName = input.ReadString();
          break;
        }
        case 24: {
          Avatar = input.ReadInt32();
          break;
        }
        case 32: {
          Level = input.ReadInt32();
          break;
        }
        case 41: {
          Power = input.ReadDouble();
          break;
        }
        case 48: {
          ArenaFlagPropId = input.ReadInt32();
          break;
        }
        case 56: {
          IsVip = input.ReadBool();
          break;
        }
        case 64: {
          RoleId = input.ReadInt32();
          break;
        }
        case 72: {
          BattleLv = input.ReadInt32();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Composite message made of three int-keyed maps, one repeated list, three nested messages and one
/// bool. Its nested-message fields start as empty instances rather than null, so they are
/// serialized even when nothing was set on them.
/// </summary>
public sealed class UserDetailInfo : pb::IMessage<UserDetailInfo> {
  private static readonly pb::MessageParser<UserDetailInfo> _parser = new pb::MessageParser<UserDetailInfo>(() => new UserDetailInfo());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<UserDetailInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 is the second message type in the same file descriptor, after UserBaseInfo.
    get { return global::Dortario.PB.UserInfoReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserDetailInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserDetailInfo(UserDetailInfo other) : this() {
    // Each map, list and nested message is copied through its own Clone, so the copy gets separate
    // containers. Nested fields that were set to null stay null.
    equipData_ = other.equipData_.Clone();
    tacticalEquipData_ = other.tacticalEquipData_.Clone();
    petData_ = other.petData_ != null ? other.petData_.Clone() : null;
    flagData_ = other.flagData_ != null ? other.flagData_.Clone() : null;
    hasTacticalEquipDataList_ = other.hasTacticalEquipDataList_.Clone();
    ownedRoles_ = other.ownedRoles_.Clone();
    isShowSkin_ = other.isShowSkin_;
    activeRelations_ = other.activeRelations_ != null ? other.activeRelations_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UserDetailInfo Clone() {
    return new UserDetailInfo(this);
  }

  /// <summary>Field number for the "equip_data" field.</summary>
  public const int EquipDataFieldNumber = 1;
  /// <summary>
  /// Each map entry is written as a small embedded message. The key goes under tag 8 (entry field
  /// 1, varint) and the value under tag 18 (entry field 2, length-delimited). The whole entry goes
  /// under tag 10, which is field 1 of this message, length-delimited (1 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.EquipSlotData>.Codec _map_equipData_codec
      = new pbc::MapField<int, global::Dortario.PB.EquipSlotData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.EquipSlotData.Parser), 10);
  /// <summary>
  /// Readonly, and exposed without a setter, so callers can change its contents but never replace
  /// it or set it to null. WriteTo, CalculateSize and Equals rely on that.
  /// </summary>
  private readonly pbc::MapField<int, global::Dortario.PB.EquipSlotData> equipData_ = new pbc::MapField<int, global::Dortario.PB.EquipSlotData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::Dortario.PB.EquipSlotData> EquipData {
    get { return equipData_; }
  }

  /// <summary>Field number for the "tactical_equip_data" field.</summary>
  public const int TacticalEquipDataFieldNumber = 2;
  /// <summary>
  /// Same entry layout as EquipData, but entry tag 18 (2 &lt;&lt; 3 | 2) places it at field 2.
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.TacticalEquip>.Codec _map_tacticalEquipData_codec
      = new pbc::MapField<int, global::Dortario.PB.TacticalEquip>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.TacticalEquip.Parser), 18);
  private readonly pbc::MapField<int, global::Dortario.PB.TacticalEquip> tacticalEquipData_ = new pbc::MapField<int, global::Dortario.PB.TacticalEquip>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::Dortario.PB.TacticalEquip> TacticalEquipData {
    get { return tacticalEquipData_; }
  }

  /// <summary>Field number for the "pet_data" field.</summary>
  public const int PetDataFieldNumber = 3;
  /// <summary>
  /// Starts as an empty Pet rather than null, so WriteTo emits it under tag 26 even when it was
  /// never touched. The setter accepts null, which leaves the field out on the wire.
  /// </summary>
  private global::Dortario.PB.Pet petData_ = new global::Dortario.PB.Pet();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dortario.PB.Pet PetData {
    get { return petData_; }
    set {
      petData_ = value;
    }
  }

  /// <summary>Field number for the "flag_data" field.</summary>
  public const int FlagDataFieldNumber = 4;
  private global::Dortario.PB.PlayerUsingFlag flagData_ = new global::Dortario.PB.PlayerUsingFlag();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dortario.PB.PlayerUsingFlag FlagData {
    get { return flagData_; }
    set {
      flagData_ = value;
    }
  }

  /// <summary>Field number for the "has_tactical_equip_data_list" field.</summary>
  public const int HasTacticalEquipDataListFieldNumber = 5;
  /// <summary>
  /// Elements are written one at a time, each under tag 42 (field 5, length-delimited).
  /// </summary>
  private static readonly pb::FieldCodec<global::Dortario.PB.TacticalEquip> _repeated_hasTacticalEquipDataList_codec
      = pb::FieldCodec.ForMessage(42, global::Dortario.PB.TacticalEquip.Parser);
  private readonly pbc::RepeatedField<global::Dortario.PB.TacticalEquip> hasTacticalEquipDataList_ = new pbc::RepeatedField<global::Dortario.PB.TacticalEquip>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dortario.PB.TacticalEquip> HasTacticalEquipDataList {
    get { return hasTacticalEquipDataList_; }
  }

  /// <summary>Field number for the "owned_roles" field.</summary>
  public const int OwnedRolesFieldNumber = 6;
  /// <summary>
  /// Entry tag 50 is field 6, length-delimited (6 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.RoleData>.Codec _map_ownedRoles_codec
      = new pbc::MapField<int, global::Dortario.PB.RoleData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.RoleData.Parser), 50);
  private readonly pbc::MapField<int, global::Dortario.PB.RoleData> ownedRoles_ = new pbc::MapField<int, global::Dortario.PB.RoleData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::Dortario.PB.RoleData> OwnedRoles {
    get { return ownedRoles_; }
  }

  /// <summary>Field number for the "is_show_skin" field.</summary>
  public const int IsShowSkinFieldNumber = 7;
  private bool isShowSkin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsShowSkin {
    get { return isShowSkin_; }
    set {
      isShowSkin_ = value;
    }
  }

  /// <summary>Field number for the "active_relations" field.</summary>
  public const int ActiveRelationsFieldNumber = 8;
  /// <summary>
  /// Like PetData and FlagData, it starts non-null and is written as field 8 under tag 66 unless it
  /// is set to null.
  /// </summary>
  private global::Dortario.PB.HashSetInt activeRelations_ = new global::Dortario.PB.HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dortario.PB.HashSetInt ActiveRelations {
    get { return activeRelations_; }
    set {
      activeRelations_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as UserDetailInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(UserDetailInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // MapField equality compares keys and values regardless of insertion order, whereas the
    // repeated list is compared element by element in order.
    if (!EquipData.Equals(other.EquipData)) return false;
    if (!TacticalEquipData.Equals(other.TacticalEquipData)) return false;
    // object.Equals treats two nulls as equal and a single null as unequal before it calls the
    // nested message's Equals.
    if (!object.Equals(PetData, other.PetData)) return false;
    if (!object.Equals(FlagData, other.FlagData)) return false;
    if(!hasTacticalEquipDataList_.Equals(other.hasTacticalEquipDataList_)) return false;
    if (!OwnedRoles.Equals(other.OwnedRoles)) return false;
    if (IsShowSkin != other.IsShowSkin) return false;
    if (!object.Equals(ActiveRelations, other.ActiveRelations)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Collections always contribute, even when empty; nested messages contribute only when
    // non-null.
    hash ^= EquipData.GetHashCode();
    hash ^= TacticalEquipData.GetHashCode();
    if (petData_ != null) hash ^= PetData.GetHashCode();
    if (flagData_ != null) hash ^= FlagData.GetHashCode();
    hash ^= hasTacticalEquipDataList_.GetHashCode();
    hash ^= OwnedRoles.GetHashCode();
    if (IsShowSkin != false) hash ^= IsShowSkin.GetHashCode();
    if (activeRelations_ != null) hash ^= ActiveRelations.GetHashCode();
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
    // Write order follows field numbers 1 to 8, matching CalculateSize. Each map entry and list
    // element carries its own tag, so empty collections write nothing.
    equipData_.WriteTo(output, _map_equipData_codec);
    tacticalEquipData_.WriteTo(output, _map_tacticalEquipData_codec);
    if (petData_ != null) {
      // Tag 26 is field 3, length-delimited; WriteMessage puts the nested message's byte length
      // before its bytes.
      output.WriteRawTag(26);
      output.WriteMessage(PetData);
    }
    if (flagData_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(FlagData);
    }
    hasTacticalEquipDataList_.WriteTo(output, _repeated_hasTacticalEquipDataList_codec);
    ownedRoles_.WriteTo(output, _map_ownedRoles_codec);
    if (IsShowSkin != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsShowSkin);
    }
    if (activeRelations_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(ActiveRelations);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Collection sizes come from the same codecs that WriteTo uses, so the totals agree. Below,
    // ComputeMessageSize already includes the length prefix, and the extra 1 is the tag byte.
    size += equipData_.CalculateSize(_map_equipData_codec);
    size += tacticalEquipData_.CalculateSize(_map_tacticalEquipData_codec);
    if (petData_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PetData);
    }
    if (flagData_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(FlagData);
    }
    size += hasTacticalEquipDataList_.CalculateSize(_repeated_hasTacticalEquipDataList_codec);
    size += ownedRoles_.CalculateSize(_map_ownedRoles_codec);
    if (IsShowSkin != false) {
      size += 1 + 1;
    }
    if (activeRelations_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActiveRelations);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(UserDetailInfo other) {
    if (other == null) {
      return;
    }
    equipData_.MergeFrom(other.equipData_);
    tacticalEquipData_.MergeFrom(other.tacticalEquipData_);
    if (other.petData_ != null) {
      if (petData_ == null) {
        PetData = new global::Dortario.PB.Pet();
      }
      PetData.MergeFrom(other.PetData);
    }
    if (other.flagData_ != null) {
      if (flagData_ == null) {
        FlagData = new global::Dortario.PB.PlayerUsingFlag();
      }
      FlagData.MergeFrom(other.FlagData);
    }
    // Appends all of other's elements after this message's elements, so merging the same message
    // twice doubles the list.
    hasTacticalEquipDataList_.Add(other.hasTacticalEquipDataList_);
    ownedRoles_.MergeFrom(other.ownedRoles_);
    if (other.IsShowSkin != false) {
      IsShowSkin = other.IsShowSkin;
    }
    if (other.activeRelations_ != null) {
      if (activeRelations_ == null) {
        ActiveRelations = new global::Dortario.PB.HashSetInt();
      }
      ActiveRelations.MergeFrom(other.ActiveRelations);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Nested-message tags merge into the existing instance rather than replacing it, so repeated
    // occurrences of tag 26, 34 or 66 combine. Each map tag adds one entry, and a later entry with
    // the same key replaces the earlier one.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          equipData_.AddEntriesFrom(input, _map_equipData_codec);
          break;
        }
        case 18: {
          tacticalEquipData_.AddEntriesFrom(input, _map_tacticalEquipData_codec);
          break;
        }
        case 26: {
          // Recreates the nested message if it was set to null, so there is an instance to read
          // into.
          if (petData_ == null) {
            PetData = new global::Dortario.PB.Pet();
          }
          input.ReadMessage(PetData);
          break;
        }
        case 34: {
          if (flagData_ == null) {
            FlagData = new global::Dortario.PB.PlayerUsingFlag();
          }
          input.ReadMessage(FlagData);
          break;
        }
        case 42: {
          // Reads one list element for each occurrence of tag 42 and appends it.
          hasTacticalEquipDataList_.AddEntriesFrom(input, _repeated_hasTacticalEquipDataList_codec);
          break;
        }
        case 50: {
          ownedRoles_.AddEntriesFrom(input, _map_ownedRoles_codec);
          break;
        }
        case 56: {
          // A later tag 56 overwrites an earlier one, so the last bool on the wire wins.
          IsShowSkin = input.ReadBool();
          break;
        }
        case 66: {
          if (activeRelations_ == null) {
            ActiveRelations = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(ActiveRelations);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
