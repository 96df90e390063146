/*
 * Defines an eleven-field protobuf message for one order, with plain get/set properties over
 * private fields and the Google.Protobuf handling around them. Data comes in through
 * MergeFrom(CodedInputStream), usually by way of Parser, which switches on each wire tag and keeps
 * unrecognised fields in _unknownFields. Data goes out through CalculateSize and WriteTo, which
 * must skip and emit exactly the same fields so that the size matches the bytes. Equals,
 * GetHashCode, the copy constructor and MergeFrom(SingleOrderData) all walk the same field list,
 * so adding a field means changing every one of them and both tag tables.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
#region Messages
/// <summary>
/// One customer order on the production line. Fields left at their default (0, false, 0.0 or
/// OrderType.Normal) are never written, hashed or merged, so a default value and an absent field
/// look the same.
/// </summary>
public sealed class SingleOrderData : pb::IMessage<SingleOrderData> {
  /// <summary>
  /// Each parse through this parser starts from a fresh instance made by the lambda and then merges
  /// the input into it.
  /// </summary>
  private static readonly pb::MessageParser<SingleOrderData> _parser = new pb::MessageParser<SingleOrderData>(() => new SingleOrderData());
  /// <summary>
  /// Holds fields read from the wire whose tags this class does not handle. It stays null until one
  /// appears, and the methods that use it either check for null or pass it to the library helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Field numbers 1 to 11 are all at most 15, so each tag fits in one byte, which is why
  /// CalculateSize adds a flat 1 per field.
  /// </summary>
  public const int DeviceIDFieldNumber = 1;
  private int deviceID_;
  public const int ProductGetNumFieldNumber = 2;
  private int productGetNum_;
  public const int ProductNeedNumFieldNumber = 3;
  private int productNeedNum_;
  public const int FactorFieldNumber = 4;
  private float factor_;
  public const int OrderTypeFieldNumber = 5;
  /// <summary>
  /// OrderType.Normal is the default here, so every check below treats Normal as "not set". Changing
  /// this default changes what gets written and merged.
  /// </summary>
  private global::Dortario.PB.OrderType orderType_ = global::Dortario.PB.OrderType.Normal;
  public const int RoleIDFieldNumber = 6;
  private int roleID_;
  public const int SavedRewardNumFieldNumber = 7;
  private double savedRewardNum_;
  public const int IsIgnoreLvLimitFieldNumber = 8;
  private bool isIgnoreLvLimit_;
  public const int NeedShopLvFieldNumber = 9;
  private int needShopLv_;
  public const int SpecialOrderIDFieldNumber = 10;
  private int specialOrderID_;
  public const int VipOrderIDFieldNumber = 11;
  private int vipOrderID_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SingleOrderData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 picks the second message type in the ProductOrderDataReflection file descriptor, so
    // it must follow the order of messages declared there.
    get { return global::Dortario.PB.ProductOrderDataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SingleOrderData() {
}

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SingleOrderData(SingleOrderData other) : this() {
    deviceID_ = other.deviceID_;
    productGetNum_ = other.productGetNum_;
    productNeedNum_ = other.productNeedNum_;
    factor_ = other.factor_;
    orderType_ = other.orderType_;
    roleID_ = other.roleID_;
    savedRewardNum_ = other.savedRewardNum_;
    isIgnoreLvLimit_ = other.isIgnoreLvLimit_;
    needShopLv_ = other.needShopLv_;
    specialOrderID_ = other.specialOrderID_;
    vipOrderID_ = other.vipOrderID_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SingleOrderData Clone() {
    return new SingleOrderData(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int DeviceID {
    get { return deviceID_; }
    set {
      deviceID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ProductGetNum {
    get { return productGetNum_; }
    set {
      productGetNum_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ProductNeedNum {
    get { return productNeedNum_; }
    set {
      productNeedNum_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Factor {
    get { return factor_; }
    set {
      factor_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dortario.PB.OrderType OrderType {
    get { return orderType_; }
    set {
      orderType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RoleID {
    get { return roleID_; }
    set {
      roleID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double SavedRewardNum {
    get { return savedRewardNum_; }
    set {
      savedRewardNum_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsIgnoreLvLimit {
    get { return isIgnoreLvLimit_; }
    set {
      isIgnoreLvLimit_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NeedShopLv {
    get { return needShopLv_; }
    set {
      needShopLv_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int SpecialOrderID {
    get { return specialOrderID_; }
    set {
      specialOrderID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int VipOrderID {
    get { return vipOrderID_; }
    set {
      vipOrderID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SingleOrderData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SingleOrderData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (DeviceID != other.DeviceID) return false;
    if (ProductGetNum != other.ProductGetNum) return false;
    if (ProductNeedNum != other.ProductNeedNum) return false;
    // Float and double use bitwise comparers, so two NaNs with the same bits count as equal while
    // 0.0 and -0.0 do not, unlike with the == operator.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Factor, other.Factor)) return false;
    if (OrderType != other.OrderType) return false;
    if (RoleID != other.RoleID) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SavedRewardNum, other.SavedRewardNum)) return false;
    if (IsIgnoreLvLimit != other.IsIgnoreLvLimit) return false;
    if (NeedShopLv != other.NeedShopLv) return false;
    if (SpecialOrderID != other.SpecialOrderID) return false;
    if (VipOrderID != other.VipOrderID) return false;
    // The static object.Equals handles both sets being null. A message carrying unknown fields
    // never equals one without them, even when every known field matches.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Combines values with XOR starting from 1 and skips default fields to agree with the
    // serialization rule. XOR ignores which field a value came from, so DeviceID 5 with RoleID 7
    // hashes the same as DeviceID 7 with RoleID 5, which leaves Equals to tell them apart.
    int hash = 1;
    if (DeviceID != 0) hash ^= DeviceID.GetHashCode();
    if (ProductGetNum != 0) hash ^= ProductGetNum.GetHashCode();
    if (ProductNeedNum != 0) hash ^= ProductNeedNum.GetHashCode();
    if (Factor != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Factor);
    if (OrderType != global::Dortario.PB.OrderType.Normal) hash ^= OrderType.GetHashCode();
    if (RoleID != 0) hash ^= RoleID.GetHashCode();
    if (SavedRewardNum != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SavedRewardNum);
    if (IsIgnoreLvLimit != false) hash ^= IsIgnoreLvLimit.GetHashCode();
    if (NeedShopLv != 0) hash ^= NeedShopLv.GetHashCode();
    if (SpecialOrderID != 0) hash ^= SpecialOrderID.GetHashCode();
    if (VipOrderID != 0) hash ^= VipOrderID.GetHashCode();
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
    if (DeviceID != 0) {
      // Each raw tag is the field number shifted left three bits, ORed with the wire type. Here 8
      // is field 1 as a varint (1<<3|0).
      output.WriteRawTag(8);
      output.WriteInt32(DeviceID);
    }
    if (ProductGetNum != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(ProductGetNum);
    }
    if (ProductNeedNum != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(ProductNeedNum);
    }
    if (Factor != 0F) {
      // 37 is field 4 with wire type 5, a fixed 32-bit value (4<<3|5).
      output.WriteRawTag(37);
      output.WriteFloat(Factor);
    }
    if (OrderType != global::Dortario.PB.OrderType.Normal) {
      output.WriteRawTag(40);
      output.WriteEnum((int) OrderType);
    }
    if (RoleID != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(RoleID);
    }
    if (SavedRewardNum != 0D) {
      // 57 is field 7 with wire type 1, a fixed 64-bit value (7<<3|1).
      output.WriteRawTag(57);
      output.WriteDouble(SavedRewardNum);
    }
    if (IsIgnoreLvLimit != false) {
      output.WriteRawTag(64);
      output.WriteBool(IsIgnoreLvLimit);
    }
    if (NeedShopLv != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(NeedShopLv);
    }
    if (SpecialOrderID != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(SpecialOrderID);
    }
    if (VipOrderID != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(VipOrderID);
    }
    // Unknown fields are written last, after all known fields, so a round trip keeps data this
    // class cannot read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror WriteTo field by field, because a mismatch would make the reported size disagree
    // with the bytes actually written.
    int size = 0;
    if (DeviceID != 0) {
      // ComputeInt32Size gives the varint length. That is 1 byte for 0 to 127, up to 5 bytes for
      // large positives, and 10 bytes for any negative value, which is sign-extended to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeviceID);
    }
    if (ProductGetNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProductGetNum);
    }
    if (ProductNeedNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProductNeedNum);
    }
    if (Factor != 0F) {
      // Fixed-width types need no size call: 4 bytes for float, 8 for the double below and 1 for
      // the bool.
      size += 1 + 4;
    }
    if (OrderType != global::Dortario.PB.OrderType.Normal) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) OrderType);
    }
    if (RoleID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RoleID);
    }
    if (SavedRewardNum != 0D) {
      size += 1 + 8;
    }
    if (IsIgnoreLvLimit != false) {
      size += 1 + 1;
    }
    if (NeedShopLv != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NeedShopLv);
    }
    if (SpecialOrderID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SpecialOrderID);
    }
    if (VipOrderID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(VipOrderID);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SingleOrderData other) {
    if (other == null) {
      return;
    }
    if (other.DeviceID != 0) {
      DeviceID = other.DeviceID;
    }
    if (other.ProductGetNum != 0) {
      ProductGetNum = other.ProductGetNum;
    }
    if (other.ProductNeedNum != 0) {
      ProductNeedNum = other.ProductNeedNum;
    }
    if (other.Factor != 0F) {
      Factor = other.Factor;
    }
    if (other.OrderType != global::Dortario.PB.OrderType.Normal) {
      OrderType = other.OrderType;
    }
    if (other.RoleID != 0) {
      RoleID = other.RoleID;
    }
    if (other.SavedRewardNum != 0D) {
      SavedRewardNum = other.SavedRewardNum;
    }
    if (other.IsIgnoreLvLimit != false) {
      IsIgnoreLvLimit = other.IsIgnoreLvLimit;
    }
    if (other.NeedShopLv != 0) {
      NeedShopLv = other.NeedShopLv;
    }
    if (other.SpecialOrderID != 0) {
      SpecialOrderID = other.SpecialOrderID;
    }
    if (other.VipOrderID != 0) {
      VipOrderID = other.VipOrderID;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field seen twice keeps the
    // last value read.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag not listed, including a known field number arriving with a different wire type,
        // is stored in _unknownFields rather than rejected.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // Unlike MergeFrom(SingleOrderData), the stream path assigns whatever was read, so an
          // explicit zero on the wire does overwrite an existing value.
          DeviceID = input.ReadInt32();
          break;
        }
        case 16: {
          ProductGetNum = input.ReadInt32();
          break;
        }
        case 24: {
          ProductNeedNum = input.ReadInt32();
          break;
        }
        case 37: {
          Factor = input.ReadFloat();
          break;
        }
        case 40: {
          // Writes the backing field directly. The cast keeps any integer even if it matches no
          // OrderType member, and unless it equals Normal, WriteTo sends it back out as that same
          // integer.
          orderType_ = (global::Dortario.PB.OrderType) input.ReadEnum();
          break;
        }
        case 48: {
          RoleID = input.ReadInt32();
          break;
        }
        case 57: {
          SavedRewardNum = input.ReadDouble();
          break;
        }
        case 64: {
          IsIgnoreLvLimit = input.ReadBool();
          break;
        }
        case 72: {
          NeedShopLv = input.ReadInt32();
          break;
        }
        case 80: {
          SpecialOrderID = input.ReadInt32();
          break;
        }
        case 88: {
          VipOrderID = input.ReadInt32();
          break;
        }
      }
    }
  }
}
#endregion
}
