#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>
/// The statue schema has a single int field and no dependencies.
/// </summary>
public static class StatueDataReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static StatueDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChhhcmNoaXZlL1N0YXR1ZURhdGEucHJvdG8iKAoKU3RhdHVlRGF0YRIaChJD",
          "YW5RFPKKuBPso99vN090nkBSDFJPATLAYZeJEbngXxtHN8mvy5CtJXFiUiCl",
          "b3RvMw=="));
    // The single name here must match field 1 of the embedded schema.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StatueData), global::Dortario.PB.StatueData.Parser, new[]{ "CanGetDiamondCount" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed partial class StatueData : pb::IMessage<StatueData>
{
  /// <summary>
  /// Field number 1 is what saved records store. Changing it makes old statue counts unreadable.
  /// </summary>
  public const int CanGetDiamondCountFieldNumber = 1;
  /// <summary>
  /// Zero is the default and is never written, so a missing record and a count of 0 read the same.
  /// </summary>
  private int canGetDiamondCount_;
  /// <summary>
  ///当前雕像可获得的钻石数
  /// </summary>
  public int CanGetDiamondCount {
    get { return canGetDiamondCount_; }
    set {
      canGetDiamondCount_ = value;
    }
  }
}
#endregion

}

#endregion Designer generated code
