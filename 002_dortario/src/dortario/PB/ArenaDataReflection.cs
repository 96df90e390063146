/*
 * Creates the protobuf descriptor for the ArenaData message once, from base64 descriptor bytes.
 * Unlike the other descriptor holders here it imports nothing, so its dependency array is empty.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
public static class ArenaDataReflection {

  #region Descriptor
  /// <summary>
  /// Written only by the static constructor, which the runtime finishes before Descriptor is first
  /// read.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor
  {
    get { return descriptor; }
  }
  static ArenaDataReflection() {
    // The joined pieces decode to the serialized descriptor; changing or reordering any of them
    // breaks parsing.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChdhcmNoaXZlL0FyZW5hRGF0YS5wcm90byKdAwoJQXJlbmFEYXRhEhoKEnNl",
            "YXNvbklzRmlyc3RFbnRlchgBIAEoCBIaChJkYWlseVJld2FyZEhhc1BpY2sY",
            "AiABKAgSHwoXaGFzUGlja01pbGVzdG9uZUlkTGlzdHMYAyADKAUSFAoMdmlj",
            "dG9yeUNvdW50GAQgASgFEh0KFW1heFZpY3RvcnlTdHJlYWtDb3VudBgFIAEo",
            "BRIdChVjdXJWaWN0b3J5U3RyZWFrQ291bnQYBiABKAUSEAoIZmlyc3RCdXkY",
            "ByABKAgSFwoPY3VyU2VydmVyU2Vhc29uGAggASgFEh4KFmxhc3REYWlseVJl",
            "d2FyZEdldFRpbWUYCSABKAMSIgoaQXJlbmFQYWNrTG9zaW5nU3RyZWFrQ291",
            "bnQYCiABKAUSIwobQXJlbmFQYWNrVmljdG9yeVN0cmVha0NvdW50GAsgASgF",
            "EhoKEmRhaWx5VGlja2V0QWRDb3VudBgMIAEoBRIbChNkYWlseVRpY2tldEJ1",
            "eUNvdW50GA0gASgFEhYKDmxhc3RBcmVuYUxldmVsGA4gASgFQhBaBC47cGKq",
            "AgdIbHdkLlBCYgZwcm90bzM="));
    // The fourteen property names must stay in field order so reflection pairs each field with the
    // right ArenaData property. The final null registers no nested types for this message.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ArenaData), global::Dortario.PB.ArenaData.Parser, new[]{ "SeasonIsFirstEnter", "DailyRewardHasPick", "HasPickMilestoneIdLists", "VictoryCount", "MaxVictoryStreakCount", "CurVictoryStreakCount", "FirstBuy", "CurServerSeason", "LastDailyRewardGetTime", "ArenaPackLosingStreakCount", "ArenaPackVictoryStreakCount", "DailyTicketAdCount", "DailyTicketBuyCount", "LastArenaLevel" }, null, null, null, null)
        }));
  }
  #endregion

}
}
