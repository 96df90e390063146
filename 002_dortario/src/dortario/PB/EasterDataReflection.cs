/*
 * Builds the protobuf file descriptor that describes EasterData, so reflection, JSON formatting
 * and descriptor lookups can work with that message. The static constructor runs once, before
 * Descriptor is first read. It decodes the embedded base64 text into serialized descriptor bytes.
 * It then passes those bytes to FileDescriptor.FromGeneratedCode, together with the one descriptor
 * they import and a binding of the described message to its CLR type, parser and property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/EasterData.proto</summary>
  public static class EasterDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, which the runtime completes before Descriptor can
    /// return it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static EasterDataReflection() {
      // The pieces are joined and then decoded from base64 into the serialized descriptor. The
      // text must stay exactly as it is, since any change alters the decoded bytes or makes them
      // fail to decode.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhhcmNoaXZlL0Vhc3RlckRhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9uLnBy",
            "b3RvIu4GCgpFYXN0ZXJEYXRhEhcKD2N1cnJlbnRTZWFzb25JZBgBIAEoBRI3",
            "Cg50b3RhbFJld2FyZE1hcBgCIAMoCzIfLkVhc3RlckRhdGEuVG90YWxSZXdh",
            "cmRNYXBFbnRyeRINCgVpc1ZpcBgDIAEoCBIOCgZhbGxFeHAYBCABKAUSFAoM",
            "Y3VycmVudExldmVsGAUgASgFEi4KGWNsYWltZWRDb21tb25SZXdhcmRJZExp",
            "c3QYBiABKAsyCy5IYXNoU2V0SW50EioKFWNsYWltZWRWaXBSZXdhcmRJZFNl",
            "dBgHIAEoCzILLkhhc2hTZXRJbnQSJQoQY2xhaW1lZFRhc2tJZFNldBgIIAEo",
            "CzILLkhhc2hTZXRJbnQSEQoJZHJhd0NvdW50GAkgASgFEisKFmNsYWltZWRE",
            "cmF3UmV3YXJkSWRTZXQYCiABKAsyCy5IYXNoU2V0SW50EjkKD3BhY2tCdXlD",
            "b3VudE1hcBgLIAMoCzIgLkVhc3RlckRhdGEuUGFja0J1eUNvdW50TWFwRW50",
            "cnkSGQoRcGVyc29uYWxSb3NlQ291bnQYDCABKAUSFwoPZ2xvYmFsUm9zZUNv",
            "dW50GA0gASgFEhgKEGdsb2JhbEdyb3d0aFR5cGUYDiABKAUSHgoWaXNBbGxM",
            "ZWZ0UmV3YXJkQ2xhaW1lZBgPIAEoCBIdChVwZXJzb25hbFJld2FyZEdldExp",
            "c3QYECADKAUSGwoTZ2xvYmFsUmV3YXJkR2V0TGlzdBgRIAMoBRISCgpTaWdu",
            "SW5EYXlzGBIgASgFEhUKDVRvZGF5SXNTaWduSW4YEyABKAgSFQoNTGFzdExv",
            "Z2luVGltZRgUIAEoAxJDChR0b2tlblBhY2tCdXlDb3VudE1hcBgVIAMoCzIl",
            "LkVhc3RlckRhdGEuVG9rZW5QYWNrQnV5Q291bnRNYXBFbnRyeRo1ChNUb3Rh",
            "bFJld2FyZE1hcEVudHJ5EgsKA2tleRgBIAEoBRINCgV2YWx1ZRgCIAEoBToC",
            "OAEaNgoUUGFja0J1eUNvdW50TWFwRW50cnkSCwoDa2V5GAEgASgFEg0KBXZh",
            "bHVlGAIgASgFOgI4ARo7ChlUb2tlblBhY2tCdXlDb3VudE1hcEVudHJ5EgsK",
            "A2tleRgBIAEoBRINCgV2YWx1ZRgCIAEoBToCOAFCEFoELjtwYqoCB0hsd2Qu",
            "UEJiBnByb3RvMw=="));
      // Reading CommonReflection.Descriptor runs that class's static constructor first, so the
      // imported descriptor exists before this one is built. The property names bind EasterData's
      // properties in declared order. The last array holds three nulls, one per nested type, none
      // of which is bound to a CLR type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.EasterData), global::Dortario.PB.EasterData.Parser, new[]{ "CurrentSeasonId", "TotalRewardMap", "IsVip", "AllExp", "CurrentLevel", "ClaimedCommonRewardIdList", "ClaimedVipRewardIdSet", "ClaimedTaskIdSet", "DrawCount", "ClaimedDrawRewardIdSet", "PackBuyCountMap", "PersonalRoseCount", "GlobalRoseCount", "GlobalGrowthType", "IsAllLeftRewardClaimed", "PersonalRewardGetList", "GlobalRewardGetList", "SignInDays", "TodayIsSignIn", "LastLoginTime", "TokenPackBuyCountMap" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
