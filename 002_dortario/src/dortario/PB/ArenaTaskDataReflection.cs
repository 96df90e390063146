/*
 * Builds, once, the protobuf descriptor for ArenaTaskData, a message whose only property is
 * CompletedTasks. The descriptor is layered on the one exported by CommonReflection.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
public static class ArenaTaskDataReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor
  {
    get { return descriptor; }
  }
  static ArenaTaskDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChthcmNoaXZlL0FyZW5hVGFza0RhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9u",
            "LnByb3RvIjQKDUFyZW5hVGFza0RhdGESIwoOQ29tcGxldGVkVGFza3MYASAB",
            "KAsyCy5IYXNoU2V0SW50QhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
    // Reading CommonReflection.Descriptor here makes its static constructor run first. The
    // one-entry name array must stay aligned with the message's only field.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ArenaTaskData), global::Dortario.PB.ArenaTaskData.Parser, new[]{ "CompletedTasks" }, null, null, null, null)
        }));
  }
  #endregion

}
}
