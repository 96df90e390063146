/*
 * Holds a character's CurrentSkinId and an int-to-bool map named skinAcquisitionMap, and converts
 * them to and from the protobuf wire format. The copy constructor and Clone make deep copies.
 * Equals and GetHashCode compare field by field, including unrecognised fields kept from a read.
 * WriteTo and CalculateSize agree on what is emitted, and both skip a zero CurrentSkinId.
 * MergeFrom(CodedInputStream) reads tags until the input ends and layers them onto what the
 * instance already holds.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  #region Messages
  public sealed class CharacterSkinData : pb::IMessage<CharacterSkinData>
  {
    private static readonly pb::MessageParser<CharacterSkinData> _parser = new pb::MessageParser<CharacterSkinData>(() => new CharacterSkinData());
    /// <summary>
    /// Collects fields whose tags this class does not handle, so they survive a read-then-write
    /// round trip; stays null until one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CharacterSkinData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects this message's entry in the file descriptor's list of message types, so it
      // must match the message order there.
      get { return global::Dortario.PB.CharacterSkinDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CharacterSkinData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CharacterSkinData(CharacterSkinData other) : this() {
      currentSkinId_ = other.currentSkinId_;
      // Clone copies the map's entries, so later edits to either instance do not show in the
      // other.
      skinAcquisitionMap_ = other.skinAcquisitionMap_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CharacterSkinData Clone() {
      return new CharacterSkinData(this);
    }

    /// <summary>Field number for the "currentSkinId" field.</summary>
    public const int CurrentSkinIdFieldNumber = 1;
    private int currentSkinId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentSkinId {
      get { return currentSkinId_; }
      set {
        currentSkinId_ = value;
      }
    }

    /// <summary>Field number for the "skinAcquisitionMap" field.</summary>
    public const int SkinAcquisitionMapFieldNumber = 2;
    /// <summary>
    /// Tag 8 is field 1 as a varint (each key), 16 is field 2 as a varint (each value), and 18 is
    /// field 2 length-delimited, the tag each whole entry goes under.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_skinAcquisitionMap_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16), 18);
    /// <summary>
    /// Readonly with no setter, so the map is never null and callers change it in place.
    /// </summary>
    private readonly pbc::MapField<int, bool> skinAcquisitionMap_ = new pbc::MapField<int, bool>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> SkinAcquisitionMap {
      get { return skinAcquisitionMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CharacterSkinData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CharacterSkinData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CurrentSkinId != other.CurrentSkinId) return false;
      // MapField equality compares entries, so maps with the same keys and values match whatever
      // order they were filled in.
      if (!SkinAcquisitionMap.Equals(other.SkinAcquisitionMap)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CurrentSkinId != 0) hash ^= CurrentSkinId.GetHashCode();
      hash ^= SkinAcquisitionMap.GetHashCode();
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
      // Zero is the proto3 default and is left off the wire; a reader that sees no tag 8 keeps 0.
      if (CurrentSkinId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentSkinId);
      }
      // Writes one tag-18 record per entry; an empty map writes nothing.
      skinAcquisitionMap_.WriteTo(output, _map_skinAcquisitionMap_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CurrentSkinId != 0) {
        // One byte for tag 8 plus the varint: id 300 needs 2 bytes, so this adds 3, while a
        // negative id takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentSkinId);
      }
      size += skinAcquisitionMap_.CalculateSize(_map_skinAcquisitionMap_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CharacterSkinData other) {
      if (other == null) {
        return;
      }
      // A zero in other counts as unset, so merging cannot reset CurrentSkinId to 0.
      if (other.CurrentSkinId != 0) {
        CurrentSkinId = other.CurrentSkinId;
      }
      // Keys in both maps take other's value; keys only in this map stay.
      skinAcquisitionMap_.MergeFrom(other.skinAcquisitionMap_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input; nothing is cleared first, so reading into a filled
      // instance merges.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags, including a known field number sent with another wire type, are kept
            // rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            CurrentSkinId = input.ReadInt32();
            break;
          }
          case 18: {
            // Each entry record adds or replaces one key, so entries may be spread across the
            // stream and a repeated key keeps the last value.
            skinAcquisitionMap_.AddEntriesFrom(input, _map_skinAcquisitionMap_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
