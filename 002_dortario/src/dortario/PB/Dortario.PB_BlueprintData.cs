/*
 * Stores one saved record of blueprint and gear progress as a Protocol Buffers message, and
 * converts it to and from the protobuf wire format. Scalars, nested messages (HashSetInt,
 * StackInt, Timestamp) and three int-keyed maps sit in private fields behind properties. WriteTo,
 * CalculateSize and both MergeFrom overloads walk the same fields in ascending field-number order
 * with the same tags, so a change to one field must be made in each of them. Parser builds an
 * empty instance and fills it from a stream, while OnCreate supplies starting values for a new
 * record. Tags the reader does not know are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Messages
public sealed partial class BlueprintData : global::Dortario.Framework.IBaseData, pb::IMessage<global::Dortario.PB.BlueprintData>
    , pb::IMessage
    , global::System.IEquatable<global::Dortario.PB.BlueprintData>
    , pb::IDeepCloneable<global::Dortario.PB.BlueprintData>
{
  /// <summary>
  /// This shared parser's factory creates a blank instance for each parse. That constructor runs
  /// only OnConstruction, not OnCreate, so a field absent from the input stays at 0, false or its
  /// field initialiser instead of taking an OnCreate value.
  /// </summary>
  private static readonly pb::MessageParser<BlueprintData> _parser = new pb::MessageParser<BlueprintData>(() => new BlueprintData());
  /// <summary>
  /// Holds wire data whose tags this class does not recognise. It stays null until such a tag is
  /// read or merged in, and WriteTo emits it last, so it survives a read-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<BlueprintData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks by position the first message type in BlueprintDataReflection's file descriptor, so
    // the order of message types there decides which descriptor this returns.
    get { return BlueprintDataReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // This explicit implementation serves callers that hold the object as pb::IMessage. It
    // forwards to the static Descriptor, so both report the same descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlueprintData() {
    // Every constructor reaches this call, including the copy constructor through its this()
    // chain.
    OnConstruction();
  }

  /// <summary>
  /// This is a partial hook with no body here. If no other part of the class supplies one, C#
  /// removes the call entirely.
  /// </summary>
  partial void OnConstruction();

  /// <summary>
  /// The copy constructor copies each field of other: value fields by assignment, nested messages
  /// and maps through their own Clone. Later changes to the copy's sets, stacks, timestamps or maps
  /// therefore do not reach other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlueprintData(BlueprintData other) : this() {
    lv_ = other.lv_;
    exp_ = other.exp_;
    rank_ = other.rank_;
    // The null check is needed because the property setters accept null. A null message field
    // stays null in the copy; no new instance replaces it.
    completedTasks_ = other.completedTasks_ != null ? other.completedTasks_.Clone() : null;
    isRankUpgrading_ = other.isRankUpgrading_;
    rankUpgradeStartTime_ = other.rankUpgradeStartTime_ != null ? other.rankUpgradeStartTime_.Clone() : null;
    proficiencyLv_ = other.proficiencyLv_;
    isProficiencyLvUpgrading_ = other.isProficiencyLvUpgrading_;
    proficiencyLvUpgradeStartTime_ = other.proficiencyLvUpgradeStartTime_ != null ? other.proficiencyLvUpgradeStartTime_.Clone() : null;
    // Maps have no setter and are created with the object, so they are never null and need no
    // check before Clone.
    blueprints_ = other.blueprints_.Clone();
    uniqueIdsPrint_ = other.uniqueIdsPrint_ != null ? other.uniqueIdsPrint_.Clone() : null;
    uniqueIdIncrementPrint_ = other.uniqueIdIncrementPrint_;
    newGetPrints_ = other.newGetPrints_ != null ? other.newGetPrints_.Clone() : null;
    isDisableNoticeTodayPrint_ = other.isDisableNoticeTodayPrint_;
    randomPrintNum_ = other.randomPrintNum_;
    dressedGears_ = other.dressedGears_.Clone();
    dressedGearsReverse_ = other.dressedGearsReverse_.Clone();
    gears_ = other.gears_.Clone();
    uniqueIdsGear_ = other.uniqueIdsGear_ != null ? other.uniqueIdsGear_.Clone() : null;
    uniqueIdIncrementGear_ = other.uniqueIdIncrementGear_;
    unlockSlotIds_ = other.unlockSlotIds_ != null ? other.unlockSlotIds_.Clone() : null;
    newGetGears_ = other.newGetGears_ != null ? other.newGetGears_.Clone() : null;
    isDisableNoticeTodayGear_ = other.isDisableNoticeTodayGear_;
    autoBuildGearUid_ = other.autoBuildGearUid_;
    autoBuildEndTime_ = other.autoBuildEndTime_ != null ? other.autoBuildEndTime_.Clone() : null;
    hasOpenedInstruction_ = other.hasOpenedInstruction_;
    // The static UnknownFieldSet.Clone is used because _unknownFields may be null when nothing
    // unknown was ever read.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>
  /// Returns a new instance built by the copy constructor, so its nested messages and maps are
  /// separate objects from this one's.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlueprintData Clone() {
    return new BlueprintData(this);
  }

  /// <summary>
  /// Returns one fixed string for every instance, so all BlueprintData records share the same key.
  /// </summary>
  public override string GetSaveKey() { return "BlueprintData";  }
  /// <summary>
  /// Sets the starting values for a fresh record: Lv, Rank and ProficiencyLv start at 1, and both
  /// id counters start at 1. Exp, the flags, the sets and the maps keep their defaults. Because
  /// these values are non-zero, WriteTo writes them, whereas a parsed record that lacks them reads
  /// back as 0.
  /// </summary>
  public override void OnCreate() {
    Lv = 1;
    Rank = 1;
    // Both upgrade start times take the current value of GameEntity.DateTime.Now, converted by
    // ToTimeStramp. This replaces the empty Timestamps from the field initialisers.
    RankUpgradeStartTime = GameEntity.DateTime.Now.ToTimeStramp();
    ProficiencyLv = 1;
    ProficiencyLvUpgradeStartTime = GameEntity.DateTime.Now.ToTimeStramp();
    UniqueIdIncrementPrint = 1;
    UniqueIdIncrementGear = 1;
  }

  /// <summary>Field number for the "lv" field.</summary>
  public const int LvFieldNumber = 1;
  /// <summary>
  /// This is a plain proto3 int32. The value 0 is its default and is neither written nor merged, so
  /// on the wire 0 can't be told apart from an absent field.
  /// </summary>
  private int lv_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Lv {
    get { return lv_; }
    set {
      lv_ = value;
    }
  }

  /// <summary>Field number for the "exp" field.</summary>
  public const int ExpFieldNumber = 2;
  /// <summary>
  /// This int64 is written under tag 16 (field 2 shifted left three bits, wire type 0 for varint).
  /// </summary>
  private long exp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long Exp {
    get { return exp_; }
    set {
      exp_ = value;
    }
  }

  /// <summary>Field number for the "rank" field.</summary>
  public const int RankFieldNumber = 3;
  private int rank_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Rank {
    get { return rank_; }
    set {
      rank_ = value;
    }
  }

  /// <summary>Field number for the "completedTasks" field.</summary>
  public const int CompletedTasksFieldNumber = 4;
  /// <summary>
  /// This nested message starts as an empty instance. Because it starts non-null, it is written on
  /// every save even when empty. Setting it to null through the setter drops the field from the
  /// output.
  /// </summary>
  private HashSetInt completedTasks_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt CompletedTasks {
    get { return completedTasks_; }
    set {
      completedTasks_ = value;
    }
  }

  /// <summary>Field number for the "isRankUpgrading" field.</summary>
  public const int IsRankUpgradingFieldNumber = 5;
  private bool isRankUpgrading_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsRankUpgrading {
    get { return isRankUpgrading_; }
    set {
      isRankUpgrading_ = value;
    }
  }

  /// <summary>Field number for the "rankUpgradeStartTime" field.</summary>
  public const int RankUpgradeStartTimeFieldNumber = 6;
  /// <summary>
  /// The Timestamp starts empty, not null, so it is always written unless set to null. OnCreate
  /// replaces it with the current time.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp rankUpgradeStartTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp RankUpgradeStartTime {
    get { return rankUpgradeStartTime_; }
    set {
      rankUpgradeStartTime_ = value;
    }
  }

  /// <summary>Field number for the "proficiencyLv" field.</summary>
  public const int ProficiencyLvFieldNumber = 21;
  /// <summary>
  /// Field numbers from 16 up need a two-byte tag. That is why the writes and size terms for this
  /// field and all later ones count 2 rather than 1 for the tag.
  /// </summary>
  private int proficiencyLv_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ProficiencyLv {
    get { return proficiencyLv_; }
    set {
      proficiencyLv_ = value;
    }
  }

  /// <summary>Field number for the "isProficiencyLvUpgrading" field.</summary>
  public const int IsProficiencyLvUpgradingFieldNumber = 22;
  private bool isProficiencyLvUpgrading_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsProficiencyLvUpgrading {
    get { return isProficiencyLvUpgrading_; }
    set {
      isProficiencyLvUpgrading_ = value;
    }
  }

  /// <summary>Field number for the "proficiencyLvUpgradeStartTime" field.</summary>
  public const int ProficiencyLvUpgradeStartTimeFieldNumber = 23;
  private global::Google.Protobuf.WellKnownTypes.Timestamp proficiencyLvUpgradeStartTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ProficiencyLvUpgradeStartTime {
    get { return proficiencyLvUpgradeStartTime_; }
    set {
      proficiencyLvUpgradeStartTime_ = value;
    }
  }

  /// <summary>Field number for the "blueprints" field.</summary>
  public const int BlueprintsFieldNumber = 41;
  /// <summary>
  /// In the blueprints codec, each map entry becomes its own length-delimited record under tag 330
  /// (41 &lt;&lt; 3 | 2). Inside each record, the int32 key sits under tag 8 (entry field 1,
  /// varint) and the PrintData value under tag 18 (entry field 2, length-delimited).
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.PrintData>.Codec _map_blueprints_codec
      = new pbc::MapField<int, global::Dortario.PB.PrintData>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForMessage(18, global::Dortario.PB.PrintData.Parser), 330);
  /// <summary>
  /// The map is readonly and has no setter, so callers change its contents but never the map
  /// itself, and it is never null.
  /// </summary>
  private readonly pbc::MapField<int, global::Dortario.PB.PrintData> blueprints_ = new pbc::MapField<int, global::Dortario.PB.PrintData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::Dortario.PB.PrintData> Blueprints {
    get { return blueprints_; }
  }

  /// <summary>Field number for the "uniqueIdsPrint" field.</summary>
  public const int UniqueIdsPrintFieldNumber = 42;
  /// <summary>
  /// The read, write, merge and clone code null-check this StackInt and create it on demand, as
  /// they do the other nested messages.
  /// </summary>
  private StackInt uniqueIdsPrint_ = new StackInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StackInt UniqueIdsPrint {
    get { return uniqueIdsPrint_; }
    set {
      uniqueIdsPrint_ = value;
    }
  }

  /// <summary>Field number for the "uniqueIdIncrementPrint" field.</summary>
  public const int UniqueIdIncrementPrintFieldNumber = 43;
  private int uniqueIdIncrementPrint_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UniqueIdIncrementPrint {
    get { return uniqueIdIncrementPrint_; }
    set {
      uniqueIdIncrementPrint_ = value;
    }
  }

  /// <summary>Field number for the "newGetPrints" field.</summary>
  public const int NewGetPrintsFieldNumber = 44;
  private HashSetInt newGetPrints_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt NewGetPrints {
    get { return newGetPrints_; }
    set {
      newGetPrints_ = value;
    }
  }

  /// <summary>Field number for the "isDisableNoticeTodayPrint" field.</summary>
  public const int IsDisableNoticeTodayPrintFieldNumber = 45;
  private bool isDisableNoticeTodayPrint_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDisableNoticeTodayPrint {
    get { return isDisableNoticeTodayPrint_; }
    set {
      isDisableNoticeTodayPrint_ = value;
    }
  }

  /// <summary>Field number for the "randomPrintNum" field.</summary>
  public const int RandomPrintNumFieldNumber = 46;
  private int randomPrintNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RandomPrintNum {
    get { return randomPrintNum_; }
    set {
      randomPrintNum_ = value;
    }
  }

  /// <summary>Field number for the "dressedGears" field.</summary>
  public const int DressedGearsFieldNumber = 61;
  /// <summary>
  /// Both key and value are int32 varints, under tags 8 and 16. The entry tag 490 is 61 &lt;&lt; 3
  /// | 2.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_dressedGears_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 490);
  private readonly pbc::MapField<int, int> dressedGears_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, int> DressedGears {
    get { return dressedGears_; }
  }

  /// <summary>Field number for the "dressedGearsReverse" field.</summary>
  public const int DressedGearsReverseFieldNumber = 62;
  /// <summary>
  /// This codec has the same layout as the dressedGears codec, under entry tag 498 for field 62.
  /// Nothing in this class relates the contents of the two maps to each other.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_dressedGearsReverse_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 498);
  private readonly pbc::MapField<int, int> dressedGearsReverse_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, int> DressedGearsReverse {
    get { return dressedGearsReverse_; }
  }

  /// <summary>Field number for the "gears" field.</summary>
  public const int GearsFieldNumber = 63;
  /// <summary>
  /// Entry tag 506 is 63 &lt;&lt; 3 | 2, and the values are GearData messages read through
  /// GearData.Parser.
  /// </summary>
  private static readonly pbc::MapField<int, global::Dortario.PB.GearData>.Codec _map_gears_codec
      = new pbc::MapField<int, global::Dortario.PB.GearData>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForMessage(18, global::Dortario.PB.GearData.Parser), 506);
  private readonly pbc::MapField<int, global::Dortario.PB.GearData> gears_ = new pbc::MapField<int, global::Dortario.PB.GearData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::Dortario.PB.GearData> Gears {
    get { return gears_; }
  }

  /// <summary>Field number for the "uniqueIdsGear" field.</summary>
  public const int UniqueIdsGearFieldNumber = 64;
  private StackInt uniqueIdsGear_ = new StackInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StackInt UniqueIdsGear {
    get { return uniqueIdsGear_; }
    set {
      uniqueIdsGear_ = value;
    }
  }

  /// <summary>Field number for the "uniqueIdIncrementGear" field.</summary>
  public const int UniqueIdIncrementGearFieldNumber = 65;
  private int uniqueIdIncrementGear_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UniqueIdIncrementGear {
    get { return uniqueIdIncrementGear_; }
    set {
      uniqueIdIncrementGear_ = value;
    }
  }

  /// <summary>Field number for the "unlockSlotIds" field.</summary>
  public const int UnlockSlotIdsFieldNumber = 66;
  /// <summary>
  /// This has the same handling as CompletedTasks: a HashSetInt that starts empty and is written
  /// whenever it is non-null.
  /// </summary>
  private HashSetInt unlockSlotIds_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt UnlockSlotIds {
    get { return unlockSlotIds_; }
    set {
      unlockSlotIds_ = value;
    }
  }

  /// <summary>Field number for the "newGetGears" field.</summary>
  public const int NewGetGearsFieldNumber = 67;
  private HashSetInt newGetGears_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt NewGetGears {
    get { return newGetGears_; }
    set {
      newGetGears_ = value;
    }
  }

  /// <summary>Field number for the "isDisableNoticeTodayGear" field.</summary>
  public const int IsDisableNoticeTodayGearFieldNumber = 68;
  private bool isDisableNoticeTodayGear_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDisableNoticeTodayGear {
    get { return isDisableNoticeTodayGear_; }
    set {
      isDisableNoticeTodayGear_ = value;
    }
  }

  /// <summary>Field number for the "autoBuildGearUid" field.</summary>
  public const int AutoBuildGearUidFieldNumber = 69;
  private int autoBuildGearUid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int AutoBuildGearUid {
    get { return autoBuildGearUid_; }
    set {
      autoBuildGearUid_ = value;
    }
  }
  /// <summary>Field number for the "AutoBuildEndTime" field.</summary>
  public const int AutoBuildEndTimeFieldNumber = 70;
  /// <summary>
  /// For field 70, the tag 562 takes two bytes on the wire, 178 then 4. The field starts as an
  /// empty Timestamp, so it is written even when no end time was ever set.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp autoBuildEndTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp AutoBuildEndTime {
    get { return autoBuildEndTime_; }
    set {
      autoBuildEndTime_ = value;
    }
  }

  /// <summary>Field number for the "hasOpenedInstruction" field.</summary>
  public const int HasOpenedInstructionFieldNumber = 81;
  /// <summary>
  /// Field 81 is the highest number in the message. Its varint tag 648 goes out as the two bytes
  /// 136 and 5.
  /// </summary>
  private bool hasOpenedInstruction_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasOpenedInstruction {
    get { return hasOpenedInstruction_; }
    set {
      hasOpenedInstruction_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The cast uses as, so an argument that isn't a BlueprintData becomes null and compares
    // unequal.
    return Equals(other as global::Dortario.PB.BlueprintData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(global::Dortario.PB.BlueprintData other) {
    // Null is never equal. The reference check that follows skips the field-by-field comparison
    // when an instance is compared with itself.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Lv != other.Lv) return false;
    if (Exp != other.Exp) return false;
    if (Rank != other.Rank) return false;
    // Nested messages go through object.Equals, which treats two nulls as equal and otherwise
    // calls the message's own Equals.
    if (!object.Equals(CompletedTasks, other.CompletedTasks)) return false;
    if (IsRankUpgrading != other.IsRankUpgrading) return false;
    if (!object.Equals(RankUpgradeStartTime, other.RankUpgradeStartTime)) return false;
    if (ProficiencyLv != other.ProficiencyLv) return false;
    if (IsProficiencyLvUpgrading != other.IsProficiencyLvUpgrading) return false;
    if (!object.Equals(ProficiencyLvUpgradeStartTime, other.ProficiencyLvUpgradeStartTime)) return false;
    // Maps are compared by their entries through MapField.Equals, not by reference.
    if (!Blueprints.Equals(other.Blueprints)) return false;
    if (!object.Equals(UniqueIdsPrint, other.UniqueIdsPrint)) return false;
    if (UniqueIdIncrementPrint != other.UniqueIdIncrementPrint) return false;
    if (!object.Equals(NewGetPrints, other.NewGetPrints)) return false;
    if (IsDisableNoticeTodayPrint != other.IsDisableNoticeTodayPrint) return false;
    if (RandomPrintNum != other.RandomPrintNum) return false;
    if (!DressedGears.Equals(other.DressedGears)) return false;
    if (!DressedGearsReverse.Equals(other.DressedGearsReverse)) return false;
    if (!Gears.Equals(other.Gears)) return false;
    if (!object.Equals(UniqueIdsGear, other.UniqueIdsGear)) return false;
    if (UniqueIdIncrementGear != other.UniqueIdIncrementGear) return false;
    if (!object.Equals(UnlockSlotIds, other.UnlockSlotIds)) return false;
    if (!object.Equals(NewGetGears, other.NewGetGears)) return false;
    if (IsDisableNoticeTodayGear != other.IsDisableNoticeTodayGear) return false;
    if (AutoBuildGearUid != other.AutoBuildGearUid) return false;
    if (!object.Equals(AutoBuildEndTime, other.AutoBuildEndTime)) return false;
    if (HasOpenedInstruction != other.HasOpenedInstruction) return false;
    // Unknown fields count too, so two records with identical known fields but different
    // unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// XORs each field's hash into a seed of 1. Scalars at their default and null messages are
  /// skipped. The three maps are always mixed in, since they are never null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Lv != 0) hash ^= Lv.GetHashCode();
    if (Exp != 0L) hash ^= Exp.GetHashCode();
    if (Rank != 0) hash ^= Rank.GetHashCode();
    if (completedTasks_ != null) hash ^= CompletedTasks.GetHashCode();
    if (IsRankUpgrading != false) hash ^= IsRankUpgrading.GetHashCode();
    if (rankUpgradeStartTime_ != null) hash ^= RankUpgradeStartTime.GetHashCode();
    if (ProficiencyLv != 0) hash ^= ProficiencyLv.GetHashCode();
    if (IsProficiencyLvUpgrading != false) hash ^= IsProficiencyLvUpgrading.GetHashCode();
    if (proficiencyLvUpgradeStartTime_ != null) hash ^= ProficiencyLvUpgradeStartTime.GetHashCode();
    hash ^= Blueprints.GetHashCode();
    if (uniqueIdsPrint_ != null) hash ^= UniqueIdsPrint.GetHashCode();
    if (UniqueIdIncrementPrint != 0) hash ^= UniqueIdIncrementPrint.GetHashCode();
    if (newGetPrints_ != null) hash ^= NewGetPrints.GetHashCode();
    if (IsDisableNoticeTodayPrint != false) hash ^= IsDisableNoticeTodayPrint.GetHashCode();
    if (RandomPrintNum != 0) hash ^= RandomPrintNum.GetHashCode();
    hash ^= DressedGears.GetHashCode();
    hash ^= DressedGearsReverse.GetHashCode();
    hash ^= Gears.GetHashCode();
    if (uniqueIdsGear_ != null) hash ^= UniqueIdsGear.GetHashCode();
    if (UniqueIdIncrementGear != 0) hash ^= UniqueIdIncrementGear.GetHashCode();
    if (unlockSlotIds_ != null) hash ^= UnlockSlotIds.GetHashCode();
    if (newGetGears_ != null) hash ^= NewGetGears.GetHashCode();
    if (IsDisableNoticeTodayGear != false) hash ^= IsDisableNoticeTodayGear.GetHashCode();
    if (AutoBuildGearUid != 0) hash ^= AutoBuildGearUid.GetHashCode();
    if (autoBuildEndTime_ != null) hash ^= AutoBuildEndTime.GetHashCode();
    if (HasOpenedInstruction != false) hash ^= HasOpenedInstruction.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the record as JSON through the protobuf JsonFormatter's diagnostic mode.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Emits the fields in ascending field-number order. Each scalar is written only when it differs
  /// from its default, and each message only when it is non-null. Each map writes one entry record
  /// per key through its codec. CalculateSize must count exactly the bytes emitted here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Lv != 0) {
      // Tag 8 is 1 << 3 | 0, field 1 with the varint wire type.
      output.WriteRawTag(8);
      output.WriteInt32(Lv);
    }
    if (Exp != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(Exp);
    }
    if (Rank != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Rank);
    }
    if (completedTasks_ != null) {
      // Tag 34 is 4 << 3 | 2, the length-delimited wire type used for every nested message.
      output.WriteRawTag(34);
      output.WriteMessage(CompletedTasks);
    }
    if (IsRankUpgrading != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsRankUpgrading);
    }
    if (rankUpgradeStartTime_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(RankUpgradeStartTime);
    }
    if (ProficiencyLv != 0) {
      // Field 21 as a varint gives tag 168, which exceeds 127, so it needs two bytes. The first
      // byte is 168 & 127 = 40 with the continuation bit set, which is 168, and the second is 168
      // >> 7 = 1.
      output.WriteRawTag(168, 1);
      output.WriteInt32(ProficiencyLv);
    }
    if (IsProficiencyLvUpgrading != false) {
      output.WriteRawTag(176, 1);
      output.WriteBool(IsProficiencyLvUpgrading);
    }
    if (proficiencyLvUpgradeStartTime_ != null) {
      output.WriteRawTag(186, 1);
      output.WriteMessage(ProficiencyLvUpgradeStartTime);
    }
    // Writes nothing when the map is empty, and otherwise one tag-330 record per entry.
    blueprints_.WriteTo(output, _map_blueprints_codec);
    if (uniqueIdsPrint_ != null) {
      output.WriteRawTag(210, 2);
      output.WriteMessage(UniqueIdsPrint);
    }
    if (UniqueIdIncrementPrint != 0) {
      output.WriteRawTag(216, 2);
      output.WriteInt32(UniqueIdIncrementPrint);
    }
    if (newGetPrints_ != null) {
      output.WriteRawTag(226, 2);
      output.WriteMessage(NewGetPrints);
    }
    if (IsDisableNoticeTodayPrint != false) {
      output.WriteRawTag(232, 2);
      output.WriteBool(IsDisableNoticeTodayPrint);
    }
    if (RandomPrintNum != 0) {
      output.WriteRawTag(240, 2);
      output.WriteInt32(RandomPrintNum);
    }
    dressedGears_.WriteTo(output, _map_dressedGears_codec);
    dressedGearsReverse_.WriteTo(output, _map_dressedGearsReverse_codec);
    gears_.WriteTo(output, _map_gears_codec);
    if (uniqueIdsGear_ != null) {
      // Tag 514 (64 << 3 | 2) is encoded as 514 & 127 = 2 with the continuation bit set, giving
      // 130, followed by 514 >> 7 = 4.
      output.WriteRawTag(130, 4);
      output.WriteMessage(UniqueIdsGear);
    }
    if (UniqueIdIncrementGear != 0) {
      output.WriteRawTag(136, 4);
      output.WriteInt32(UniqueIdIncrementGear);
    }
    if (unlockSlotIds_ != null) {
      output.WriteRawTag(146, 4);
      output.WriteMessage(UnlockSlotIds);
    }
    if (newGetGears_ != null) {
      output.WriteRawTag(154, 4);
      output.WriteMessage(NewGetGears);
    }
    if (IsDisableNoticeTodayGear != false) {
      output.WriteRawTag(160, 4);
      output.WriteBool(IsDisableNoticeTodayGear);
    }
    if (AutoBuildGearUid != 0) {
      output.WriteRawTag(168, 4);
      output.WriteInt32(AutoBuildGearUid);
    }
    if (autoBuildEndTime_ != null) {
      output.WriteRawTag(178, 4);
      output.WriteMessage(AutoBuildEndTime);
    }
    if (HasOpenedInstruction != false) {
      output.WriteRawTag(136, 5);
      output.WriteBool(HasOpenedInstruction);
    }
    // Unknown fields come after all known ones, so a reader sees them last regardless of their
    // field numbers.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each term is tag bytes plus payload bytes. Lv = 1 adds 1 + 1 = 2 bytes and Lv = 300 adds 1 +
    // 2 = 3. A negative int32 is sign-extended and always takes 10 payload bytes.
    int size = 0;
    if (Lv != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lv);
    }
    if (Exp != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Exp);
    }
    if (Rank != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
    }
    if (completedTasks_ != null) {
      // ComputeMessageSize includes the length prefix, so an empty set still costs 1 tag byte + 1
      // length byte = 2.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CompletedTasks);
    }
    if (IsRankUpgrading != false) {
      // A bool is always one varint byte, so no Compute call is needed.
      size += 1 + 1;
    }
    if (rankUpgradeStartTime_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RankUpgradeStartTime);
    }
    if (ProficiencyLv != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ProficiencyLv);
    }
    if (IsProficiencyLvUpgrading != false) {
      size += 2 + 1;
    }
    if (proficiencyLvUpgradeStartTime_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(ProficiencyLvUpgradeStartTime);
    }
    // Map sizes come from the same codecs WriteTo uses, so entry tags and lengths are counted the
    // same way.
    size += blueprints_.CalculateSize(_map_blueprints_codec);
    if (uniqueIdsPrint_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(UniqueIdsPrint);
    }
    if (UniqueIdIncrementPrint != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(UniqueIdIncrementPrint);
    }
    if (newGetPrints_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewGetPrints);
    }
    if (IsDisableNoticeTodayPrint != false) {
      size += 2 + 1;
    }
    if (RandomPrintNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(RandomPrintNum);
    }
    size += dressedGears_.CalculateSize(_map_dressedGears_codec);
    size += dressedGearsReverse_.CalculateSize(_map_dressedGearsReverse_codec);
    size += gears_.CalculateSize(_map_gears_codec);
    if (uniqueIdsGear_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(UniqueIdsGear);
    }
    if (UniqueIdIncrementGear != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(UniqueIdIncrementGear);
    }
    if (unlockSlotIds_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(UnlockSlotIds);
    }
    if (newGetGears_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewGetGears);
    }
    if (IsDisableNoticeTodayGear != false) {
      size += 2 + 1;
    }
    if (AutoBuildGearUid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(AutoBuildGearUid);
    }
    if (autoBuildEndTime_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(AutoBuildEndTime);
    }
    if (HasOpenedInstruction != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Merges other into this instance by proto3 rules. A scalar is overwritten only when other's
  /// value is non-default, so a merge can't reset a field to 0 or false. A nested message is merged
  /// into the existing instance, which is created first if it is null. Each map takes all of
  /// other's entries.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(global::Dortario.PB.BlueprintData other) {
    // A null source is ignored rather than treated as an error.
    if (other == null) {
      return;
    }
    // For example, with this Lv = 5, merging other.Lv = 0 leaves 5, while other.Lv = 7 gives 7.
    if (other.Lv != 0) {
      Lv = other.Lv;
    }
    if (other.Exp != 0L) {
      Exp = other.Exp;
    }
    if (other.Rank != 0) {
      Rank = other.Rank;
    }
    // The existing set is passed to HashSetInt.MergeFrom rather than replaced. A null set on this
    // side is first swapped for an empty one so the merge has a target.
    if (other.completedTasks_ != null) {
      if (completedTasks_ == null) {
        CompletedTasks = new global::Dortario.PB.HashSetInt();
      }
      CompletedTasks.MergeFrom(other.CompletedTasks);
    }
    if (other.IsRankUpgrading != false) {
      IsRankUpgrading = other.IsRankUpgrading;
    }
    if (other.rankUpgradeStartTime_ != null) {
      if (rankUpgradeStartTime_ == null) {
        RankUpgradeStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      RankUpgradeStartTime.MergeFrom(other.RankUpgradeStartTime);
    }
    if (other.ProficiencyLv != 0) {
      ProficiencyLv = other.ProficiencyLv;
    }
    if (other.IsProficiencyLvUpgrading != false) {
      IsProficiencyLvUpgrading = other.IsProficiencyLvUpgrading;
    }
    if (other.proficiencyLvUpgradeStartTime_ != null) {
      if (proficiencyLvUpgradeStartTime_ == null) {
        ProficiencyLvUpgradeStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      ProficiencyLvUpgradeStartTime.MergeFrom(other.ProficiencyLvUpgradeStartTime);
    }
    // Adds each of other's entries, overwriting values under keys already present here. Keys found
    // only on this side stay.
    blueprints_.MergeFrom(other.blueprints_);
    if (other.uniqueIdsPrint_ != null) {
      if (uniqueIdsPrint_ == null) {
        UniqueIdsPrint = new global::Dortario.PB.StackInt();
      }
      UniqueIdsPrint.MergeFrom(other.UniqueIdsPrint);
    }
    if (other.UniqueIdIncrementPrint != 0) {
      UniqueIdIncrementPrint = other.UniqueIdIncrementPrint;
    }
    if (other.newGetPrints_ != null) {
      if (newGetPrints_ == null) {
        NewGetPrints = new global::Dortario.PB.HashSetInt();
      }
      NewGetPrints.MergeFrom(other.NewGetPrints);
    }
    if (other.IsDisableNoticeTodayPrint != false) {
      IsDisableNoticeTodayPrint = other.IsDisableNoticeTodayPrint;
    }
    if (other.RandomPrintNum != 0) {
      RandomPrintNum = other.RandomPrintNum;
    }
    dressedGears_.MergeFrom(other.dressedGears_);
    dressedGearsReverse_.MergeFrom(other.dressedGearsReverse_);
    gears_.MergeFrom(other.gears_);
    if (other.uniqueIdsGear_ != null) {
      if (uniqueIdsGear_ == null) {
        UniqueIdsGear = new global::Dortario.PB.StackInt();
      }
      UniqueIdsGear.MergeFrom(other.UniqueIdsGear);
    }
    if (other.UniqueIdIncrementGear != 0) {
      UniqueIdIncrementGear = other.UniqueIdIncrementGear;
    }
    if (other.unlockSlotIds_ != null) {
      if (unlockSlotIds_ == null) {
        UnlockSlotIds = new global::Dortario.PB.HashSetInt();
      }
      UnlockSlotIds.MergeFrom(other.UnlockSlotIds);
    }
    if (other.newGetGears_ != null) {
      if (newGetGears_ == null) {
        NewGetGears = new global::Dortario.PB.HashSetInt();
      }
      NewGetGears.MergeFrom(other.NewGetGears);
    }
    if (other.IsDisableNoticeTodayGear != false) {
      IsDisableNoticeTodayGear = other.IsDisableNoticeTodayGear;
    }
    if (other.AutoBuildGearUid != 0) {
      AutoBuildGearUid = other.AutoBuildGearUid;
    }
    if (other.autoBuildEndTime_ != null) {
      if (autoBuildEndTime_ == null) {
        AutoBuildEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      AutoBuildEndTime.MergeFrom(other.AutoBuildEndTime);
    }
    if (other.HasOpenedInstruction != false) {
      HasOpenedInstruction = other.HasOpenedInstruction;
    }
    // Unknown fields from both sides are combined, and the static MergeFrom accepts null on either
    // side.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. Each tag is field number &lt;&lt; 3 |
  /// wire type, so the case values are the same tags WriteTo emits.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag not matched below goes to _unknownFields instead of failing the read. This
        // includes a known field number sent with a different wire type.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // Scalars are assigned on every occurrence, so when a tag appears twice the last value
          // wins.
          Lv = input.ReadInt32();
          break;
        }
        case 16: {
          Exp = input.ReadInt64();
          break;
        }
        case 24: {
          Rank = input.ReadInt32();
          break;
        }
        case 34: {
          // A nested message is created only if null and then read into in place. Repeated
          // occurrences, or data already present before the call, are therefore merged rather than
          // replaced.
          if (completedTasks_ == null) {
            CompletedTasks = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(CompletedTasks);
          break;
        }
        case 40: {
          IsRankUpgrading = input.ReadBool();
          break;
        }
        case 50: {
          if (rankUpgradeStartTime_ == null) {
            RankUpgradeStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(RankUpgradeStartTime);
          break;
        }
        // Case 168 is the decoded tag value, which ReadTag has already assembled from the two
        // bytes 168 and 1.
        case 168: {
          ProficiencyLv = input.ReadInt32();
          break;
        }
        case 176: {
          IsProficiencyLvUpgrading = input.ReadBool();
          break;
        }
        case 186: {
          if (proficiencyLvUpgradeStartTime_ == null) {
            ProficiencyLvUpgradeStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(ProficiencyLvUpgradeStartTime);
          break;
        }
        // Each tag-330 record holds one map entry, and a key read again overwrites its earlier
        // value.
        case 330: {
          blueprints_.AddEntriesFrom(input, _map_blueprints_codec);
          break;
        }
        case 338: {
          if (uniqueIdsPrint_ == null) {
            UniqueIdsPrint = new global::Dortario.PB.StackInt();
          }
          input.ReadMessage(UniqueIdsPrint);
          break;
        }
        case 344: {
          UniqueIdIncrementPrint = input.ReadInt32();
          break;
        }
        case 354: {
          if (newGetPrints_ == null) {
            NewGetPrints = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(NewGetPrints);
          break;
        }
        case 360: {
          IsDisableNoticeTodayPrint = input.ReadBool();
          break;
        }
        case 368: {
          RandomPrintNum = input.ReadInt32();
          break;
        }
        case 490: {
          dressedGears_.AddEntriesFrom(input, _map_dressedGears_codec);
          break;
        }
        case 498: {
          dressedGearsReverse_.AddEntriesFrom(input, _map_dressedGearsReverse_codec);
          break;
        }
        case 506: {
          gears_.AddEntriesFrom(input, _map_gears_codec);
          break;
        }
        case 514: {
          if (uniqueIdsGear_ == null) {
            UniqueIdsGear = new global::Dortario.PB.StackInt();
          }
          input.ReadMessage(UniqueIdsGear);
          break;
        }
        case 520: {
          UniqueIdIncrementGear = input.ReadInt32();
          break;
        }
        case 530: {
          if (unlockSlotIds_ == null) {
            UnlockSlotIds = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(UnlockSlotIds);
          break;
        }
        case 538: {
          if (newGetGears_ == null) {
            NewGetGears = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(NewGetGears);
          break;
        }
        case 544: {
          IsDisableNoticeTodayGear = input.ReadBool();
          break;
        }
        case 552: {
          AutoBuildGearUid = input.ReadInt32();
          break;
        }
        case 562: {
          if (autoBuildEndTime_ == null) {
            AutoBuildEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(AutoBuildEndTime);
          break;
        }
        // Tag 648 is 81 << 3 | 0, read from the two varint bytes 136 and 5.
        case 648: {
          HasOpenedInstruction = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
