/*
 * Keeps turntable state as a protobuf message with three scalars (an int32 count and two int64
 * values named as times) plus unrecognised fields. Parsing runs through Parser or
 * MergeFrom(CodedInputStream), and writing through CalculateSize and WriteTo. Both directions use
 * tags 8, 16 and 24 for fields 1 to 3, all encoded as varints. Each scalar follows the proto3 rule
 * that zero means unset: a zero is not hashed, not written, and not merged over an existing value.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dortario.PB {
  public sealed class TurntableData : Dortario.Framework.IBaseData, pb::IMessage<TurntableData>
      , pb::IMessage, global::System.IEquatable<TurntableData>, pb::IDeepCloneable<TurntableData>
  {
    /// <summary>
    /// Stays null until MergeFrom(CodedInputStream) meets a tag it does not recognise. WriteTo
    /// writes those fields back out so they are kept.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public const int UnusedTurntableCountFieldNumber = 1;
    private int unusedTurntableCount_;
    public const int LastFreeUseTurntableTimeFieldNumber = 2;
    private long lastFreeUseTurntableTime_;
    public const int LastUseTurntableTimeFieldNumber = 3;
    private long lastUseTurntableTime_;

    /// <summary>
    /// Returns the same key for every instance, whatever the field values are.
    /// </summary>
    public override string GetSaveKey() => "TurntableData";
    public override void OnCreate() {
      
    }

    private static readonly pb::MessageParser<TurntableData> _parser = new pb::MessageParser<TurntableData>(() => new TurntableData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TurntableData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return TurntableDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurntableData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurntableData(TurntableData other) : this() {
      // All three fields are value types, so plain assignment copies them. Only the unknown field
      // set needs cloning.
      unusedTurntableCount_ = other.unusedTurntableCount_;
      lastFreeUseTurntableTime_ = other.lastFreeUseTurntableTime_;
      lastUseTurntableTime_ = other.lastUseTurntableTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurntableData Clone() {
      return new TurntableData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UnusedTurntableCount {
      get { return unusedTurntableCount_; }
      set { unusedTurntableCount_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastFreeUseTurntableTime {
      get { return lastFreeUseTurntableTime_; }
      set { lastFreeUseTurntableTime_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastUseTurntableTime {
      get { return lastUseTurntableTime_; }
      set { lastUseTurntableTime_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TurntableData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TurntableData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares each scalar and then the unknown fields, so equal values with different
      // unrecognised data still count as unequal.
      if (UnusedTurntableCount != other.UnusedTurntableCount) return false;
      if (LastFreeUseTurntableTime != other.LastFreeUseTurntableTime) return false;
      if (LastUseTurntableTime != other.LastUseTurntableTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero values are skipped, so a default message with no unknown fields hashes to 1.
      if (UnusedTurntableCount != 0) hash ^= UnusedTurntableCount.GetHashCode();
      if (LastFreeUseTurntableTime != 0L) hash ^= LastFreeUseTurntableTime.GetHashCode();
      if (LastUseTurntableTime != 0L) hash ^= LastUseTurntableTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left by 3 with wire type 0: 8, 16 and 24 for fields
      // 1, 2 and 3.
      if (UnusedTurntableCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(UnusedTurntableCount);
      }
      if (LastFreeUseTurntableTime != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(LastFreeUseTurntableTime);
      }
      if (LastUseTurntableTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(LastUseTurntableTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UnusedTurntableCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnusedTurntableCount);
      }
      // An int64 varint takes up to 10 bytes. For example, 1,000,000 needs 3 bytes plus the tag
      // byte, for a total of 4.
      if (LastFreeUseTurntableTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastFreeUseTurntableTime);
      }
      if (LastUseTurntableTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastUseTurntableTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TurntableData other) {
      if (other == null) {
        return;
      }
      // Nonzero values in other overwrite the ones here. A zero in other can never reset a field
      // here to zero through this merge.
      if (other.UnusedTurntableCount != 0) {
        UnusedTurntableCount = other.UnusedTurntableCount;
      }
      if (other.LastFreeUseTurntableTime != 0L) {
        LastFreeUseTurntableTime = other.LastFreeUseTurntableTime;
      }
      if (other.LastUseTurntableTime != 0L) {
        LastUseTurntableTime = other.LastUseTurntableTime;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input. A field seen twice keeps its last
      // value, and any other tag is stored in _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            UnusedTurntableCount = input.ReadInt32();
            break;
          }
          case 16: {
            LastFreeUseTurntableTime = input.ReadInt64();
            break;
          }
          case 24: {
            LastUseTurntableTime = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
