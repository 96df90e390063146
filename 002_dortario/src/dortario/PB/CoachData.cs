/*
 * Saves one nested HashSetInt message, reached through HaveCoachIds, as a protobuf message with a
 * save key for the IBaseData base class. WriteTo, CalculateSize and both MergeFrom methods handle
 * a single known field, number 1 with tag 10. Every other tag's bytes are kept in _unknownFields,
 * so they survive a read and write. OnCreate does nothing, so a new record holds only the
 * HashSetInt made by the field initializer.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Dortario.PB {

  public sealed class CoachData : global::Dortario.Framework.IBaseData, pb::IMessage<CoachData>
      , pb::IMessage
       {
    private static readonly pb::MessageParser<CoachData> _parser = new pb::MessageParser<CoachData>(() => new CoachData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CoachData> Parser { get { return _parser; } }


    /// <summary>
    /// Fixed save key, the class name as a string, following the same pattern as the other data
    /// classes.
    /// </summary>
    public override string GetSaveKey()
    {
      return "CoachData";
    }


    

    /// <summary>
    /// Sets no defaults beyond what the field initializer creates.
    /// </summary>
    public override void OnCreate()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.CoachDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CoachData() {
    }

    /// <summary>
    /// Clones the nested message so the copy can be changed on its own; a null HaveCoachIds stays
    /// null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CoachData(CoachData other) : this() {
      haveCoachIds_ = other.haveCoachIds_ != null ? other.haveCoachIds_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CoachData Clone() {
      return new CoachData(this);
    }

    /// <summary>Field number for the "haveCoachIds" field.</summary>
    public const int HaveCoachIdsFieldNumber = 1;
    /// <summary>
    /// Field 1 with wire type 2 gives tag 10. It starts non-null, so a fresh instance writes this
    /// field. Assigning null removes it from WriteTo, CalculateSize and GetHashCode.
    /// </summary>
    private global::Dortario.PB.HashSetInt haveCoachIds_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt HaveCoachIds {
      get { return haveCoachIds_; }
      set {
        haveCoachIds_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CoachData);
    }

    /// <summary>
    /// Equal only when both nested messages are equal by object.Equals, where null equals only
    /// null, and the unknown fields also match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CoachData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(HaveCoachIds, other.HaveCoachIds)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the nested message's hash only when it is non-null, the same skip
    /// rule WriteTo uses.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (haveCoachIds_ != null) hash ^= HaveCoachIds.GetHashCode();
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
    /// Writes tag 10, then the nested message with its length prefix, and finally any unknown
    /// fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (haveCoachIds_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(HaveCoachIds);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// One tag byte plus the nested message's length-prefixed size, skipped when null, matching
    /// WriteTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (haveCoachIds_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HaveCoachIds);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges into the existing nested message, creating one first if ours is null; how the two
    /// sets combine is up to HashSetInt.MergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CoachData other) {
      if (other == null) {
        return;
      }
      if (other.haveCoachIds_ != null) {
        if (haveCoachIds_ == null) {
          HaveCoachIds = new global::Dortario.PB.HashSetInt();
        }
        HaveCoachIds.MergeFrom(other.HaveCoachIds);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0. A repeated tag 10 merges into the same HashSetInt rather than
    /// replacing it, and any other tag goes to _unknownFields.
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
            if (haveCoachIds_ == null) {
              HaveCoachIds = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(HaveCoachIds);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
