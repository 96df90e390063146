/*
 * Declares three protobuf messages and registers one enum, AffixType. BlueprintData is the
 * container: counters, flags, optional Timestamps, HashSetInt and StackInt sub-messages, and four
 * int-keyed maps, two of which hold PrintData and GearData values. PrintData is four ints;
 * GearData adds an EquipQuality, a packed list of AffixType values and 64-bit percentages.
 * BlueprintData's field numbers come in groups with gaps (1–6, 21–23, 41–46, 61–70, 81), and any
 * number above 15 costs a two-byte tag on the wire.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BlueprintDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BlueprintDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChthcmNoaXZlL0JsdWVwcmludERhdGEucHJvdG8aH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8aFGFyY2hpdmUvQ29tbW9uLnByb3RvGhJhcmNo",
            "aXZlL0VudW0ucHJvdG8irQkKDUJsdWVwcmludERhdGESCgoCTHYYASABKAUS",
            "CwoDRXhwGAIgASgDEgwKBFJhbmsYAyABKAUSIwoOQ29tcGxldGVkVGFza3MY",
            "BCABKAsyCy5IYXNoU2V0SW50EhcKD0lzUmFua1VwZ3JhZGluZxgFIAEoCBI4",
            "ChRSYW5rVXBncmFkZVN0YXJ0VGltZRgGIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXASFQoNUHJvZmljaWVuY3lMdhgVIAEoBRIgChhJc1Byb2Zp",
            "Y2llbmN5THZVcGdyYWRpbmcYFiABKAgSQQodUHJvZmljaWVuY3lMdlVwZ3Jh",
            "ZGVTdGFydFRpbWUYFyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "EjIKCkJsdWVwcmludHMYKSADKAsyHi5CbHVlcHJpbnREYXRhLkJsdWVwcmlu",
            "dHNFbnRyeRIiCg9VbmlxdWVJZHNfUHJpbnQYKiABKAsyCS5TdGFja0ludBIf",
            "ChdVbmlxdWVJZEluY3JlbWVudF9QcmludBgrIAEoBRIhCgxOZXdHZXRQcmlu",
            "dHMYLCABKAsyCy5IYXNoU2V0SW50EiIKGklzRGlzYWJsZU5vdGljZVRvZGF5",
            "X1ByaW50GC0gASgIEhYKDlJhbmRvbVByaW50TnVtGC4gASgFEjYKDERyZXNz",
            "ZWRHZWFycxg9IAMoCzIgLkJsdWVwcmludERhdGEuRHJlc3NlZEdlYXJzRW50",
            "cnkSRAoTRHJlc3NlZEdlYXJzUmV2ZXJzZRg+IAMoCzInLkJsdWVwcmludERh",
            "dGEuRHJlc3NlZEdlYXJzUmV2ZXJzZUVudHJ5EigKBUdlYXJzGD8gAygLMhku",
            "Qmx1ZXByaW50RGF0YS5HZWFyc0VudHJ5EiEKDlVuaXF1ZUlkc19HZWFyGEAg",
            "ASgLMgkuU3RhY2tJbnQSHgoWVW5pcXVlSWRJbmNyZW1lbnRfR2VhchhBIAEo",
            "BRIiCg1VbmxvY2tTbG90SWRzGEIgASgLMgsuSGFzaFNldEludBIgCgtOZXdH",
            "ZXRHZWFycxhDIAEoCzILLkhhc2hTZXRJbnQSIQoZSXNEaXNhYmxlTm90aWNl",
            "VG9kYXlfR2VhchhEIAEoCBIYChBBdXRvQnVpbGRHZWFyVWlkGEUgASgFEjQK",
            "EEF1dG9CdWlsZEVuZFRpbWUYRiABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEhwKFEhhc09wZW5lZEluc3RydWN0aW9uGFEgASgIGj0KD0JsdWVw",
            "cmludHNFbnRyeRILCgNrZXkYASABKAUSGQoFdmFsdWUYAiABKAsyCi5Qcmlu",
            "dERhdGE6AjgBGjMKEURyZXNzZWRHZWFyc0VudHJ5EgsKA2tleRgBIAEoBRIN",
            "CgV2YWx1ZRgCIAEoBToCOAEaOgoYRHJlc3NlZEdlYXJzUmV2ZXJzZUVudHJ5",
            "EgsKA2tleRgBIAEoBRINCgV2YWx1ZRgCIAEoBToCOAEaNwoKR2VhcnNFbnRy",
            "eRILCgNrZXkYASABKAUSGAoFdmFsdWUYAiABKAsyCS5HZWFyRGF0YToCOAEi",
            "TwoJUHJpbnREYXRhEhAKCFVuaXF1ZUlkGAEgASgFEhMKC0JsdWVwcmludElk",
            "GAIgASgFEgoKAkx2GAMgASgFEg8KB1F1YWxpdHkYBCABKAUirgEKCEdlYXJE",
            "YXRhEhAKCFVuaXF1ZUlkGAEgASgFEg4KBkdlYXJJZBgCIAEoBRIKCgJMdhgD",
            "IAEoBRIeCgdRdWFsaXR5GAQgASgOMg0uRXF1aXBRdWFsaXR5EhsKB0FmZml4",
            "ZXMYBSADKA4yCi5BZmZpeFR5cGUSHQoVSW5jb21lQWRkaXRpb25QZXJjZW50",
            "GAYgASgDEhgKEEJ1aWxkRnJvbVByaW50SWQYByABKAUqpwIKCUFmZml4VHlw",
            "ZRISCg5BZmZpeFR5cGVfTm9uZRAAEiAKHEFmZml4VHlwZV9QbGF5ZXJXb3Jr",
            "U3BlZWRBZGQQARIgChxBZmZpeFR5cGVfUGxheWVyTW92ZVNwZWVkQWRkEAIS",
            "HwobQWZmaXhUeXBlX1BsYXllck1ha2VQZXJmZWN0EAMSIwofQWZmaXhUeXBl",
            "X1BsYXllck1ha2VJbW1lZGlhdGVseRAEEh0KGUFmZml4VHlwZV9BbGxXb3Jr",
            "U3BlZWRBZGQQCxIdChlBZmZpeFR5cGVfQWxsTW92ZVNwZWVkQWRkEAwSHAoY",
            "QWZmaXhUeXBlX0FsbE1ha2VQZXJmZWN0EA0SIAocQWZmaXhUeXBlX0FsbE1h",
            "a2VJbW1lZGlhdGVseRAOQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // Passing typeof(AffixType) in the first slot registers the file's one top-level enum.
      // Messages follow by position as BlueprintData, PrintData and GearData, so this order must
      // match the descriptor. BlueprintData's four null nested slots stand for its four map entry
      // types. Reading the three dependency descriptors first initializes their reflection
      // classes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Dortario.PB.CommonReflection.Descriptor, global::Dortario.PB.EnumReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Dortario.PB.AffixType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BlueprintData), global::Dortario.PB.BlueprintData.Parser, new[]{ "Lv", "Exp", "Rank", "CompletedTasks", "IsRankUpgrading", "RankUpgradeStartTime", "ProficiencyLv", "IsProficiencyLvUpgrading", "ProficiencyLvUpgradeStartTime", "Blueprints", "UniqueIdsPrint", "UniqueIdIncrementPrint", "NewGetPrints", "IsDisableNoticeTodayPrint", "RandomPrintNum", "DressedGears", "DressedGearsReverse", "Gears", "UniqueIdsGear", "UniqueIdIncrementGear", "UnlockSlotIds", "NewGetGears", "IsDisableNoticeTodayGear", "AutoBuildGearUid", "AutoBuildEndTime", "HasOpenedInstruction" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.PrintData), global::Dortario.PB.PrintData.Parser, new[]{ "UniqueId", "BlueprintId", "Lv", "Quality" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GearData), global::Dortario.PB.GearData.Parser, new[]{ "UniqueId", "GearId", "Lv", "Quality", "Affixes", "IncomeAdditionPercent", "BuildFromPrintId" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///存档-图纸系统相关
/// </summary>
public sealed partial class BlueprintData : pb::IMessage<BlueprintData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "Lv" field.</summary>
  public const int LvFieldNumber = 1;
  private int lv_;
  public int Lv {
    get { return lv_; }
    set {
      lv_ = value;
    }
  }

  /// <summary>Field number for the "Exp" field.</summary>
  public const int ExpFieldNumber = 2;
  /// <summary>
  /// A 64-bit value, unlike the 32-bit ints beside it, so its varint can take up to 10 bytes.
  /// </summary>
  private long exp_;
  public long Exp {
    get { return exp_; }
    set {
      exp_ = value;
    }
  }

  /// <summary>Field number for the "Rank" field.</summary>
  public const int RankFieldNumber = 3;
  private int rank_;
  public int Rank {
    get { return rank_; }
    set {
      rank_ = value;
    }
  }

  /// <summary>Field number for the "CompletedTasks" field.</summary>
  public const int CompletedTasksFieldNumber = 4;
  /// <summary>
  /// This field and the other HashSetInt and StackInt fields below are message-typed: each starts
  /// null, and its setter stores the given instance without copying.
  /// </summary>
  private global::Dortario.PB.HashSetInt completedTasks_;
  public global::Dortario.PB.HashSetInt CompletedTasks {
    get { return completedTasks_; }
    set {
      completedTasks_ = value;
    }
  }

  /// <summary>Field number for the "IsRankUpgrading" field.</summary>
  public const int IsRankUpgradingFieldNumber = 5;
  /// <summary>
  /// IsRankUpgrading and RankUpgradeStartTime are separate fields that the setters do not tie
  /// together, so the flag can be true while the Timestamp is still null.
  /// </summary>
  private bool isRankUpgrading_;
  public bool IsRankUpgrading {
    get { return isRankUpgrading_; }
    set {
      isRankUpgrading_ = value;
    }
  }

  /// <summary>Field number for the "RankUpgradeStartTime" field.</summary>
  public const int RankUpgradeStartTimeFieldNumber = 6;
  private global::Google.Protobuf.WellKnownTypes.Timestamp rankUpgradeStartTime_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp RankUpgradeStartTime {
    get { return rankUpgradeStartTime_; }
    set {
      rankUpgradeStartTime_ = value;
    }
  }

  /// <summary>Field number for the "ProficiencyLv" field.</summary>
  public const int ProficiencyLvFieldNumber = 21;
  /// <summary>
  /// Field numbers jump from 6 to 21 here. Because 21 exceeds 15, this field's tag takes two bytes
  /// (21 &lt;&lt; 3 = 168).
  /// </summary>
  private int proficiencyLv_;
  /// <summary>
  /// 精通等级
  /// </summary>
  public int ProficiencyLv {
    get { return proficiencyLv_; }
    set {
      proficiencyLv_ = value;
    }
  }

  /// <summary>Field number for the "IsProficiencyLvUpgrading" field.</summary>
  public const int IsProficiencyLvUpgradingFieldNumber = 22;
  /// <summary>
  /// Like the rank pair above, this flag and ProficiencyLvUpgradeStartTime are set independently;
  /// either can change without the other.
  /// </summary>
  private bool isProficiencyLvUpgrading_;
  /// <summary>
  /// 是否精通等级制作中 不是增量更新全量更新
  /// </summary>
  public bool IsProficiencyLvUpgrading {
    get { return isProficiencyLvUpgrading_; }
    set {
      isProficiencyLvUpgrading_ = value;
    }
  }

  /// <summary>Field number for the "ProficiencyLvUpgradeStartTime" field.</summary>
  public const int ProficiencyLvUpgradeStartTimeFieldNumber = 23;
  private global::Google.Protobuf.WellKnownTypes.Timestamp proficiencyLvUpgradeStartTime_;
  /// <summary>
  /// 升级的开始时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp ProficiencyLvUpgradeStartTime {
    get { return proficiencyLvUpgradeStartTime_; }
    set {
      proficiencyLvUpgradeStartTime_ = value;
    }
  }

  /// <summary>Field number for the "Blueprints" field.</summary>
  public const int BlueprintsFieldNumber = 41;
  /// <summary>
  /// Map codec under tag 330 (41 &lt;&lt; 3 | 2), a two-byte tag. Each entry holds an int key as
  /// field 1 (tag 8) and a PrintData as nested field 2 (tag 18).
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.PrintData>.Codec _map_blueprints_codec
      = new pbc::MapField<int, global::Dortario.PB.PrintData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.PrintData.Parser), 330);
  /// <summary>
  /// Readonly and created once; entries change through Blueprints, and Add on an existing key
  /// throws while the indexer replaces the value.
  /// </summary>
  private readonly pbc::MapField<int, global::Dortario.PB.PrintData> blueprints_ = new pbc::MapField<int, global::Dortario.PB.PrintData>();
  public pbc::MapField<int, global::Dortario.PB.PrintData> Blueprints {
    get { return blueprints_; }
  }

  /// <summary>Field number for the "UniqueIdsPrint" field.</summary>
  public const int UniqueIdsPrintFieldNumber = 42;
  private global::Dortario.PB.StackInt uniqueIdsPrint_;
  /// <summary>
  /// 已领取过的唯一ID
  /// </summary>
  public global::Dortario.PB.StackInt UniqueIdsPrint {
    get { return uniqueIdsPrint_; }
    set {
      uniqueIdsPrint_ = value;
    }
  }

  /// <summary>Field number for the "UniqueIdIncrement_Print" field.</summary>
  public const int UniqueIdIncrementPrintFieldNumber = 43;
  private int uniqueIdIncrementPrint_;
  /// <summary>
  /// 唯一ID 涨幅
  /// </summary>
  public int UniqueIdIncrementPrint {
    get { return uniqueIdIncrementPrint_; }
    set {
      uniqueIdIncrementPrint_ = value;
    }
  }

  /// <summary>Field number for the "NewGetPrints" field.</summary>
  public const int NewGetPrintsFieldNumber = 44;
  private global::Dortario.PB.HashSetInt newGetPrints_;
  /// <summary>
  /// 新获得的图纸
  /// </summary>
  public global::Dortario.PB.HashSetInt NewGetPrints {
    get { return newGetPrints_; }
    set {
      newGetPrints_ = value;
    }
  }

  /// <summary>Field number for the "IsDisableNoticeToday_Print" field.</summary>
  public const int IsDisableNoticeTodayPrintFieldNumber = 45;
  private bool isDisableNoticeTodayPrint_;
  public bool IsDisableNoticeTodayPrint {
    get { return isDisableNoticeTodayPrint_; }
    set {
      isDisableNoticeTodayPrint_ = value;
    }
  }

  /// <summary>Field number for the "RandomPrintNum" field.</summary>
  public const int RandomPrintNumFieldNumber = 46;
  /// <summary>
  /// An int counter whose setter stores any value, with no bound; 0 is the default and reads back
  /// the same as unset.
  /// </summary>
  private int randomPrintNum_;
  /// <summary>
  /// 随机打印次数 保底计数
  /// </summary>
  public int RandomPrintNum {
    get { return randomPrintNum_; }
    set {
      randomPrintNum_ = value;
    }
  }

  /// <summary>Field number for the "DressedGears" field.</summary>
  public const int DressedGearsFieldNumber = 61;
  /// <summary>
  /// Tag 490 = 61 &lt;&lt; 3 | 2, and both key and value are varints (tags 8 and 16). This codec is
  /// private, while the one for DressedGearsReverse is internal, so only the latter is reachable
  /// elsewhere in the assembly.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_dressedGears_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 490);
  private readonly pbc::MapField<int, int> dressedGears_ = new pbc::MapField<int, int>();
  /// <summary>
  /// 已穿戴的机器体 key： 穿戴位置 ， value： 装备唯一id
  /// </summary>
  public pbc::MapField<int, int> DressedGears {
    get { return dressedGears_; }
  }

  /// <summary>Field number for the "DressedGearsReverse" field.</summary>
  public const int DressedGearsReverseFieldNumber = 62;
  /// <summary>
  /// Same entry layout as DressedGears, under tag 498 (62 &lt;&lt; 3 | 2). It is a separate map
  /// from DressedGears, stored and serialized on its own.
  /// </summary>
  internal static readonly pbc::MapField<int, int>.Codec _map_dressedGearsReverse_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 498);
  private readonly pbc::MapField<int, int> dressedGearsReverse_ = new pbc::MapField<int, int>();
  /// <summary>
  /// 已穿戴的机器体 反向 key ：装备唯一id， value ：穿戴位置
  /// </summary>
  public pbc::MapField<int, int> DressedGearsReverse {
    get { return dressedGearsReverse_; }
  }

  /// <summary>Field number for the "Gears" field.</summary>
  public const int GearsFieldNumber = 63;
  /// <summary>
  /// Tag 506 = 63 &lt;&lt; 3 | 2. Values are GearData messages written as nested field 2 (tag 18)
  /// inside each entry.
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.GearData>.Codec _map_gears_codec
      = new pbc::MapField<int, global::Dortario.PB.GearData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.GearData.Parser), 506);
  /// <summary>
  /// Readonly and created once; entries are changed through Gears, never by replacing the map.
  /// </summary>
  private readonly pbc::MapField<int, global::Dortario.PB.GearData> gears_ = new pbc::MapField<int, global::Dortario.PB.GearData>();
  /// <summary>
  /// 所有的机器本体。 key：机器本体UID(出现位置内的 唯一ID)   value ： 机器体
  /// </summary>
  public pbc::MapField<int, global::Dortario.PB.GearData> Gears {
    get { return gears_; }
  }

  /// <summary>Field number for the "UniqueIdsGear" field.</summary>
  public const int UniqueIdsGearFieldNumber = 64;
  private global::Dortario.PB.StackInt uniqueIdsGear_;
  /// <summary>
  /// 已领取过的唯一ID
  /// </summary>
  public global::Dortario.PB.StackInt UniqueIdsGear {
    get { return uniqueIdsGear_; }
    set {
      uniqueIdsGear_ = value;
    }
  }

  /// <summary>Field number for the "UniqueIdIncrement_Gear" field.</summary>
  public const int UniqueIdIncrementGearFieldNumber = 65;
  private int uniqueIdIncrementGear_;
  /// <summary>
  /// 唯一ID 涨幅
  /// </summary>
  public int UniqueIdIncrementGear {
    get { return uniqueIdIncrementGear_; }
    set {
      uniqueIdIncrementGear_ = value;
    }
  }

  /// <summary>Field number for the "UnlockSlotIds" field.</summary>
  public const int UnlockSlotIdsFieldNumber = 66;
  private global::Dortario.PB.HashSetInt unlockSlotIds_;
  /// <summary>
  /// 已解锁的插槽ID, 表格的相关数据做逻辑处理
  /// </summary>
  public global::Dortario.PB.HashSetInt UnlockSlotIds {
    get { return unlockSlotIds_; }
    set {
      unlockSlotIds_ = value;
    }
  }

  /// <summary>Field number for the "NewGetGears" field.</summary>
  public const int NewGetGearsFieldNumber = 67;
  private global::Dortario.PB.HashSetInt newGetGears_;
  /// <summary>
  /// 新获得的机器本体
  /// </summary>
  public global::Dortario.PB.HashSetInt NewGetGears {
    get { return newGetGears_; }
    set {
      newGetGears_ = value;
    }
  }

  /// <summary>Field number for the "IsDisableNoticeToday_Gear" field.</summary>
  public const int IsDisableNoticeTodayGearFieldNumber = 68;
  private bool isDisableNoticeTodayGear_;
  public bool IsDisableNoticeTodayGear {
    get { return isDisableNoticeTodayGear_; }
    set {
      isDisableNoticeTodayGear_ = value;
    }
  }

  /// <summary>Field number for the "AutoBuildGearUid" field.</summary>
  public const int AutoBuildGearUidFieldNumber = 69;
  /// <summary>
  /// A 0 uid is the proto3 default, so under proto3 rules it is not written and cannot be told
  /// apart from unset. AutoBuildEndTime below is an independent optional Timestamp.
  /// </summary>
  private int autoBuildGearUid_;
  /// <summary>
  /// 自动制作的机器体 UID
  /// </summary>
  public int AutoBuildGearUid {
    get { return autoBuildGearUid_; }
    set {
      autoBuildGearUid_ = value;
    }
  }

  /// <summary>Field number for the "AutoBuildEndTime" field.</summary>
  public const int AutoBuildEndTimeFieldNumber = 70;
  private global::Google.Protobuf.WellKnownTypes.Timestamp autoBuildEndTime_;
  /// <summary>
  /// 自动制作的结束时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp AutoBuildEndTime {
    get { return autoBuildEndTime_; }
    set {
      autoBuildEndTime_ = value;
    }
  }

  /// <summary>Field number for the "HasOpenedInstruction" field.</summary>
  public const int HasOpenedInstructionFieldNumber = 81;
  /// <summary>
  /// Field 81 needs a two-byte tag: 81 &lt;&lt; 3 = 648, which takes 2 varint bytes.
  /// </summary>
  private bool hasOpenedInstruction_;
  /// <summary>
  /// 已打开过机甲图鉴
  /// </summary>
  public bool HasOpenedInstruction {
    get { return hasOpenedInstruction_; }
    set {
      hasOpenedInstruction_ = value;
    }
  }

}
  /// <summary>
/// 图纸-打印信息
/// 图纸定义 玩家用于打印机器本体的文档
/// </summary>
    public sealed partial class PrintData : pb::IMessage<PrintData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "UniqueId" field.</summary>
  public const int UniqueIdFieldNumber = 1;
  /// <summary>
  /// All four PrintData fields are plain ints. Quality here is an int, while GearData.Quality uses
  /// the EquipQuality enum.
  /// </summary>
  private int uniqueId_;
  /// <summary>
  /// 唯一ID 用于 列表的 图纸值对应
  /// </summary>
  public int UniqueId {
    get { return uniqueId_; }
    set {
      uniqueId_ = value;
    }
  }

  /// <summary>Field number for the "BlueprintId" field.</summary>
  public const int BlueprintIdFieldNumber = 2;
  private int blueprintId_;
  /// <summary>
  /// 打印图纸Id Id查 BD Blueprint_BlueprintTable
  /// </summary>
  public int BlueprintId {
    get { return blueprintId_; }
    set {
      blueprintId_ = value;
    }
  }

  /// <summary>Field number for the "Lv" field.</summary>
  public const int LvFieldNumber = 3;
  private int lv_;
  public int Lv {
    get { return lv_; }
    set {
      lv_ = value;
    }
  }

  /// <summary>Field number for the "Quality" field.</summary>
  public const int QualityFieldNumber = 4;
  private int quality_;
  /// <summary>
  /// 品质
  /// </summary>
  public int Quality {
    get { return quality_; }
    set {
      quality_ = value;
    }
  }

}
  /// <summary>
/// 图纸-机器本体
/// </summary>
    public sealed partial class GearData : pb::IMessage<GearData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "UniqueId" field.</summary>
  public const int UniqueIdFieldNumber = 1;
  private int uniqueId_;
  /// <summary>
  /// 唯一ID 用于 列表的 机器本体值对应
  /// </summary>
  public int UniqueId {
    get { return uniqueId_; }
    set {
      uniqueId_ = value;
    }
  }

  /// <summary>Field number for the "GearId" field.</summary>
  public const int GearIdFieldNumber = 2;
  private int gearId_;
  /// <summary>
  /// 表的GearId 用于查表 BD Gear_Table 和 Gear_Append_Table
  /// </summary>
  public int GearId {
    get { return gearId_; }
    set {
      gearId_ = value;
    }
  }

  /// <summary>Field number for the "Lv" field.</summary>
  public const int LvFieldNumber = 3;
  private int lv_;
  public int Lv {
    get { return lv_; }
    set {
      lv_ = value;
    }
  }

  /// <summary>Field number for the "Quality" field.</summary>
  public const int QualityFieldNumber = 4;
  /// <summary>
  /// Defaults to EquipQuality.QualityBlue, so a new GearData reads as that quality until assigned.
  /// </summary>
  private global::Dortario.PB.EquipQuality quality_ = global::Dortario.PB.EquipQuality.QualityBlue;
  public global::Dortario.PB.EquipQuality Quality {
    get { return quality_; }
    set {
      quality_ = value;
    }
  }

  /// <summary>Field number for the "Affixes" field.</summary>
  public const int AffixesFieldNumber = 5;
  /// <summary>
  /// Tag 42 = 5 &lt;&lt; 3 | 2 marks the enum list as packed. Values cross the wire as ints through
  /// the two lambdas. Casting an int to AffixType does not check that a named member exists, so
  /// numbers unknown to this build are kept as plain enum values.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dortario.PB.AffixType> _repeated_affixes_codec
      = pb::FieldCodec.ForEnum(42, x => (int) x, x => (global::Dortario.PB.AffixType) x);
  /// <summary>
  /// A list, so it keeps order and the same AffixType may appear more than once.
  /// </summary>
  private readonly pbc::RepeatedField<global::Dortario.PB.AffixType> affixes_ = new pbc::RepeatedField<global::Dortario.PB.AffixType>();
  /// <summary>
  /// 图纸的具体组件 用对应组件 Table的 index 查相关词缀
  /// </summary>
  public pbc::RepeatedField<global::Dortario.PB.AffixType> Affixes {
    get { return affixes_; }
  }

  /// <summary>Field number for the "IncomeAdditionPercent" field.</summary>
  public const int IncomeAdditionPercentFieldNumber = 6;
  /// <summary>
  /// A 64-bit percentage. The setter applies no range check, so negative values and values over 100
  /// are stored as given.
  /// </summary>
  private long incomeAdditionPercent_;
  /// <summary>
  /// 产出附加数量百分比 0 就是 不增加
  /// </summary>
  public long IncomeAdditionPercent {
    get { return incomeAdditionPercent_; }
    set {
      incomeAdditionPercent_ = value;
    }
  }

  /// <summary>Field number for the "BuildFromPrintId" field.</summary>
  public const int BuildFromPrintIdFieldNumber = 7;
  /// <summary>
  /// An int stored as given; 0 is the default and under proto3 rules reads back the same as unset.
  /// </summary>
  private int buildFromPrintId_;
  public int BuildFromPrintId {
    get { return buildFromPrintId_; }
    set {
      buildFromPrintId_ = value;
    }
  }

}
  #endregion

}

#endregion Designer generated code
