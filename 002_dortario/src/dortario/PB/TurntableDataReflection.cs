/*
 * Builds the file descriptor for TurntableData once, in the static constructor, and exposes it
 * through Descriptor. The descriptor has no dependencies. Its single type entry binds
 * TurntableData and its parser to three property names, which must stay in the message's field
 * order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/TurntableData.proto</summary>
  public static class TurntableDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read. If the descriptor data could not be decoded or
    /// built, the type would stay unusable for the rest of the process.
    /// </summary>
    static TurntableDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChthcmNoaXZlL1R1cm50YWJsZURhdGEucHJvdG8ibQoNVHVybnRhYmxlRGF0",
            "YRIcChR1bnVzZWRUdXJudGFibGVDb3VudBgBIAEoBRIgChhsYXN0RnJlZVVz",
            "ZVR1cm50YWJsZVRpbWUYAiABKAMSHAoUbGFzdFVzZVR1cm50YWJsZVRpbWUY",
            "AyABKANCEFoELjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.TurntableData), global::Dortario.PB.TurntableData.Parser, new[]{ "UnusedTurntableCount", "LastFreeUseTurntableTime", "LastUseTurntableTime" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
