/*
 * Builds the protobuf file descriptor behind AdData once, in a static constructor. It uses
 * base64-encoded descriptor bytes plus the imported Timestamp descriptor, and Descriptor returns
 * the stored result.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
public static class AdDataReflection {

  #region Descriptor
  /// <summary>
  /// Written only by the static constructor, which the runtime runs before Descriptor is first
  /// read.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor
  {
    get { return descriptor; }
  }
  static AdDataReflection() {
    // The pieces concatenate into one base64 string that decodes to the serialized descriptor, so
    // none may be altered or reordered.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChRhcmNoaXZlL0FkRGF0YS5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVz",
            "dGFtcC5wcm90byLQAgoGQWREYXRhEhQKDGFkc1RpbWVUb2RheRgBIAEoBRIY",
            "ChBhZHNUaW1lVG9kYXlSZWFsGAIgASgFEh4KFmFkc1RpbWVUb2RheVJlYWxG",
            "aW5pc2gYAyABKAUSNQoPYWRzVGltZVRvZGF5RGljGAQgAygLMhwuQWREYXRh",
            "LkFkc1RpbWVUb2RheURpY0VudHJ5EhQKDGFkVG90YWxDb3VudBgFIAEoBRIa",
            "ChJ1cGdyYWRlUHJvcEFkVGltZXMYBiABKAUSFwoPdXBncmFkZVByb3BBZEx2",
            "GAcgASgFEjwKGGxhc3RXYXRjaFVwZ3JhZGVQcm9wVGltZRgIIAEoCzIaLmdv",
            "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAaNgoUQWRzVGltZVRvZGF5RGljRW50",
            "cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4AUIQWgQuO3BiqgIH",
            "SGx3ZC5QQmIGcHJvdG8z"));
    // Maps the one message to AdData and its Parser. The eight property names follow field order
    // for reflection, and the single null nested entry marks a nested descriptor with no generated
    // class.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.AdData), global::Dortario.PB.AdData.Parser, new[]{ "AdsTimeToday", "AdsTimeTodayReal", "AdsTimeTodayRealFinish", "AdsTimeTodayDic", "AdTotalCount", "UpgradePropAdTimes", "UpgradePropAdLv", "LastWatchUpgradePropTime" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
        }));
  }
  #endregion

}
}
