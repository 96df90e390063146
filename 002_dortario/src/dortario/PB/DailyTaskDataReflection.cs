/*
 * Builds the protobuf file descriptor for DailyTaskData once and exposes it through Descriptor.
 * The static constructor decodes a Base64 descriptor stored in the code and ties DailyTaskData's
 * CLR type, parser and property names to it. Protobuf reflection uses this to reach the message's
 * fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>Holder for reflection information generated from archive/DailyTaskData.proto</summary>
public static partial class DailyTaskDataReflection {

  #region Descriptor
  /// <summary>File descriptor for archive/DailyTaskData.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Set only by the static constructor, which C# runs before the first read of Descriptor, so the
  /// getter never returns it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static DailyTaskDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChthcmNoaXZlL0RhaWx5VGFza0RhdGEucHJvdG8ikwEKDURhaWx5VGFza0Rh",
          "dGESGAoQZGFpbHlQb2ludHNDb3VudBgBIAEoBRIZChF3ZWVrbHlQb2ludHND",
          "b3VudBgCIAEoBRIaChJkYWlseUNvbXBsZXRlVGFza3MYAyADKAUSFwoPZ2V0",
          "RGFpbHlSZXdhcmRzGAQgAygFEhgKEGdldFdlZWtseVJld2FyZHMYBSADKAVC",
          "EFoELjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
    // No dependency descriptors are passed. The property names must be listed in the same order as
    // the fields in the decoded descriptor, or reflection would pair names with the wrong fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.DailyTaskData), global::Dortario.PB.DailyTaskData.Parser, new[]{ "DailyPointsCount", "WeeklyPointsCount", "DailyCompleteTasks", "GetDailyRewards", "GetWeeklyRewards" }, null, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
