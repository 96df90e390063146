/*
 * Defines the protobuf message StatueData with a single int field, its reflection holder, and
 * message logic built on the buffer-based IBufferMessage path. The public WriteTo and
 * MergeFrom(CodedInputStream) only hand off to the library. The library then calls back into the
 * explicit InternalWriteTo and InternalMergeFrom, which hold the actual tag handling. Unknown
 * fields are carried in _unknownFields through parsing, merging, copying and writing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class StatueDataReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static StatueDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChhhcmNoaXZlL1N0YXR1ZURhdGEucHJvdG8iKAoKU3RhdHVlRGF0YRIaChJD",
          "YW5RFPKKuBPso99vN090nkBSDFJPATLAYZeJEbngXxtHN8mvy5CtJXFiUiCl",
          "b3RvMw=="));
    // No imports, because the only field is an int32.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StatueData), global::Dortario.PB.StatueData.Parser, new[]{ "CanGetDiamondCount" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed partial class StatueData : pb::IMessage<StatueData>
    , pb::IBufferMessage
{
  public const int CanGetDiamondCountFieldNumber = 1;
  /// <summary>
  /// Field 1 is a varint, so its tag is (1 &lt;&lt; 3) | 0 = 8 in both the writer and the reader.
  /// </summary>
  private int canGetDiamondCount_;
  /// <summary>
  ///当前雕像可获得的钻石数
  /// </summary>
  public int CanGetDiamondCount {
    get { return canGetDiamondCount_; }
    set {
      canGetDiamondCount_ = value;
    }
  }

  /// <summary>
  /// Null until an unmatched field is read or merged in; every use below checks for null or goes
  /// through UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  private static readonly pb::MessageParser<StatueData> _parser = new pb::MessageParser<StatueData>(() => new StatueData());
  public static pb::MessageParser<StatueData> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 because StatueData is the only type registered in the reflection class.
    get { return global::Dortario.PB.StatueDataReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public StatueData() {
  }

  /// <summary>
  /// Copies the count and the unknown fields; Clone() below is built on this constructor.
  /// </summary>
  public StatueData(StatueData other) : this() {
    canGetDiamondCount_ = other.canGetDiamondCount_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public StatueData Clone() {
    return new StatueData(this);
  }

  public override bool Equals(object other) {
    return Equals(other as StatueData);
  }

  public bool Equals(StatueData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The count is compared first, then the unknown-field sets, which are equal when both are
    // null.
    if (CanGetDiamondCount != other.CanGetDiamondCount) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Starts at 1 and XORs in the count only when it is non-zero, so a default message with no
  /// unknown fields hashes to exactly 1.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (CanGetDiamondCount != 0) hash ^= CanGetDiamondCount.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Hands off to WriteRawMessage, which runs InternalWriteTo below with a WriteContext over this
  /// stream.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  /// <summary>
  /// The count is written only when non-zero: for example, 5 becomes the bytes 8 and 5. Unknown
  /// fields follow.
  /// </summary>
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (CanGetDiamondCount != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CanGetDiamondCount);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Example: CanGetDiamondCount = 150 gives 1 tag byte + 2 varint bytes = 3, while a negative
  /// count costs 1 + 10 = 11.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (CanGetDiamondCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CanGetDiamondCount);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A null source is ignored. A zero count in other does not overwrite this one, so a merge can
  /// replace the count but never clear it to 0.
  /// </summary>
  public void MergeFrom(StatueData other) {
    if (other == null) {
      return;
    }
    if (other.CanGetDiamondCount != 0) {
      CanGetDiamondCount = other.CanGetDiamondCount;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Hands off to ReadRawMessage, which calls InternalMergeFrom with a ParseContext.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Reads until tag 0 at the end of this message's input. Tag 8 sets the count, with the last
  /// occurrence winning, and every other tag goes to _unknownFields.
  /// </summary>
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits hold the wire type, and 4 means end-group; returning leaves that tag for
    // the enclosing group reader to match.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          CanGetDiamondCount = input.ReadInt32();
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
