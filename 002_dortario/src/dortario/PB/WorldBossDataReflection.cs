/*
 * Builds the schema descriptor for the WorldBossData message once, from an embedded Base64 blob,
 * in a static constructor with no dependencies on other descriptors. The descriptor binds the
 * WorldBossData class to its parser and its ten property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from WorldBossData.proto</summary>
  public static partial class WorldBossDataReflection {

    #region Descriptor
    /// <summary>File descriptor for WorldBossData.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, which the runtime runs before the Descriptor getter
    /// first returns this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static WorldBossDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChthcmNoaXZlL1dvcmxkQm9zc0RhdGEucHJvdG8ivgMKDVdvcmxkQm9zc0Rh",
            "dGESDQoFU3RhdGUYASABKAUSEwoLQ3VyU2Vhc29uSWQYAiABKAUSFQoNQ3Vy",
            "QWN0aXZpdHlJZBgDIAEoBRIQCghDdXJSb3VuZBgEIAEoBRINCgVTY29yZRgF",
            "IAEoARIaChJTaW5nbGVIaWdoZXN0U2NvcmUYBiABKAESFgoOQ2hhbGxlbmdl",
            "Q291bnQYByABKAUSPgoQZXhjaGFuZ2VUaW1lc01hcBgIIAMoCzIkLldvcmxk",
            "Qm9zc0RhdGEuRXhjaGFuZ2VUaW1lc01hcEVudHJ5EhwKFElzRGFpbHlSZXdh",
            "cmRDbGFpbWVkGAkgASgIEkgKFXNob3BQYWNrUHVyY2hhc2VDb3VudBgKIAMo",
            "CzIpLldvcmxkQm9zc0RhdGEuU2hvcFBhY2tQdXJjaGFzZUNvdW50RW50cnka",
            "NwoVRXhjaGFuZ2VUaW1lc01hcEVudHJ5EgsKA2tleRgBIAEoBRINCgV2YWx1",
            "ZRgCIAEoBToCOAEaPAoaU2hvcFBhY2tQdXJjaGFzZUNvdW50RW50cnkSCwoD",
            "a2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4AUIQWgQuO3BiqgIHSGx3ZC5Q",
            "QmIGcHJvdG8z"));
      // The empty dependency array means no other schema is loaded to resolve this one. The ten
      // property names are listed in field order. The trailing array holds two nested-type slots,
      // and neither has a class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.WorldBossData), global::Dortario.PB.WorldBossData.Parser, new[]{ "State", "CurSeasonId", "CurActivityId", "CurRound", "Score", "SingleHighestScore", "ChallengeCount", "ExchangeTimesMap", "IsDailyRewardClaimed", "ShopPackPurchaseCount" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
