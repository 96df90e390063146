/*
 * Builds the file descriptor for the user info messages once, in the static constructor, and
 * exposes it through Descriptor. Building it first reads the Descriptor of six other reflection
 * classes, so their static constructors run before this one completes. Three types are bound here:
 * UserBaseInfo, UserDetailInfo and UserInfo. Each is tied to its parser and to property names
 * listed in field order, so reflection-based code such as JSON formatting can map descriptor
 * fields to the matching properties.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/UserInfo.proto</summary>
  public static class UserInfoReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static UserInfoReflection() {
      // The decoded bytes are used only once, passed to FromGeneratedCode, which parses them and
      // resolves their references against the dependency descriptors given alongside.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZhcmNoaXZlL1VzZXJJbmZvLnByb3RvGhdhcmNoaXZlL0VxdWlwRGF0YS5w",
            "cm90bxoWYXJjaGl2ZS9GbGFnRGF0YS5wcm90bxoVYXJjaGl2ZS9QZXREYXRh",
            "LnByb3RvGh9hcmNoaXZlL1RhY3RpY2FsRXF1aXBEYXRhLnByb3RvGhhhcmNo",
            "aXZlL1BsYXllckRhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9uLnByb3RvIqYB",
            "CgxVc2VyQmFzZUluZm8SDAoEY29kZRgBIAEoBBIQCghuaWNrTmFtZRgCIAEo",
            "CRIOCgZhdmF0YXIYAyABKAUSDQoFbGV2ZWwYBCABKAUSDQoFcG93ZXIYBSAB",
            "KAESFwoPQXJlbmFGbGFnUHJvcElkGAYgASgFEg0KBWlzVmlwGAcgASgIEg4K",
            "BnJvbGVJZBgIIAEoBRIQCghiYXR0bGVMdhgJIAEoBSKsBAoOVXNlckRldGFp",
            "bEluZm8SMQoJZXF1aXBEYXRhGAEgAygLMh4uVXNlckRldGFpbEluZm8uRXF1",
            "aXBEYXRhRW50cnkSQQoRdGFjdGljYWxFcXVpcERhdGEYAiADKAsyJi5Vc2Vy",
            "RGV0YWlsSW5mby5UYWN0aWNhbEVxdWlwRGF0YUVudHJ5EhUKB3BldERhdGEY",
            "AyABKAsyBC5QZXQSIgoIRmxhZ0RhdGEYBCABKAsyEC5QbGF5ZXJVc2luZ0Zs",
            "YWcSMAoYSGFzVGFjdGljYWxFcXVpcERhdGFMaXN0GAUgAygLMg4uVGFjdGlj",
            "YWxFcXVpcBIzCgpPd25lZFJvbGVzGAYgAygLMh8uVXNlckRldGFpbEluZm8u",
            "T3duZWRSb2xlc0VudHJ5EhIKCklzU2hvd1NraW4YByABKAgSJAoPQWN0aXZl",
            "UmVsYXRpb25zGAggASgLMgsuSGFzaFNldEludBpACg5FcXVpcERhdGFFbnRy",
            "eRILCgNrZXkYASABKAUSHQoFdmFsdWUYAiABKAsyDi5FcXVpcFNsb3REYXRh",
            "OgI4ARpIChZUYWN0aWNhbEVxdWlwRGF0YUVudHJ5EgsKA2tleRgBIAEoBRId",
            "CgV2YWx1ZRgCIAEoCzIOLlRhY3RpY2FsRXF1aXA6AjgBGjwKD093bmVkUm9s",
            "ZXNFbnRyeRILCgNrZXkYASABKAUSGAoFdmFsdWUYAiABKAsyCS5Sb2xlRGF0",
            "YToCOAEiTAoIVXNlckluZm8SHwoIYmFzZUluZm8YASABKAsyDS5Vc2VyQmFz",
            "ZUluZm8SHwoGZGV0YWlsGAIgASgLMg8uVXNlckRldGFpbEluZm9CEFoELjtw",
            "YqoCB0hsd2QuUEJiBnByb3RvMw=="));
      // The six dependency descriptors must be available for any field type declared in another
      // file to resolve. UserDetailInfo's entry ends with three null slots, one per nested type
      // its descriptor declares, and none of them gets a class of its own. An added or removed
      // field must be matched by a change to the corresponding property-name array.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.EquipDataReflection.Descriptor, global::Dortario.PB.FlagDataReflection.Descriptor, global::Dortario.PB.PetDataReflection.Descriptor, global::Dortario.PB.TacticalEquipDataReflection.Descriptor, global::Dortario.PB.PlayerDataReflection.Descriptor, global::Dortario.PB.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.UserBaseInfo), global::Dortario.PB.UserBaseInfo.Parser, new[]{ "Code", "NickName", "Avatar", "Level", "Power", "ArenaFlagPropId", "IsVip", "RoleId", "BattleLv" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.UserDetailInfo), global::Dortario.PB.UserDetailInfo.Parser, new[]{ "EquipData", "TacticalEquipData", "PetData", "FlagData", "HasTacticalEquipDataList", "OwnedRoles", "IsShowSkin", "ActiveRelations" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.UserInfo), global::Dortario.PB.UserInfo.Parser, new[]{ "BaseInfo", "Detail" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
