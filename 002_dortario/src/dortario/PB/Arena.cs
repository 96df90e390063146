/*
 * Builds the schema descriptor for seven message types and implements one of them, RankInitReq, a
 * message that holds a repeated int32 list. ArenaReflection decodes an embedded descriptor once
 * and links it to the rank schema's descriptor. It then binds each message class to its parser and
 * property names, and RankInitReq's Descriptor property reads its own entry from that result.
 * RankInitReq writes its list through a shared codec and computes its size with the same codec. It
 * keeps any tags it does not recognize so they are written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from arena.proto</summary>
  public static partial class ArenaReflection {

    #region Descriptor
    /// <summary>File descriptor for arena.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor below; the runtime runs that constructor before the
    /// getter above can first return this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ArenaReflection() {
      // The serialized file descriptor is stored as Base64 and decoded here. The order of message
      // types inside it decides the MessageTypes index each class's Descriptor property uses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgthcmVuYS5wcm90bxoKcmFuay5wcm90byIeCgtSYW5rSW5pdFJlcRIPCgdy",
            "YW5rSWRzGAEgAygFIisKCkNvbW1pdENvZGUSDAoEY29kZRgBIAEoBBIPCgdy",
            "b2JvdElkGAIgASgFIngKFUNvbW1pdEJhdHRsZVJlY29yZFJlcRIOCgZyYW5r",
            "SWQYASABKAUSGwoGd2lubmVyGAIgASgLMgsuQ29tbWl0Q29kZRIaCgVsb3Nl",
            "chgDIAEoCzILLkNvbW1pdENvZGUSFgoOaXNJbml0aWF0b3JXaW4YBCABKAgi",
            "ggEKFUNvbW1pdEJhdHRsZVJlY29yZFJlcxIMCgRjb2RlGAEgASgFEgsKA21z",
            "ZxgCIAEoCRIQCgh3aW5TY29yZRgDIAEoARIRCglsb3NlU2NvcmUYBCABKAES",
            "EwoLY3VyV2luU2NvcmUYBSABKAESFAoMY3VyTG9zZVNjb3JlGAYgASgBIr0B",
            "ChBCYXR0bGVSZWNvcmRJbmZvEg4KBnJhbmtJZBgBIAEoBRIhCgZ3aW5uZXIY",
            "AiABKAsyES5BY3Rpdml0eVJhbmtEYXRhEiAKBWxvc2VyGAMgASgLMhEuQWN0",
            "aXZpdHlSYW5rRGF0YRIWCg5pc0luaXRpYXRvcldpbhgEIAEoCBIXCg9iYXR0",
            "bGVUaW1lc3RhbXAYBSABKAMSEAoId2luU2NvcmUYBiABKAESEQoJbG9zZVNj",
            "b3JlGAcgASgBIkQKEkdldEJhdHRsZVJlY29yZFJlcRIOCgZyYW5rSWQYASAB",
            "KAUSDAoEcGFnZRgCIAEoBRIQCghwYWdlU2l6ZRgDIAEoBSJRChJHZXRCYXR0",
            "bGVSZWNvcmRSZXMSDAoEY29kZRgBIAEoBRILCgNtc2cYAiABKAkSIAoFaW5m",
            "b3MYAyADKAsyES5CYXR0bGVSZWNvcmRJbmZvQhBaBC47cGKqAgdIbHdkLlBC",
            "YgZwcm90bzM="));
      // Reading RankReflection.Descriptor here forces that class's static setup to run first, so
      // the dependency exists before this descriptor is built. The seven entries pair each class
      // and parser with its property names; RankInitReq comes first, matching MessageTypes[0].
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.RankReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.RankInitReq), global::Dortario.PB.RankInitReq.Parser, new[]{ "RankIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CommitCode), global::Dortario.PB.CommitCode.Parser, new[]{ "Code", "RobotId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CommitBattleRecordReq), global::Dortario.PB.CommitBattleRecordReq.Parser, new[]{ "RankId", "Winner", "Loser", "IsInitiatorWin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.CommitBattleRecordRes), global::Dortario.PB.CommitBattleRecordRes.Parser, new[]{ "Code", "Msg", "WinScore", "LoseScore", "CurWinScore", "CurLoseScore" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattleRecordInfo), global::Dortario.PB.BattleRecordInfo.Parser, new[]{ "RankId", "Winner", "Loser", "IsInitiatorWin", "BattleTimestamp", "WinScore", "LoseScore" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetBattleRecordReq), global::Dortario.PB.GetBattleRecordReq.Parser, new[]{ "RankId", "Page", "PageSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetBattleRecordRes), global::Dortario.PB.GetBattleRecordRes.Parser, new[]{ "Code", "Msg", "Infos" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// 排行榜初始化
  /// </summary>
  public sealed partial class RankInitReq : pb::IMessage<RankInitReq>
  {
    /// <summary>
    /// One shared parser; its factory makes an empty RankInitReq that parsing then fills through
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<RankInitReq> _parser = new pb::MessageParser<RankInitReq>(() => new RankInitReq());
    /// <summary>
    /// Stays null until a tag this class does not match is read or merged in. Anything kept here is
    /// written back by WriteTo and counted by CalculateSize.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RankInitReq> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.ArenaReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RankInitReq() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RankInitReq(RankInitReq other) : this() {
      // The list is cloned so the copy and the original can be edited independently.
      rankIds_ = other.rankIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RankInitReq Clone() {
      return new RankInitReq(this);
    }

    /// <summary>Field number for the "rankIds" field.</summary>
    public const int RankIdsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (length-delimited), so the list is written packed. For
    /// example, ids 3 and 7 become tag 10, length 2, then the bytes 3 and 7.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_rankIds_codec
        = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// Readonly, so it is never null. Callers change its contents through the RepeatedField but
    /// cannot replace it.
    /// </summary>
    private readonly pbc::RepeatedField<int> rankIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RankIds {
      get { return rankIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RankInitReq);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RankInitReq other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares elements in order, so [1,2] and [2,1] are unequal.
      if(!rankIds_.Equals(other.rankIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts at 1 and XORs in the list's hash; unknown fields contribute only when present.
      hash ^= rankIds_.GetHashCode();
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
      // Writes nothing for an empty list, so an empty RankInitReq serializes to zero bytes apart
      // from any unknown fields.
      rankIds_.WriteTo(output, _repeated_rankIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += rankIds_.CalculateSize(_repeated_rankIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RankInitReq other) {
      if (other == null) {
        return;
      }
      // Appends instead of replacing: merging [4] into [1,2] gives [1,2,4].
      rankIds_.Add(other.rankIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags are stored rather than dropped, so they survive a parse and
            // re-serialize round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Both encodings of field 1 are accepted: 10 is the packed form and 8 is a single varint
          // element (1*8+0). AddEntriesFrom handles either and appends to the list.
          case 10:
          case 8: {
            rankIds_.AddEntriesFrom(input, _repeated_rankIds_codec);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
