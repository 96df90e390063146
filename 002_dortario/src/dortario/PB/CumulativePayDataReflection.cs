/*
 * Builds the protobuf reflection descriptor for a file that declares one message type,
 * CumulativePayData, with seven fields, and exposes it through Descriptor. The descriptor is
 * created once, in the static constructor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Static variables
public static class CumulativePayDataReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion
  #region Constructor
  /// <summary>
  /// Runs once, before the first use of Descriptor, and decodes the embedded Base64 text into
  /// serialized descriptor bytes.
  /// </summary>
  static CumulativePayDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "Ch9hcmNoaXZlL0N1bXVsYXRpdmVQYXlEYXRhLnByb3RvIsYBChFDdW11bGF0",
            "aXZlUGF5RGF0YRINCgVTdGF0ZRgBIAEoBRITCgtDdXJTZWFzb25JZBgCIAEo",
            "BRIVCg1DdXJBY3Rpdml0eUlkGAMgASgFEhUKDUN1bXVsYXRpdmVQYXkYBCAB",
            "KAESHQoVSXNDbGFpbWVkVG9kYXlEaWFtb25kGAUgASgIEhgKEFJld2FyZENs",
            "YWltZWRJRHMYBiADKAUSJgoeSXNBbnlSZXdhcmRDYW5HZXRBZnRlckFjdGl2",
            "aXR5GAcgASgIQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
    // The file has no dependencies. The seven property names are matched to the message's fields
    // by position, so their order has to follow the field order in the descriptor.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CumulativePayData), global::Dortario.PB.CumulativePayData.Parser, new[]{ "State", "CurSeasonId", "CurActivityId", "CumulativePay", "IsClaimedTodayDiamond", "RewardClaimedIDs", "IsAnyRewardCanGetAfterActivity" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
