/*
 * Declares a protobuf message with an integer time, a list of PrintData entries, a map from int
 * ids to double amounts and a daily int counter. Writing runs WriteTo, then WriteRawMessage, then
 * InternalWriteTo, and CalculateSize must count exactly the bytes InternalWriteTo emits. Reading
 * runs MergeFrom(CodedInputStream), then ReadRawMessage, then InternalMergeFrom, which dispatches
 * on wire tags. Zero scalars and empty collections are never written, so they read back as
 * defaults.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BattleAFKIncomeDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BattleAFKIncomeDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFhcmNoaXZlL0JhdHRsZUFGS0luY29tZURhdGEucHJvdG8aG2FyY2hpdmUv",
            "Qmx1ZXByaW50RGF0YS5wcm90byLIAQoTQmF0dGxlQUZLSW5jb21lRGF0YRIV",
            "Cg1DdXJJbmNvbWVUaW1lGAEgASgFEh4KCkJsdWVwcmludHMYAiADKAsyCi5Q",
            "cmludERhdGESLgoFUHJvcHMYAyADKAsyHy5CYXR0bGVBRktJbmNvbWVEYXRh",
            "LlByb3BzRW50cnkSHAoUVG9kYXlVc2VEaWFtb25kQ291bnQYBCABKAUaLAoK",
            "UHJvcHNFbnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAE6AjgBQhBa",
            "BC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // Depends on BlueprintDataReflection because the Blueprints list holds PrintData, which that
      // file declares. The trailing one-element null array is the nested-type slot for the Props
      // map's entry type, which has no generated class.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.BlueprintDataReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattleAFKIncomeData), global::Dortario.PB.BattleAFKIncomeData.Parser, new[]{ "CurIncomeTime", "Blueprints", "Props", "TodayUseDiamondCount" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///存档-战斗挂机收益相关
/// </summary>
public sealed partial class BattleAFKIncomeData : pb::IMessage<BattleAFKIncomeData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "CurIncomeTime" field.</summary>
  public const int CurIncomeTimeFieldNumber = 1;
  private int curIncomeTime_;
  /// <summary>
  /// 挂机时间-分钟
  /// </summary>
  public int CurIncomeTime {
    get { return curIncomeTime_; }
    set {
      curIncomeTime_ = value;
    }
  }

  /// <summary>Field number for the "Blueprints" field.</summary>
  public const int BlueprintsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2). Each PrintData is written as its own
  /// length-delimited record, one per list element.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dortario.PB.PrintData> _repeated_blueprints_codec
      = pb::FieldCodec.ForMessage(18, global::Dortario.PB.PrintData.Parser);
  private readonly pbc::RepeatedField<global::Dortario.PB.PrintData> blueprints_ = new pbc::RepeatedField<global::Dortario.PB.PrintData>();
  /// <summary>
  /// 剩余蓝图
  /// </summary>
  public pbc::RepeatedField<global::Dortario.PB.PrintData> Blueprints {
    get { return blueprints_; }
  }

  /// <summary>Field number for the "Props" field.</summary>
  public const int PropsFieldNumber = 3;
  /// <summary>
  /// Each map entry is encoded as a small message under tag 26 (field 3, wire type 2). Inside it,
  /// the key is varint field 1 (tag 8) and the value is 64-bit field 2 (tag 17 = 2 &lt;&lt; 3 | 1).
  /// </summary>
  private static readonly pbc::MapField<int, double>.Codec _map_props_codec
      = new pbc::MapField<int, double>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForDouble(17), 26);
  private readonly pbc::MapField<int, double> props_ = new pbc::MapField<int, double>();
  /// <summary>
  /// 道具
  /// </summary>
  public pbc::MapField<int, double> Props {
    get { return props_; }
  }

  /// <summary>Field number for the "TodayUseDiamondCount" field.</summary>
  public const int TodayUseDiamondCountFieldNumber = 4;
  private int todayUseDiamondCount_;
  /// <summary>
  /// 今日使用的钻石数
  /// </summary>
  public int TodayUseDiamondCount {
    get { return todayUseDiamondCount_; }
    set {
      todayUseDiamondCount_ = value;
    }
  }


  /// <summary>
  /// The factory builds an empty message for parsing to fill. The same parser instance is handed to
  /// the reflection registration above.
  /// </summary>
  private static readonly pb::MessageParser<BattleAFKIncomeData> _parser = new pb::MessageParser<BattleAFKIncomeData>(() => new BattleAFKIncomeData());
  public static pb::MessageParser<BattleAFKIncomeData> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is used because this is the only message type registered for this file.
    get { return global::Dortario.PB.BattleAFKIncomeDataReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public BattleAFKIncomeData() {
  }

  /// <summary>
  /// Makes a deep copy: both collections are cloned and the unknown fields copied, so changes to
  /// the copy never reach other.
  /// </summary>
  public BattleAFKIncomeData(BattleAFKIncomeData other) : this() {
    curIncomeTime_ = other.curIncomeTime_;
    blueprints_ = other.blueprints_.Clone();
    props_ = other.props_.Clone();
    todayUseDiamondCount_ = other.todayUseDiamondCount_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public BattleAFKIncomeData Clone() {
    return new BattleAFKIncomeData(this);
  }

  public override bool Equals(object other) {
    return Equals(other as BattleAFKIncomeData);
  }

  /// <summary>
  /// Compares field by field. Blueprints must match element by element and in order, Props by keys
  /// and values, and unknown fields as well, so two messages that differ only in an unrecognized
  /// field are unequal.
  /// </summary>
  public bool Equals(BattleAFKIncomeData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CurIncomeTime != other.CurIncomeTime) return false;
    if(!blueprints_.Equals(other.blueprints_)) return false;
    if (!Props.Equals(other.Props)) return false;
    if (TodayUseDiamondCount != other.TodayUseDiamondCount) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Default scalars are skipped, and the parts are combined with XOR starting from 1. Equal
  /// messages always hash equal, but XOR lets different messages collide: CurIncomeTime 5 with
  /// TodayUseDiamondCount 3 hashes the same as 3 with 5.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (CurIncomeTime != 0) hash ^= CurIncomeTime.GetHashCode();
    hash ^= blueprints_.GetHashCode();
    hash ^= Props.GetHashCode();
    if (TodayUseDiamondCount != 0) hash ^= TodayUseDiamondCount.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    // Produces JSON text for logs and debugging; this is not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Proto3 omits zero scalars: a CurIncomeTime of 0 writes nothing and reads back as 0. Tag 8 is
    // field 1 as a varint (1 << 3 | 0).
    if (CurIncomeTime != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CurIncomeTime);
    }
    blueprints_.WriteTo(ref output, _repeated_blueprints_codec);
    props_.WriteTo(ref output, _map_props_codec);
    if (TodayUseDiamondCount != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(TodayUseDiamondCount);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must stay in step with InternalWriteTo. For example, CurIncomeTime 300 costs 1 tag byte plus 2
  /// varint bytes, 3 in all. A negative value costs 1 + 10, because int32 varints are sign-extended
  /// to 64 bits.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (CurIncomeTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurIncomeTime);
    }
    size += blueprints_.CalculateSize(_repeated_blueprints_codec);
    size += props_.CalculateSize(_map_props_codec);
    if (TodayUseDiamondCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayUseDiamondCount);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A null other is ignored. Scalars are copied only when other's value is non-zero, so a merge
  /// can never reset a field to 0. Blueprints entries are appended after the existing ones, and
  /// Props entries overwrite values with the same key.
  /// </summary>
  public void MergeFrom(BattleAFKIncomeData other) {
    if (other == null) {
      return;
    }
    if (other.CurIncomeTime != 0) {
      CurIncomeTime = other.CurIncomeTime;
    }
    blueprints_.Add(other.blueprints_);
    props_.MergeFrom(other.props_);
    if (other.TodayUseDiamondCount != 0) {
      TodayUseDiamondCount = other.TodayUseDiamondCount;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A tag whose low three bits are 4 is an
  /// end-group marker, so parsing of this message stops there and control returns to the caller.
  /// </summary>
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognized tags are stored in _unknownFields, which is created on first use.
          // InternalWriteTo writes them back out, so fields this type does not know survive a
          // read-write round trip.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If this tag repeats, the later value overwrites the earlier one, so the last
          // occurrence in the input wins.
          CurIncomeTime = input.ReadInt32();
          break;
        }
        case 18: {
          // Each tag-18 record adds one PrintData, so repeated records append rather than replace.
          blueprints_.AddEntriesFrom(ref input, _repeated_blueprints_codec);
          break;
        }
        case 26: {
          // Each tag-26 record is one map entry; a key seen again overwrites the earlier value.
          props_.AddEntriesFrom(ref input, _map_props_codec);
          break;
        }
        case 32: {
          TodayUseDiamondCount = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
