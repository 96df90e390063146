/*
 * Builds the protobuf file descriptor for DecorationData once and exposes it through Descriptor.
 * The static constructor decodes a Base64 descriptor stored in the code and links it to
 * DecorationData's CLR type, its parser and its single property, IsGetChristmasTreeReward.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>Holder for reflection information generated from archive/DecorationData.proto</summary>
public static partial class DecorationDataReflection {

  #region Descriptor
  /// <summary>File descriptor for archive/DecorationData.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor, which always runs before the getter can read it.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static DecorationDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxhcmNoaXZlL0RlY29yYXRpb25EYXRhLnByb3RvIjIKDkRlY29yYXRpb25E",
          "YXRhEiAKGElzR2V0Q2hyaXN0bWFzVHJlZVJld2FyZBgBIAEoCEIQWgQuO3Bi",
          "qgIHSGx3ZC5QQmIGcHJvdG8z"));
    // Takes an empty dependency array and one type entry; the trailing nulls mean this message has
    // no oneofs, enums or nested types to register.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.DecorationData), global::Dortario.PB.DecorationData.Parser, new[]{ "IsGetChristmasTreeReward" }, null, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
