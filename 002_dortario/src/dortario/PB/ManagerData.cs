/*
 * Holds three integer-keyed maps and one list of integers as a protocol buffer message, together
 * with the reflection holder that builds its descriptor and binds the four properties by name. All
 * four collections are readonly and created with the instance, so nothing here checks them for
 * null. WriteTo, CalculateSize and MergeFrom(CodedInputStream) pass each collection the same
 * static codec, which carries its wire tags. That shared codec keeps the computed size, the bytes
 * written and the parsing in step.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/ManagerData.proto</summary>
  public static class ManagerDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ManagerDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlhcmNoaXZlL01hbmFnZXJEYXRhLnByb3RvIpADCgtNYW5hZ2VyRGF0YRI8",
            "ChBNYW5hZ2VyUGllY2VEYXRhGAEgAygLMiIuTWFuYWdlckRhdGEuTWFuYWdl",
            "clBpZWNlRGF0YUVudHJ5EjwKEE1hbmFnZXJMZXZlbERhdGEYAiADKAsyIi5N",
            "YW5hZ2VyRGF0YS5NYW5hZ2VyTGV2ZWxEYXRhRW50cnkSPgoRaXNNYW5hZ2Vy",
            "QXV0b21haWMYAyADKAsyIy5NYW5hZ2VyRGF0YS5Jc01hbmFnZXJBdXRvbWFp",
            "Y0VudHJ5EhkKEU1hbmFnZXJEaXNwbGF5TmV3GAQgAygFGjcKFU1hbmFnZXJQ",
            "aWVjZURhdGFFbnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAU6AjgB",
            "GjcKFU1hbmFnZXJMZXZlbERhdGFFbnRyeRILCgNrZXkYASABKAUSDQoFdmFs",
            "dWUYAiABKAU6AjgBGjgKFklzTWFuYWdlckF1dG9tYWljRW50cnkSCwoDa2V5",
            "GAEgASgFEg0KBXZhbHVlGAIgASgIOgI4AUIQWgQuO3BiqgIHSGx3ZC5QQmIG",
            "cHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ManagerData), global::Dortario.PB.ManagerData.Parser, new[]{ "ManagerPieceData", "ManagerLevelData", "IsManagerAutomaic", "ManagerDisplayNew" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, })
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class ManagerData : pb::IMessage<ManagerData>
    {
    /// <summary>
    /// Unrecognised tags kept for re-emission; null until one is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    #region Constructors
    public ManagerData() {
    }

    /// <summary>
    /// MapField and RepeatedField Clone give new collections, so edits to the copy's maps or list
    /// don't show up in the original. Their int and bool values need no deeper copy.
    /// </summary>
    public ManagerData(ManagerData other) : this() {
      managerPieceData_ = other.managerPieceData_.Clone();
      managerLevelData_ = other.managerLevelData_.Clone();
      isManagerAutomaic_ = other.isManagerAutomaic_.Clone();
      managerDisplayNew_ = other.managerDisplayNew_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ManagerData Clone() {
      return new ManagerData(this);
    }
    #endregion

    #region Properties
    /// <summary>Field number for the "ManagerPieceData" field.</summary>
    public const int ManagerPieceDataFieldNumber = 1;
    /// <summary>
    /// Readonly and never null; callers change the entries through the getter, since there is no
    /// setter to replace the map.
    /// </summary>
    private readonly pbc::MapField<int, int> managerPieceData_ = new pbc::MapField<int, int>();
    public pbc::MapField<int, int> ManagerPieceData {
      get { return managerPieceData_; }
    }

    /// <summary>Field number for the "ManagerLevelData" field.</summary>
    public const int ManagerLevelDataFieldNumber = 2;
    private readonly pbc::MapField<int, int> managerLevelData_ = new pbc::MapField<int, int>();
    public pbc::MapField<int, int> ManagerLevelData {
      get { return managerLevelData_; }
    }

    /// <summary>Field number for the "isManagerAutomaic" field.</summary>
    public const int IsManagerAutomaicFieldNumber = 3;
    private readonly pbc::MapField<int, bool> isManagerAutomaic_ = new pbc::MapField<int, bool>();
    public pbc::MapField<int, bool> IsManagerAutomaic {
      get { return isManagerAutomaic_; }
    }

    /// <summary>Field number for the "ManagerDisplayNew" field.</summary>
    public const int ManagerDisplayNewFieldNumber = 4;
    private readonly pbc::RepeatedField<int> managerDisplayNew_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> ManagerDisplayNew {
      get { return managerDisplayNew_; }
    }
    #endregion

    #region Static fields
    private static readonly pb::MessageParser<ManagerData> _parser = new pb::MessageParser<ManagerData>(() => new ManagerData());
    /// <summary>
    /// Each map entry is written as a nested message under tag 10, which is field 1
    /// length-delimited (1 &lt;&lt; 3 | 2). It holds the key under tag 8 and the value under tag
    /// 16, both varints. The next two codecs differ only in the entry tag, 18 for field 2 and 26
    /// for field 3, plus the bool value codec for the third.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_managerPieceData_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);
    private static readonly pbc::MapField<int, int>.Codec _map_managerLevelData_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
    private static readonly pbc::MapField<int, bool>.Codec _map_isManagerAutomaic_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16), 26);
    /// <summary>
    /// Tag 34 is field 4 length-delimited (4 &lt;&lt; 3 | 2), so the list is written packed: one
    /// tag, a byte length, then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_managerDisplayNew_codec
        = pb::FieldCodec.ForInt32(34);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ManagerData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.ManagerDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }


    #endregion

    #region Equality
    public bool Equals(ManagerData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The maps compare by entries regardless of insertion order, while the list compares element
      // by element in order. Two different instances with the same contents are therefore equal.
      if (!ManagerPieceData.Equals(other.ManagerPieceData)) return false;
      if (!ManagerLevelData.Equals(other.ManagerLevelData)) return false;
      if (!IsManagerAutomaic.Equals(other.IsManagerAutomaic)) return false;
      if(!managerDisplayNew_.Equals(other.managerDisplayNew_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override bool Equals(object other) {
      return Equals(other as ManagerData);
    }

    /// <summary>
    /// Every collection is XORed in unconditionally, as none of them can be null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      hash ^= ManagerPieceData.GetHashCode();
      hash ^= ManagerLevelData.GetHashCode();
      hash ^= IsManagerAutomaic.GetHashCode();
      hash ^= managerDisplayNew_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Empty maps and an empty list emit no bytes, so a fresh message writes only its unknown
    /// fields, if any.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      managerPieceData_.WriteTo(output, _map_managerPieceData_codec);
      managerLevelData_.WriteTo(output, _map_managerLevelData_codec);
      isManagerAutomaic_.WriteTo(output, _map_isManagerAutomaic_codec);
      managerDisplayNew_.WriteTo(output, _repeated_managerDisplayNew_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += managerPieceData_.CalculateSize(_map_managerPieceData_codec);
      size += managerLevelData_.CalculateSize(_map_managerLevelData_codec);
      size += isManagerAutomaic_.CalculateSize(_map_isManagerAutomaic_codec);
      size += managerDisplayNew_.CalculateSize(_repeated_managerDisplayNew_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Each entry of other is copied over this map, so a key on both sides takes other's value: {1:
    /// 2} merged with {1: 5, 3: 4} gives {1: 5, 3: 4}. The list is appended instead, so [1, 2]
    /// merged with [2, 3] gives [1, 2, 2, 3] with the duplicate kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ManagerData other) {
      if (other == null) {
        return;
      }
      managerPieceData_.MergeFrom(other.managerPieceData_);
      managerLevelData_.MergeFrom(other.managerLevelData_);
      isManagerAutomaic_.MergeFrom(other.isManagerAutomaic_);
      managerDisplayNew_.Add(other.managerDisplayNew_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Each map tag reads one entry and stores it by key, so if a key arrives twice the later
    /// entry's value wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            managerPieceData_.AddEntriesFrom(input, _map_managerPieceData_codec);
            break;
          }
          case 18: {
            managerLevelData_.AddEntriesFrom(input, _map_managerLevelData_codec);
            break;
          }
          case 26: {
            isManagerAutomaic_.AddEntriesFrom(input, _map_isManagerAutomaic_codec);
            break;
          }
          // Both forms of field 4 are accepted: 32 is one unpacked varint (4 << 3 | 0) and 34 is a
          // packed run. Input written either way parses into the same list, while WriteTo always
          // emits the packed form.
          case 32:
          case 34: {
            managerDisplayNew_.AddEntriesFrom(input, _repeated_managerDisplayNew_codec);
            break;
          }
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
