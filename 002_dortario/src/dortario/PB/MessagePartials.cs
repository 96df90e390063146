// Hand-written parts of the generated messages in this folder: the save blocks' IBaseData members
// (OnCreate gives every message field a value, since the services read them without null checks)
// and the collection-style members that callers use on the shared Common.proto messages.
using System.Collections;
using System.Collections.Generic;
using pbwkt = global::Google.Protobuf.WellKnownTypes;
namespace Dortario.PB {

  /// <summary>A set of ints kept in insertion order; Add ignores a value already present.</summary>
  public sealed partial class HashSetInt : IEnumerable<int> {
    public int Count => list_.Count;
    public bool Contains(int value) => list_.Contains(value);
    /// <summary>
    /// Add scans list_ before appending, so a duplicate returns false and keeps the order: Add(3),
    /// Add(5), Add(3) leaves [3, 5] and the last call gives false. Contains and Add are linear
    /// scans.
    /// </summary>
    public bool Add(int value) {
      if (list_.Contains(value)) return false;
      list_.Add(value);
      return true;
    }
    /// <summary>
    /// Returns false when the value is absent, leaving the set unchanged.
    /// </summary>
    public bool Remove(int value) => list_.Remove(value);
    public void Clear() => list_.Clear();
    /// <summary>
    /// Enumerates list_ directly, so values come out in insertion order.
    /// </summary>
    public IEnumerator<int> GetEnumerator() => list_.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public sealed partial class HashSetString {
    public bool Contains(string value) => list_.Contains(value);
    /// <summary>
    /// Same rule as HashSetInt.Add: a string already present gives false and is not appended again.
    /// </summary>
    public bool Add(string value) {
      if (list_.Contains(value)) return false;
      list_.Add(value);
      return true;
    }
    public void Clear() => list_.Clear();
  }

  /// <summary>A stack of ints; the last element of List is the top.</summary>
  public sealed partial class StackInt {
    public int Count => list_.Count;
    public void Push(int value) => list_.Add(value);
    /// <summary>
    /// The top is the last list element: Push(1), Push(2), Pop() gives 2 and leaves [1]. An empty
    /// stack has no index Count - 1, so callers must check Count before popping.
    /// </summary>
    public int Pop() {
      var top = list_[list_.Count - 1];
      list_.RemoveAt(list_.Count - 1);
      return top;
    }
  }

  public sealed partial class IntIntPair {
    /// <summary>
    /// this() runs the parameterless constructor first, then both items are overwritten.
    /// </summary>
    public IntIntPair(int item1, int item2) : this() {
      item1_ = item1;
      item2_ = item2;
    }
    public (int, int) ToTuple() => (item1_, item2_);
  }

  /// <summary>
  /// Guarded numbers: the value is MValue - MOffset. Values set from code keep MOffset at 0; they
  /// convert to and from the plain type both ways.
  /// </summary>
  public sealed partial class GuardDouble {
    /// <summary>
    /// Each read builds a new instance with both fields at 0, so Value is 0 and a caller changing
    /// it touches no shared zero.
    /// </summary>
    public static GuardDouble Zero => new GuardDouble();
    public double Value {
      // The getter subtracts the offset, so mValue_ 150 with mOffset_ 50 reads as 100. The setter
      // stores the raw number and zeroes the offset, so the getter returns exactly what was set.
      get => mValue_ - mOffset_;
      set { mValue_ = value; mOffset_ = 0; }
    }
    /// <summary>
    /// Both conversions go through Value: 2.5 becomes mValue_ 2.5 with mOffset_ 0, and reading it
    /// back gives 2.5. Converting a null GuardDouble to double dereferences null and throws.
    /// </summary>
    public static implicit operator GuardDouble(double value) => new GuardDouble { Value = value };
    public static implicit operator double(GuardDouble guard) => guard.Value;
  }

  public sealed partial class GuardInt {
    public int Value {
      get => mValue_ - mOffset_;
      set { mValue_ = value; mOffset_ = 0; }
    }
    public static implicit operator GuardInt(int value) => new GuardInt { Value = value };
    /// <summary>
    /// As with GuardDouble, converting a null GuardInt to int throws, since Value is read on it.
    /// </summary>
    public static implicit operator int(GuardInt guard) => guard.Value;
    /// <summary>
    /// Compares the derived values, not the stored fields, so (150, offset 50) equals (100, offset
    /// 0). Through ?. two nulls are equal, and a null never equals a non-null guard.
    /// </summary>
    public static bool operator ==(GuardInt a, GuardInt b) => a?.Value == b?.Value;
    public static bool operator !=(GuardInt a, GuardInt b) => !(a == b);
  }

