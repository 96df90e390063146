/*
 * Builds the file descriptor for the MainTaskData message the first time Descriptor is read. The
 * static constructor decodes the embedded serialized descriptor and resolves it against
 * CommonReflection.Descriptor, its single dependency, which is therefore built first. It then
 * binds MainTaskData and its Parser to the properties CompletedTaskDic and ClaimedRewardBoxdDic.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/MainTaskData.proto</summary>
  public static class MainTaskDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static MainTaskDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChphcmNoaXZlL01haW5UYXNrRGF0YS5wcm90bxoUYXJjaGl2ZS9Db21tb24u",
            "cHJvdG8ilwIKDE1haW5UYXNrRGF0YRI9ChBjb21wbGV0ZWRUYXNrRGljGAEg",
            "AygLMiMuTWFpblRhc2tEYXRhLkNvbXBsZXRlZFRhc2tEaWNFbnRyeRJFChRj",
            "bGFpbWVkUmV3YXJkQm94ZERpYxgCIAMoCzInLk1haW5UYXNrRGF0YS5DbGFp",
            "bWVkUmV3YXJkQm94ZERpY0VudHJ5GkQKFUNvbXBsZXRlZFRhc2tEaWNFbnRy",
            "eRILCgNrZXkYASABKAUSGgoFdmFsdWUYAiABKAsyCy5IYXNoU2V0SW50OgI4",
            "ARo7ChlDbGFpbWVkUmV3YXJkQm94ZERpY0VudHJ5EgsKA2tleRgBIAEoBRIN",
            "CgV2YWx1ZRgCIAEoBToCOAFCEFoELjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
      // Each property name is paired by position with a field of the message descriptor, so the
      // names must stay in the fields' declared order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.MainTaskData), global::Dortario.PB.MainTaskData.Parser, new[]{ "CompletedTaskDic", "ClaimedRewardBoxdDic" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
