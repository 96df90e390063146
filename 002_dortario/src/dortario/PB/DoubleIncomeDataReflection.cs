/*
 * Builds the protobuf file descriptor for DoubleIncomeData once and exposes it through Descriptor.
 * The static constructor decodes a Base64 descriptor stored in the code and ties
 * DoubleIncomeData's CLR type, parser and its DoubleEndTime property to it. It names the protobuf
 * Timestamp descriptor as a dependency.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>Holder for reflection information generated from archive/DoubleIncomeData.proto</summary>
public static partial class DoubleIncomeDataReflection {

  #region Descriptor
  /// <summary>File descriptor for archive/DoubleIncomeData.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only by the static constructor before the first access to Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static DoubleIncomeDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch5hcmNoaXZlL0RvdWJsZUluY29tZURhdGEucHJvdG8aH2dvb2dsZS9wcm90",
          "b2J1Zi90aW1lc3RhbXAucHJvdG8iRQoQRG91YmxlSW5jb21lRGF0YRIxCg1k",
          "b3VibGVFbmRUaW1lGAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
          "cEIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
    // TimestampReflection.Descriptor is passed as a dependency so the descriptor's reference to
    // that type can be resolved. Reading it here also makes sure that descriptor is built first.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.DoubleIncomeData), global::Dortario.PB.DoubleIncomeData.Parser, new[]{ "DoubleEndTime" }, null, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