  /// <summary>A time kept as its ticks in a GuardDouble.</summary>
  public sealed partial class GuardDateTime {
    public GuardDateTime(System.DateTime time) : this() {
      // Ticks goes from long to double, then through GuardDouble's implicit conversion with offset
      // 0. For present-era times Ticks is above 2^59, so the double keeps it only to a multiple of
      // 128 ticks, about 12.8 microseconds.
      mValue_ = time.Ticks;
    }
    public static implicit operator GuardDateTime(System.DateTime time) => new GuardDateTime(time);
    /// <summary>
    /// Reads the guarded Value, so any offset is applied, and truncates it to long ticks. A missing
    /// mValue_ gives 0 ticks, which is DateTime.MinValue.
    /// </summary>
    public static implicit operator System.DateTime(GuardDateTime guard) => new System.DateTime((long)(guard.mValue_?.Value ?? 0));
  }

  public sealed partial class FreeRewardStateData {
    public FreeRewardStateData(SystemIDEnum id, pbwkt::Timestamp lastReceiveTime) : this() {
      Id = id;
      lastReceiveTime_ = lastReceiveTime;
    }
    /// <summary>
    /// A plain cast both ways, with no check: an int that matches no SystemIDEnum member reads back
    /// as that bare number.
    /// </summary>
    public SystemIDEnum Id {
      get => (SystemIDEnum)sysId_;
      set => sysId_ = (int)value;
    }
  }

  public sealed partial class StatisticTaskData {
    public StatisticTaskData(TaskSystemEnum sysType, int taskId, bool isGain) : this() {
      SysType = sysType;
      taskID_ = taskId;
      isGain_ = isGain;
    }
    /// <summary>
    /// Stored as the int sysTypeId_; the same unchecked cast as FreeRewardStateData.Id.
    /// </summary>
    public TaskSystemEnum SysType {
      get => (TaskSystemEnum)sysTypeId_;
      set => sysTypeId_ = (int)value;
    }
  }

  public sealed partial class TerrainDiffData {
    /// <summary>A terrain entered for the first time: no play time yet.</summary>
    public void OnCreate() {
      // A new Duration is zero, so the terrain reads as having no play time and no null field.
      PlayTime = new pbwkt::Duration();
      IsFirstEnter = true;
    }
  }

  public sealed partial class BattleData : global::Dortario.Framework.IBaseData {
    /// <summary>
    /// Each block returns its own class name as a fixed string. The keys in this file are all
    /// distinct, and renaming a class leaves its key unchanged.
    /// </summary>
    public override string GetSaveKey() => "BattleData";
    public override void OnCreate() {
      DefeatedBossIds = new HashSetInt();
      // The current challenge starts at chapter 1, level 1, while the last challenge uses the
      // parameterless constructor, so their ToTuple gives (1, 1) and (0, 0).
      ChallengingChapterIdAndLv = new IntIntPair(1, 1);
      LastChallengeChapterIdAndLv = new IntIntPair();
      // A new Timestamp is zero seconds and zero nanos, the Unix epoch, so any time compared with
      // it counts as long after it.
      LastBattleTime = new pbwkt::Timestamp();
    }
  }

  public sealed partial class StatueData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "StatueData";
    public override void OnCreate() { }
  }

