/*
 * Builds the protobuf reflection descriptor for a file with no dependencies and eight message
 * types, GuardInt through IntIntPair. Other descriptor files, such as CoachData's, list this
 * descriptor as a dependency. The descriptor is built in the static constructor and then read
 * through Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Static variables
public static class CommonReflection {

  #region Descriptor
  /// <summary>
  /// Null until the static constructor assigns it; since that constructor runs before any access to
  /// the class, readers never see it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion
  #region Constructor
  /// <summary>
  /// Decodes the embedded Base64 text into serialized descriptor bytes, then builds the descriptor
  /// from them together with the type table below.
  /// </summary>
  static CommonReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChRhcmNoaXZlL0NvbW1vbi5wcm90byItCghHdWFyZEludBIPCgdtX3ZhbHVl",
            "GAEgASgFEhAKCG1fb2Zmc2V0GAIgASgFIi8KCkd1YXJkRmxvYXQSDwoHbV92",
            "YWx1ZRgBIAEoAhIQCghtX29mZnNldBgCIAEoAiIwCgtHdWFyZERvdWJsZRIP",
            "CgdtX3ZhbHVlGAEgASgBEhAKCG1fb2Zmc2V0GAIgASgBIi4KDUd1YXJkRGF0",
            "ZVRpbWUSHQoHbV92YWx1ZRgBIAEoCzIMLkd1YXJkRG91YmxlIhoKCkhhc2hT",
            "ZXRJbnQSDAoEbGlzdBgBIAMoBSIdCg1IYXNoU2V0U3RyaW5nEgwKBGxpc3QY",
            "ASADKAkiGAoIU3RhY2tJbnQSDAoEbGlzdBgBIAMoBSIqCgpJbnRJbnRQYWly",
            "Eg0KBUl0ZW0xGAEgASgFEg0KBUl0ZW0yGAIgASgFQhBaBC47cGKqAgdIbHdk",
            "LlBCYgZwcm90bzM="));
    // The empty array means this file imports no other descriptor. The eight type entries have to
    // follow the order of messages in the decoded descriptor, and each names array gives one CLR
    // property per field, in field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GuardInt), global::Dortario.PB.GuardInt.Parser, new[]{ "MValue", "MOffset" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GuardFloat), global::Dortario.PB.GuardFloat.Parser, new[]{ "MValue", "MOffset" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GuardDouble), global::Dortario.PB.GuardDouble.Parser, new[]{ "MValue", "MOffset" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GuardDateTime), global::Dortario.PB.GuardDateTime.Parser, new[]{ "MValue" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.HashSetInt), global::Dortario.PB.HashSetInt.Parser, new[]{ "List" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.HashSetString), global::Dortario.PB.HashSetString.Parser, new[]{ "List" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StackInt), global::Dortario.PB.StackInt.Parser, new[]{ "List" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.IntIntPair), global::Dortario.PB.IntIntPair.Parser, new[]{ "Item1", "Item2" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
