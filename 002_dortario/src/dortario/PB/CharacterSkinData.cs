/*
 * Declares one protobuf message holding a current skin id and a map from skin ids to bool flags.
 * Its reflection class builds the descriptor with no dependencies and registers the message with
 * one null nested slot for the map's entry type.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class CharacterSkinDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CharacterSkinDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9hcmNoaXZlL0NoYXJhY3RlclNraW5EYXRhLnByb3RvIq0BChFDaGFyYWN0",
            "ZXJTa2luRGF0YRIVCg1jdXJyZW50U2tpbklkGAEgASgFEkYKEnNraW5BY3F1",
            "aXNpdGlvbk1hcBgCIAMoCzIqLkNoYXJhY3RlclNraW5EYXRhLlNraW5BY3F1",
            "aXNpdGlvbk1hcEVudHJ5GjkKF1NraW5BY3F1aXNpdGlvbk1hcEVudHJ5EgsK",
            "A2tleRgBIAEoBRINCgV2YWx1ZRgCIAEoCDoCOAFCEFoELjtwYqoCB0hsd2Qu",
            "UEJiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CharacterSkinData), global::Dortario.PB.CharacterSkinData.Parser, new[]{ "CurrentSkinId", "SkinAcquisitionMap" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///存档相关 玩家角色皮肤解锁记录。
/// </summary>
public sealed partial class CharacterSkinData : pb::IMessage<CharacterSkinData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "currentSkinId" field.</summary>
  public const int CurrentSkinIdFieldNumber = 1;
  /// <summary>
  /// 0 is the proto3 default, so a current id of 0 is not written and cannot be told apart from an
  /// unset id.
  /// </summary>
  private int currentSkinId_;
  /// <summary>
  /// 玩家当前穿戴皮肤的ID，为0代表默认皮肤
  /// </summary>
  public int CurrentSkinId {
    get { return currentSkinId_; }
    set {
      currentSkinId_ = value;
    }
  }

  /// <summary>Field number for the "skinAcquisitionMap" field.</summary>
  public const int SkinAcquisitionMapFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2, wire type 2. Each entry carries the int key under tag 8 and the bool under
  /// varint tag 16 (2 &lt;&lt; 3 | 0). A key mapped to false is still an entry, so a missing key
  /// and a false value are two different states in the map.
  /// </summary>
  private static readonly pbc::MapField<int, bool>.Codec _map_skinAcquisitionMap_codec
      = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16), 18);
  private readonly pbc::MapField<int, bool> skinAcquisitionMap_ = new pbc::MapField<int, bool>();
  /// <summary>
  /// 皮肤获取状态映射，Key是皮肤ID，Value代表是否已获取该皮肤
  /// </summary>
  public pbc::MapField<int, bool> SkinAcquisitionMap {
    get { return skinAcquisitionMap_; }
  }

}

#endregion

}

#endregion Designer generated code