  public sealed partial class AdData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "AdData";
    public override void OnCreate() {
      LastWatchUpgradePropTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class DoubleIncomeData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "DoubleIncomeData";
    public override void OnCreate() {
      DoubleEndTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class DungeonData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "DungeonData";
    public override void OnCreate() { }
  }
  public sealed partial class EasterData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "EasterData";
    public override void OnCreate() {
      // All four claim sets start empty, including the one named as a List, which is still a
      // HashSetInt.
      ClaimedCommonRewardIdList = new HashSetInt();
      ClaimedVipRewardIdSet = new HashSetInt();
      ClaimedTaskIdSet = new HashSetInt();
      ClaimedDrawRewardIdSet = new HashSetInt();
    }
  }
  public sealed partial class DecorationData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "DecorationData";
    public override void OnCreate() { }
  }
  public sealed partial class WeeklyRankData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "WeeklyRankData";
    public override void OnCreate() {
      StartTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class WorldBossData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "WorldBossData";
    public override void OnCreate() { }
  }
  public sealed partial class ProductPreferData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "ProductPreferData";
    public override void OnCreate() {
      PreferDurationTime = new pbwkt::Timestamp();
      PreferCDEndTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class ActivityTerrainData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "ActivityTerrainData";
    public override void OnCreate() {
      HaveNewDeviceIds = new HashSetInt();
      ShownedNewDevicedIds = new HashSetInt();
      ZombieTDTerrainData = new ZombieTDTerrainData();
      ClaimedGrowthPackIDs = new HashSetInt();
    }
  }
  public sealed partial class EmailData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "EmailData";
    public override void OnCreate() {
      // The cached mail reply starts as an empty GetMailDataRes rather than null.
      CachedEmailData = new GetMailDataRes();
    }
  }
  public sealed partial class PlayerData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "PlayerData";
    public override void OnCreate() {
      RankUpgradeStartTime = new pbwkt::Timestamp();
      ClaimedStarPhaseIds = new HashSetInt();
      ActiveRelations = new HashSetInt();
    }
  }
  public sealed partial class PetData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "PetData";
    public override void OnCreate() {
      GuaranteeLimitStartTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class EquipData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "EquipData";
    public override void OnCreate() { }
  }
  public sealed partial class TacticalEquipData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "TacticalEquipData";
    public override void OnCreate() {
      EquipedTacticalSet = new HashSetInt();
      GuaranteeLimitStartTime = new pbwkt::Timestamp();
      // The chest and the ad draw start at level 1 (the tables start there; the GM reset sets ChestLv = 1 too)
      ChestLv = 1;
      // The ad draw starts at level 1 as well, matching ChestLv.
      ADLv = 1;
    }
  }
  public sealed partial class FlagData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "FlagData";
    public override void OnCreate() { }
  }
  public sealed partial class TaskData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "TaskData";
    public override void OnCreate() { }
  }
  public sealed partial class MainTaskData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "MainTaskData";
    public override void OnCreate() { }
  }
  public sealed partial class EventTrackData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "EventTrackData";
    public override void OnCreate() {
      // Both reported-name sets start empty; HashSetString.Add then keeps each name only once.
      ReportedEventNameAdjustFireBase = new HashSetString();
      ReportedEventNameAdjustFireBaseDaily = new HashSetString();
    }
  }
  public sealed partial class SystemStatusData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "SystemStatusData";
    public override void OnCreate() {
      UnlockSystems = new HashSetInt();
    }
  }
  public sealed partial class FreeRewardData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "FreeRewardData";
    public override void OnCreate() { }
  }
  public sealed partial class StoryData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "StoryData";
    public override void OnCreate() {
      PlayedStories = new HashSetInt();
    }
  }
  public sealed partial class FlipBoxData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "FlipBoxData";
    public override void OnCreate() {
      LastFreeTime = new pbwkt::Timestamp();
      LastFlipTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class NewYearData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "NewYearData";
    public override void OnCreate() {
      ReceivedTotalRewardSet = new HashSetInt();
      // The nested pass info gets its two claim sets in the same initializer, so it starts with
      // empty sets like the outer ones.
      PassData = new NewYearPassInfo { ReceivedCommonRewardIdSet = new HashSetInt(), ReceivedVipRewardIdSet = new HashSetInt() };
      ReceivedTaskIdSet = new HashSetInt();
    }
  }
  public sealed partial class ProductOrderData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "ProductOrderData";
    public override void OnCreate() {
      OrderCDStartTime = new pbwkt::Timestamp();
      // Both order timers start at the epoch.
      OrderRefreshStartTime = new pbwkt::Timestamp();
    }
  }
  public sealed partial class BattlePassData : global::Dortario.Framework.IBaseData {
    public override string GetSaveKey() => "BattlePassData";
    public override void OnCreate() {
      // The pass info starts as a fresh empty message rather than null.
      BattlePassInfo = new BattlePassInfo();
    }
  }

}
