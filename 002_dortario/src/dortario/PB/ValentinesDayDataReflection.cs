/*
 * Builds and caches the protobuf file descriptor for the ValentinesDayData message. It passes no
 * dependency descriptors, so its initializer waits on no other reflection class and can complete
 * as soon as UserUpdateDataReflection touches it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class ValentinesDayDataReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion

  #region Static variables

  static ValentinesDayDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch9hcmNoaXZlL1ZhbGVudGluZXNEYXlEYXRhLnByb3RvIqIDChFWYWxlbnRp",
          "bmVzRGF5RGF0YRIXCg9jdXJyZW50U2Vhc29uSWQYASABKAUSGQoRcGVyc29u",
          "YWxSb3NlQ291bnQYAiABKAUSFwoPZ2xvYmFsUm9zZUNvdW50GAMgASgFEhgK",
          "EGdsb2JhbEdyb3d0aFR5cGUYBCABKAUSFwoPaW52aXRhdGlvbkNvdW50GAUg",
          "ASgFEh4KFmlzQWxsTGVmdFJld2FyZENsYWltZWQYBiABKAgSHQoVcGVyc29u",
          "YWxSZXdhcmRHZXRMaXN0GAcgAygFEhsKE2dsb2JhbFJld2FyZEdldExpc3QY",
          "CCADKAUSHwoXaW52aXRhdGlvblJld2FyZEdldExpc3QYCSADKAUSUAoXaW52",
          "aXRlQ29kZVJld2FyZEdldExpc3QYCiADKAsyLy5WYWxlbnRpbmVzRGF5RGF0",
          "YS5JbnZpdGVDb2RlUmV3YXJkR2V0TGlzdEVudHJ5Gj4KHEludml0ZUNvZGVS",
          "ZXdhcmRHZXRMaXN0RW50cnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIgASgF",
          "OgI4AUIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
    // The empty dependency array has to agree with encoded data that declares no imports. The
    // nested-type array holds one null: the message has one nested message with no generated C#
    // class, and the null keeps that slot so position-based matching still lines up.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ValentinesDayData), global::Dortario.PB.ValentinesDayData.Parser, new[]{ "CurrentSeasonId", "PersonalRoseCount", "GlobalRoseCount", "GlobalGrowthType", "InvitationCount", "IsAllLeftRewardClaimed", "PersonalRewardGetList", "GlobalRewardGetList", "InvitationRewardGetList", "InviteCodeRewardGetList" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
  }
  #endregion

}
}
#endregion Designer generated code
