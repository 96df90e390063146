/*
 * Builds the protobuf file descriptor for the UserUpdateData message once per process and exposes
 * it through a read-only static property. The static constructor joins and decodes an embedded
 * base64 block into descriptor bytes. It hands those bytes to the protobuf runtime along with the
 * descriptors of the files it depends on and a table tying the message to its C# class, parser and
 * property names. Reading Descriptor is the way in: it forces the type initializer, which first
 * forces each listed reflection class to initialize. The whole dependency graph, including the
 * ValentinesDayData and WeeklyRankData descriptors below, is therefore built before this one is
 * linked.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>
/// The class holds no instances; its only state is the descriptor field, shared process-wide once
/// the type initializer has run. If that initializer throws, whether from bad bytes here or from
/// any dependency's own initializer, the runtime remembers the failure. Every later access to this
/// class then rethrows a TypeInitializationException, so one failure leaves the class unusable for
/// the rest of the process.
/// </summary>
public static class UserUpdateDataReflection {

  #region Descriptor
  /// <summary>
  /// Written once, by the static constructor, and never reassigned. Callers reading through the
  /// property cannot see it as null, because the CLR completes the type initializer before the
  /// getter's first use.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Returns the cached descriptor without rebuilding it, so every read yields the same object.
  /// Only the first read pays for decoding the bytes and linking the entire dependency set.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion

  #region Static variables

  /// <summary>
  /// The CLR runs this at most once per process and blocks concurrent first accesses until it
  /// finishes, so the build needs no locking of its own. The steps must run in this order: the
  /// bytes are decoded before FromGeneratedCode can parse them. The dependency descriptors are
  /// evaluated as call arguments, which initializes each of those classes before this descriptor is
  /// linked against them.
  /// </summary>
  static UserUpdateDataReflection() {
    // The segments are concatenated into one base64 string and decoded into the serialized
    // descriptor; how the text is split across literals does not affect the result. A corrupted
    // character makes FromBase64String throw FormatException. A block that still decodes but has
    // been altered can instead fail when the runtime parses it, so the block has to stay intact as
    // a whole.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxhcmNoaXZlL1VzZXJVcGRhdGVEYXRhLnByb3RvGhxhcmNoaXZlL0Jhc2VQ",
          "bGF5ZXJEYXRhLnByb3RvGhhhcmNoaXZlL1BsYXllckRhdGEucHJvdG8aGWFy",
          "Y2hpdmUvVGVycmFpbkRhdGEucHJvdG8aFGFyY2hpdmUvQWREYXRhLnByb3Rv",
          "GhphcmNoaXZlL0FEUmV3YXJkRGF0YS5wcm90bxoWYXJjaGl2ZS9UYXNrRGF0",
          "YS5wcm90bxoaYXJjaGl2ZS9NYWluVGFza0RhdGEucHJvdG8aHmFyY2hpdmUv",
          "RG91YmxlSW5jb21lRGF0YS5wcm90bxobYXJjaGl2ZS9UdXJudGFibGVEYXRh",
          "LnByb3RvGhdhcmNoaXZlL0xvZ2luRGF0YS5wcm90bxoXYXJjaGl2ZS9HdWlk",
          "ZURhdGEucHJvdG8aF2FyY2hpdmUvU3RvcmVEYXRhLnByb3RvGhxhcmNoaXZl",
          "L0V2ZW50VHJhY2tEYXRhLnByb3RvGhhhcmNoaXZlL0FCVGVzdERhdGEucHJv",
          "dG8aHmFyY2hpdmUvU3lzdGVtU3RhdHVzRGF0YS5wcm90bxocYXJjaGl2ZS9U",
          "ZWNobm9sb2d5RGF0YS5wcm90bxoYYXJjaGl2ZS9CYXR0bGVEYXRhLnByb3Rv",
          "GhdhcmNoaXZlL0VxdWlwRGF0YS5wcm90bxofYXJjaGl2ZS9UYWN0aWNhbEVx",
          "dWlwRGF0YS5wcm90bxoWYXJjaGl2ZS9GbGFnRGF0YS5wcm90bxoVYXJjaGl2",
          "ZS9QZXREYXRhLnByb3RvGhdhcmNoaXZlL0FyZW5hRGF0YS5wcm90bxobYXJj",
          "aGl2ZS9BcmVuYVRhc2tEYXRhLnByb3RvGhthcmNoaXZlL1NhdmluZ1BvdERh",
          "dGEucHJvdG8aHGFyY2hpdmUvRnJlZVJld2FyZERhdGEucHJvdG8aHGFyY2hp",
          "dmUvQmF0dGxlUGFzc0RhdGEucHJvdG8aF2FyY2hpdmUvRW1haWxEYXRhLnBy",
          "b3RvGhthcmNoaXZlL0JsdWVwcmludERhdGEucHJvdG8aFmFyY2hpdmUvVXNl",
          "ckluZm8ucHJvdG8aGGFyY2hpdmUvU2lnbkluRGF0YS5wcm90bxoXYXJjaGl2",
          "ZS9TdG9yeURhdGEucHJvdG8aGWFyY2hpdmUvTWFuYWdlckRhdGEucHJvdG8a",
          "IWFyY2hpdmUvQWN0aXZpdHlUZXJyYWluRGF0YS5wcm90bxobYXJjaGl2ZS9B",
          "Y3RCdW5kbGVEYXRhLnByb3RvGh1hcmNoaXZlL1Nsb3RNYWNoaW5lRGF0YS5w",
          "cm90bxoZYXJjaGl2ZS9EdW5nZW9uRGF0YS5wcm90bxohYXJjaGl2ZS9CYXR0",
          "bGVBRktJbmNvbWVEYXRhLnByb3RvGhthcmNoaXZlL1NwcmludEFjdERhdGEu",
          "cHJvdG8aG2FyY2hpdmUvRGFpbHlUYXNrRGF0YS5wcm90bxoZYXJjaGl2ZS9G",
          "bGlwQm94RGF0YS5wcm90bxoXYXJjaGl2ZS9Db2FjaERhdGEucHJvdG8aGmFy",
          "Y2hpdmUvU2V2ZW5EYXlEYXRhLnByb3RvGh5hcmNoaXZlL1Byb2R1Y3RPcmRl",
          "ckRhdGEucHJvdG8aH2FyY2hpdmUvUHJvZHVjdFByZWZlckRhdGEucHJvdG8a",
          "HmFyY2hpdmUvUmV0dXJuUmV3YXJkRGF0YS5wcm90bxobYXJjaGl2ZS9IYWxs",
          "b3dtYXNEYXRhLnByb3RvGhhhcmNoaXZlL1N0YXR1ZURhdGEucHJvdG8aHGFy",
          "Y2hpdmUvV2Vla2x5UmFua0RhdGEucHJvdG8aHmFyY2hpdmUvQWN0aXZpdHlQ",
          "YXNzRGF0YS5wcm90bxoeYXJjaGl2ZS9UaGFua3NnaXZpbmdEYXRhLnByb3Rv",
          "GhthcmNoaXZlL0NocmlzdG1hc0RhdGEucHJvdG8aG2FyY2hpdmUvV29ybGRC",
          "b3NzRGF0YS5wcm90bxocYXJjaGl2ZS9EZWNvcmF0aW9uRGF0YS5wcm90bxof",
          "YXJjaGl2ZS9DdW11bGF0aXZlUGF5RGF0YS5wcm90bxohYXJjaGl2ZS9BY3Rp",
          "dml0eVBhc3NBY3REYXRhLnByb3RvGhlhcmNoaXZlL05ld1llYXJEYXRhLnBy",
          "b3RvGh9hcmNoaXZlL1ZhbGVudGluZXNEYXlEYXRhLnByb3RvGh1hcmNoaXZl",
          "L0JpcnRoZGF5T25lRGF0YS5wcm90bxoYYXJjaGl2ZS9FYXN0ZXJEYXRhLnBy",
          "b3RvGhxhcmNoaXZlL1N1cGVydmlzb3JEYXRhLnByb3RvGhxhcmNoaXZlL01v",
          "dGhlcnNEYXlEYXRhLnByb3RvIuUSCg5Vc2VyVXBkYXRlRGF0YRISCgp1cGRh",
          "dGVUaW1lGAEgASgEEiMKDHVzZXJCYXNlSW5mbxgCIAEoCzINLlVzZXJCYXNl",
          "SW5mbxInCg51c2VyRGV0YWlsSW5mbxgDIAEoCzIPLlVzZXJEZXRhaWxJbmZv",
          "EicKDmJhc2VQbGF5ZXJEYXRhGAQgASgLMg8uQmFzZVBsYXllckRhdGESHwoK",
          "cGxheWVyRGF0YRgFIAEoCzILLlBsYXllckRhdGESIQoLdGVycmFpbkRhdGEY",
          "CyABKAsyDC5UZXJyYWluRGF0YRIXCgZhZERhdGEYDCABKAsyBy5BZERhdGES",
          "IwoMYWRSZXdhcmREYXRhGA0gASgLMg0uQURSZXdhcmREYXRhEhsKCHRhc2tE",
          "YXRhGA4gASgLMgkuVGFza0RhdGESIwoMbWFpblRhc2tEYXRhGA8gASgLMg0u",
          "TWFpblRhc2tEYXRhEisKEGRvdWJsZUluY29tZURhdGEYECABKAsyES5Eb3Vi",
          "bGVJbmNvbWVEYXRhEiUKDXR1cm50YWJsZURhdGEYESABKAsyDi5UdXJudGFi",
          "bGVEYXRhEh0KCWxvZ2luRGF0YRgSIAEoCzIKLkxvZ2luRGF0YRIdCglndWlk",
          "ZURhdGEYEyABKAsyCi5HdWlkZURhdGESHQoJc3RvcmVEYXRhGBQgASgLMgou",
          "U3RvcmVEYXRhEicKDmV2ZW50VHJhY2tEYXRhGBUgASgLMg8uRXZlbnRUcmFj",
          "a0RhdGESHwoKYWJUZXN0RGF0YRgWIAEoCzILLkFCVGVzdERhdGESKwoQc3lz",
          "dGVtU3RhdHVzRGF0YRgXIAEoCzIRLlN5c3RlbVN0YXR1c0RhdGESJwoOdGVj",
          "aG5vbG9neURhdGEYGCABKAsyDy5UZWNobm9sb2d5RGF0YRIfCgpiYXR0bGVE",
          "YXRhGBkgASgLMgsuQmF0dGxlRGF0YRIdCgllcXVpcERhdGEYGiABKAsyCi5F",
          "cXVpcERhdGESLQoRdGFjdGljYWxFcXVpcERhdGEYGyABKAsyEi5UYWN0aWNh",
          "bEVxdWlwRGF0YRIbCghmbGFnRGF0YRgcIAEoCzIJLkZsYWdEYXRhEhkKB3Bl",
          "dERhdGEYHSABKAsyCC5QZXREYXRhEh0KCWFyZW5hRGF0YRgeIAEoCzIKLkFy",
          "ZW5hRGF0YRIlCg1hcmVuYVRhc2tEYXRhGB8gASgLMg4uQXJlbmFUYXNrRGF0",
          "YRIlCg1zYXZpbmdQb3REYXRhGCAgASgLMg4uU2F2aW5nUG90RGF0YRInCg5m",
          "cmVlUmV3YXJkRGF0YRghIAEoCzIPLkZyZWVSZXdhcmREYXRhEicKDmJhdHRs",
          "ZVBhc3NEYXRhGCIgASgLMg8uQmF0dGxlUGFzc0RhdGESHQoJZW1haWxEYXRh",
          "GCMgASgLMgouRW1haWxEYXRhEiUKDWJsdWVwcmludERhdGEYJCABKAsyDi5C",
          "bHVlcHJpbnREYXRhEh8KCnNpZ25JbkRhdGEYJSABKAsyCy5TaWduSW5EYXRh",
          "Eh0KCXN0b3J5RGF0YRgmIAEoCzIKLlN0b3J5RGF0YRIhCgttYW5hZ2VyRGF0",
          "YRgnIAEoCzIMLk1hbmFnZXJEYXRhEjEKE2FjdGl2aXR5VGVycmFpbkRhdGEY",
          "KCABKAsyFC5BY3Rpdml0eVRlcnJhaW5EYXRhEiUKDWFjdEJ1bmRsZURhdGEY",
          "KSABKAsyDi5BY3RCdW5kbGVEYXRhEikKD3Nsb3RNYWNoaW5lRGF0YRgqIAEo",
          "CzIQLlNsb3RNYWNoaW5lRGF0YRIhCgtkdW5nZW9uRGF0YRgrIAEoCzIMLkR1",
          "bmdlb25EYXRhEjEKE2JhdHRsZUFGS0luY29tZURhdGEYLCABKAsyFC5CYXR0",
          "bGVBRktJbmNvbWVEYXRhEiUKDXNwcmludEFjdERhdGEYLSABKAsyDi5TcHJp",
          "bnRBY3REYXRhEiUKDWRhaWx5VGFza0RhdGEYLiABKAsyDi5EYWlseVRhc2tE",
          "YXRhEiEKC2ZsaXBCb3hEYXRhGC8gASgLMgwuRmxpcEJveERhdGESHQoJY29h",
          "Y2hEYXRhGDAgASgLMgouQ29hY2hEYXRhEiMKDHNldmVuRGF5RGF0YRgxIAEo",
          "CzINLlNldmVuRGF5RGF0YRIkCglvcmRlckRhdGEYMiABKAsyES5Qcm9kdWN0",
          "T3JkZXJEYXRhEi0KEXByb2R1Y3RQcmVmZXJEYXRhGDMgASgLMhIuUHJvZHVj",
          "dFByZWZlckRhdGESKwoQcmV0dXJuUmV3YXJkRGF0YRg0IAEoCzIRLlJldHVy",
          "blJld2FyZERhdGESJQoNaGFsbG93bWFzRGF0YRg2IAEoCzIOLkhhbGxvd21h",
          "c0RhdGESHwoKc3RhdHVlRGF0YRg3IAEoCzILLlN0YXR1ZURhdGESJwoOd2Vl",
          "a2x5UmFua0RhdGEYOCABKAsyDy5XZWVrbHlSYW5rRGF0YRIrChBhY3Rpdml0",
          "eVBhc3NEYXRhGDkgASgLMhEuQWN0aXZpdHlQYXNzRGF0YRIrChB0aGFua3Nn",
          "aXZpbmdEYXRhGDogASgLMhEuVGhhbmtzZ2l2aW5nRGF0YRIlCg1jaHJpc3Rt",
          "YXNEYXRhGDsgASgLMg4uQ2hyaXN0bWFzRGF0YRIlCg13b3JsZEJvc3NEYXRh",
          "GDwgASgLMg4uV29ybGRCb3NzRGF0YRInCg5kZWNvcmF0aW9uRGF0YRg9IAEo",
          "CzIPLkRlY29yYXRpb25EYXRhEi0KEWN1bXVsYXRpdmVQYXlEYXRhGD4gASgL",
          "MhIuQ3VtdWxhdGl2ZVBheURhdGESMQoTYWN0aXZpdHlQYXNzQWN0RGF0YRg/",
          "IAEoCzIULkFjdGl2aXR5UGFzc0FjdERhdGESIQoLbmV3WWVhckRhdGEYQCAB",
          "KAsyDC5OZXdZZWFyRGF0YRItChF2YWxlbnRpbmVzRGF5RGF0YRhBIAEoCzIS",
          "LlZhbGVudGluZXNEYXlEYXRhEikKD2JpcnRoZGF5T25lRGF0YRhCIAEoCzIQ",
          "LkJpcnRoZGF5T25lRGF0YRIfCgplYXN0ZXJEYXRhGEMgASgLMgsuRWFzdGVy",
          "RGF0YRInCg5zdXBlcnZpc29yRGF0YRhEIAEoCzIPLlN1cGVydmlzb3JEYXRh",
          "EicKDm1vdGhlcnNEYXlEYXRhGEUgASgLMg8uTW90aGVyc0RheURhdGFCEFoE",
          "LjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
    // Parses the bytes, resolves the imports against the passed descriptors and binds the message
    // to its generated class. The dependency array must line up with the imports recorded in the
    // encoded data, and the runtime rejects a mismatch, so adding or removing an import means
    // changing both. The leading nulls mean no top-level enums or extensions; UserUpdateData's
    // trailing nulls mean no oneofs, nested enums or nested messages. The names give each field's
    // C# property in declaration order (the first field maps to UpdateTime); renaming a property
    // without renaming it here breaks reflection access to that field.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Dortario.PB.BasePlayerDataReflection.Descriptor, global::Dortario.PB.PlayerDataReflection.Descriptor, global::Dortario.PB.TerrainDataReflection.Descriptor, global::Dortario.PB.AdDataReflection.Descriptor, global::Dortario.PB.ADRewardDataReflection.Descriptor, global::Dortario.PB.TaskDataReflection.Descriptor, global::Dortario.PB.MainTaskDataReflection.Descriptor, global::Dortario.PB.DoubleIncomeDataReflection.Descriptor, global::Dortario.PB.TurntableDataReflection.Descriptor, global::Dortario.PB.LoginDataReflection.Descriptor, global::Dortario.PB.GuideDataReflection.Descriptor, global::Dortario.PB.StoreDataReflection.Descriptor, global::Dortario.PB.EventTrackDataReflection.Descriptor, global::Dortario.PB.ABTestDataReflection.Descriptor, global::Dortario.PB.SystemStatusDataReflection.Descriptor, global::Dortario.PB.TechnologyDataReflection.Descriptor, global::Dortario.PB.BattleDataReflection.Descriptor, global::Dortario.PB.EquipDataReflection.Descriptor, global::Dortario.PB.TacticalEquipDataReflection.Descriptor, global::Dortario.PB.FlagDataReflection.Descriptor, global::Dortario.PB.PetDataReflection.Descriptor, global::Dortario.PB.ArenaDataReflection.Descriptor, global::Dortario.PB.ArenaTaskDataReflection.Descriptor, global::Dortario.PB.SavingPotDataReflection.Descriptor, global::Dortario.PB.FreeRewardDataReflection.Descriptor, global::Dortario.PB.BattlePassDataReflection.Descriptor, global::Dortario.PB.EmailDataReflection.Descriptor, global::Dortario.PB.BlueprintDataReflection.Descriptor, global::Dortario.PB.UserInfoReflection.Descriptor, global::Dortario.PB.SignInDataReflection.Descriptor, global::Dortario.PB.StoryDataReflection.Descriptor, global::Dortario.PB.ManagerDataReflection.Descriptor, global::Dortario.PB.ActivityTerrainDataReflection.Descriptor, global::Dortario.PB.ActBundleDataReflection.Descriptor, global::Dortario.PB.SlotMachineDataReflection.Descriptor, global::Dortario.PB.DungeonDataReflection.Descriptor, global::Dortario.PB.BattleAFKIncomeDataReflection.Descriptor, global::Dortario.PB.SprintActDataReflection.Descriptor, global::Dortario.PB.DailyTaskDataReflection.Descriptor, global::Dortario.PB.FlipBoxDataReflection.Descriptor, global::Dortario.PB.CoachDataReflection.Descriptor, global::Dortario.PB.SevenDayDataReflection.Descriptor, global::Dortario.PB.ProductOrderDataReflection.Descriptor, global::Dortario.PB.ProductPreferDataReflection.Descriptor, global::Dortario.PB.ReturnRewardDataReflection.Descriptor, global::Dortario.PB.HallowmasDataReflection.Descriptor, global::Dortario.PB.StatueDataReflection.Descriptor, global::Dortario.PB.WeeklyRankDataReflection.Descriptor, global::Dortario.PB.ActivityPassDataReflection.Descriptor, global::Dortario.PB.ThanksgivingDataReflection.Descriptor, global::Dortario.PB.ChristmasDataReflection.Descriptor, global::Dortario.PB.WorldBossDataReflection.Descriptor, global::Dortario.PB.DecorationDataReflection.Descriptor, global::Dortario.PB.CumulativePayDataReflection.Descriptor, global::Dortario.PB.ActivityPassActDataReflection.Descriptor, global::Dortario.PB.NewYearDataReflection.Descriptor, global::Dortario.PB.ValentinesDayDataReflection.Descriptor, global::Dortario.PB.BirthdayOneDataReflection.Descriptor, global::Dortario.PB.EasterDataReflection.Descriptor, global::Dortario.PB.SupervisorDataReflection.Descriptor, global::Dortario.PB.MothersDayDataReflection.Descriptor },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.UserUpdateData), global::Dortario.PB.UserUpdateData.Parser, new[]{ "UpdateTime", "UserBaseInfo", "UserDetailInfo", "BasePlayerData", "PlayerData", "TerrainData", "AdData", "AdRewardData", "TaskData", "MainTaskData", "DoubleIncomeData", "TurntableData", "LoginData", "GuideData", "StoreData", "EventTrackData", "AbTestData", "SystemStatusData", "TechnologyData", "BattleData", "EquipData", "TacticalEquipData", "FlagData", "PetData", "ArenaData", "ArenaTaskData", "SavingPotData", "FreeRewardData", "BattlePassData", "EmailData", "BlueprintData", "SignInData", "StoryData", "ManagerData", "ActivityTerrainData", "ActBundleData", "SlotMachineData", "DungeonData", "BattleAFKIncomeData", "SprintActData", "DailyTaskData", "FlipBoxData", "CoachData", "SevenDayData", "OrderData", "ProductPreferData", "ReturnRewardData", "HallowmasData", "StatueData", "WeeklyRankData", "ActivityPassData", "ThanksgivingData", "ChristmasData", "WorldBossData", "DecorationData", "CumulativePayData", "ActivityPassActData", "NewYearData", "ValentinesDayData", "BirthdayOneData", "EasterData", "SupervisorData", "MothersDayData" }, null, null, null)
          }));
  }
  #endregion

}
}
#endregion Designer generated code
