/*
 * Builds the protobuf reflection descriptor for a file that declares one message type, CoachData,
 * and exposes it through Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Static variables
public static class CoachDataReflection {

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
  static CoachDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChdhcmNoaXZlL0NvYWNoRGF0YS5wcm90bxoUYXJjaGl2ZS9Db21tb24ucHJv",
            "dG8iLgoJQ29hY2hEYXRhEiEKDGhhdmVDb2FjaElkcxgBIAEoCzILLkhhc2hT",
            "ZXRJbnRCEFoELjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
    // Listing CommonReflection.Descriptor as a dependency makes that descriptor get built first,
    // so types from it resolve. The name HaveCoachIds is tied to the message's fields by position.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CoachData), global::Dortario.PB.CoachData.Parser, new[]{ "HaveCoachIds" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
