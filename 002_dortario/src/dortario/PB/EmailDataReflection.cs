/*
 * Builds the protobuf file descriptor for EmailData in the static constructor. It decodes the
 * embedded base64 descriptor bytes and links them to the descriptors of the two files they import,
 * so reflection and JSON formatting can work with EmailData.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/EmailData.proto</summary>
  public static class EmailDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static EmailDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdhcmNoaXZlL0VtYWlsRGF0YS5wcm90bxoKbWFpbC5wcm90bxoSYXJjaGl2",
            "ZS9FbnVtLnByb3RvIq8BCglFbWFpbERhdGESKAoPY2FjaGVkRW1haWxEYXRh",
            "GAEgASgLMg8uR2V0TWFpbERhdGFSZXMSMgoMZW1haWxNYXBEYXRhGAIgAygL",
            "MhwuRW1haWxEYXRhLkVtYWlsTWFwRGF0YUVudHJ5GkQKEUVtYWlsTWFwRGF0",
            "YUVudHJ5EgsKA2tleRgBIAEoCRIeCgV2YWx1ZRgCIAEoDjIPLkVtYWlsU3Rh",
            "dGVFbnVtOgI4AUIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
      // Reading the MailReflection and EnumReflection descriptors here runs their static
      // constructors first, so both imports exist before this descriptor is built. CachedEmailData
      // and EmailMapData bind EmailData's properties in field order. The single null marks one
      // nested type that has no CLR type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.MailReflection.Descriptor, global::Dortario.PB.EnumReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.EmailData), global::Dortario.PB.EmailData.Parser, new[]{ "CachedEmailData", "EmailMapData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
