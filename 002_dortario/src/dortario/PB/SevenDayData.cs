/*
 * Holds one save record made of three ints, two timestamps, two HashSetInt sub-messages and a
 * flag, and converts it to and from the protobuf wire format. WriteTo and CalculateSize must visit
 * the same fields under the same conditions, because one sizes the output and the other fills it.
 * MergeFrom(CodedInputStream) is the reverse path and is keyed by the same wire tags that WriteTo
 * emits. MergeFrom(SevenDayData), the copy constructor and Clone move state between instances. The
 * four message-typed fields start non-null, so a fresh instance still writes them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
#region Messages
	public sealed class SevenDayData : global::Dortario.Framework.IBaseData
	    , pb::IMessage<SevenDayData>
    {
	    /// <summary>
	    /// Returns a constant key, so every instance of this type reports the same one.
	    /// </summary>
	    public  override string GetSaveKey()
	    {
		    return "SevenDayData";
	    }
	    /// <summary>
	    /// Left empty, so a new record keeps its field defaults: zero ints, a false flag, and fresh
	    /// empty timestamps and sets.
	    /// </summary>
	    public  override void OnCreate()
	    {
	    }
	    /// <summary>
	    /// Stays null until MergeFrom(CodedInputStream) meets a tag this class does not handle.
	    /// From then on it keeps those fields so that WriteTo writes them back out and Equals and
	    /// GetHashCode take them into account.
	    /// </summary>
	    private pb::UnknownFieldSet _unknownFields;

	    /// <summary>
	    /// The factory yields an empty instance, which parsing then fills through
	    /// MergeFrom(CodedInputStream).
	    /// </summary>
	    private static readonly pb::MessageParser<SevenDayData> _parser = new pb::MessageParser<SevenDayData>(() => new SevenDayData());
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<SevenDayData> Parser { get { return _parser; } }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
		    // Index 0 relies on this message being the first type in the descriptor held by
		    // SevenDayDataReflection.
		    get { return global::Dortario.PB.SevenDayDataReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		/// <summary>
		/// These four start as empty instances rather than null, so WriteTo emits their tags even
		/// when nothing was set. Their setters accept null, and a null field is left out of
		/// writing, sizing and hashing.
		/// </summary>
		private pb::WellKnownTypes.Timestamp lastLoginTimeStamp_ = new pb::WellKnownTypes.Timestamp();
		private pb::WellKnownTypes.Timestamp endTimeStamp_ = new pb::WellKnownTypes.Timestamp();
		private global::Dortario.PB.HashSetInt completeTasks_ = new global::Dortario.PB.HashSetInt();
		private global::Dortario.PB.HashSetInt getPointRewardIds_ = new global::Dortario.PB.HashSetInt();

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SevenDayData() {
	    }

	    /// <summary>
	    /// Copies the scalars and deep-clones each sub-message, so later changes to the copy's
	    /// timestamps or sets do not reach the source. A sub-message that is null in the source
	    /// stays null in the copy.
	    /// </summary>
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SevenDayData(SevenDayData other) : this() {
	    currentDay_ = other.currentDay_;
	    pointsCount_ = other.pointsCount_;
	    lastLoginTimeStamp_ = other.lastLoginTimeStamp_ != null ? other.lastLoginTimeStamp_.Clone() : null;
	    endTimeStamp_ = other.endTimeStamp_ != null ? other.endTimeStamp_.Clone() : null;
	    completeTasks_ = other.completeTasks_ != null ? other.completeTasks_.Clone() : null;
	    getPointRewardIds_ = other.getPointRewardIds_ != null ? other.getPointRewardIds_.Clone() : null;
	    isSendCanGetBigReardEvent_ = other.isSendCanGetBigReardEvent_;
	    currentState_ = other.currentState_;
	    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SevenDayData Clone() {
	        return new SevenDayData(this);
	    }

	    /// <summary>Field number for the "currentDay" field.</summary>
	    public const int CurrentDayFieldNumber = 1;
	    private int currentDay_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CurrentDay {
	      get { return currentDay_; }
	      set {
		    currentDay_ = value;
	      }
	    }

	    /// <summary>Field number for the "pointsCount" field.</summary>
	    public const int PointsCountFieldNumber = 2;
	    private int pointsCount_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int PointsCount {
	      get { return pointsCount_; }
	      set {
		    pointsCount_ = value;
	      }
	    }

	    /// <summary>Field number for the "lastLoginTimeStamp" field.</summary>
	    public const int LastLoginTimeStampFieldNumber = 3;
	    /// <summary>
	    /// The setter stores the given reference as is, so the caller and this record share one
	    /// Timestamp object afterwards.
	    /// </summary>
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pb::WellKnownTypes.Timestamp LastLoginTimeStamp {
	      get { return lastLoginTimeStamp_; }
	      set {
		    lastLoginTimeStamp_ = value;
	      }
	    }

	    /// <summary>Field number for the "endTimeStamp" field.</summary>
	    public const int EndTimeStampFieldNumber = 4;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pb::WellKnownTypes.Timestamp EndTimeStamp {
	      get { return endTimeStamp_; }
	      set {
		    endTimeStamp_ = value;
	      }
	    }

	    /// <summary>Field number for the "completeTasks" field.</summary>
	    public const int CompleteTasksFieldNumber = 5;
	    /// <summary>
	    /// As with the timestamps, the setter keeps the caller's HashSetInt reference rather than a
	    /// copy.
	    /// </summary>
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public global::Dortario.PB.HashSetInt CompleteTasks {
	      get { return completeTasks_; }
	      set {
		    completeTasks_ = value;
	      }
	    }

	    /// <summary>Field number for the "getPointRewardIds" field.</summary>
	    public const int GetPointRewardIdsFieldNumber = 6;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public global::Dortario.PB.HashSetInt GetPointRewardIds {
	      get { return getPointRewardIds_; }
	      set {
		    getPointRewardIds_ = value;
	      }
	    }

	    /// <summary>Field number for the "isSendCanGetBigReardEvent" field.</summary>
	    public const int IsSendCanGetBigReardEventFieldNumber = 7;
	    private bool isSendCanGetBigReardEvent_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public bool IsSendCanGetBigReardEvent {
	      get { return isSendCanGetBigReardEvent_; }
	      set {
		    isSendCanGetBigReardEvent_ = value;
	      }
	    }

	    /// <summary>Field number for the "currentState" field.</summary>
	    public const int CurrentStateFieldNumber = 8;
	    private int currentState_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CurrentState {
	      get { return currentState_; }
	      set {
		    currentState_ = value;
	      }
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public override bool Equals(object other) {
	      return Equals(other as SevenDayData);
	    }

	    /// <summary>
	    /// Compares field by field and uses object.Equals for message fields, so two nulls count as
	    /// equal and null against non-null counts as different. Unknown fields are compared too, so
	    /// records that differ only in unrecognized data are unequal.
	    /// </summary>
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public bool Equals(SevenDayData other) {
	      if (ReferenceEquals(other, null)) {
	        return false;
	      }
	      if (ReferenceEquals(other, this)) {
	        return true;
	      }
	      if (CurrentDay != other.CurrentDay) return false;
	      if (PointsCount != other.PointsCount) return false;
	      if (!object.Equals(LastLoginTimeStamp, other.LastLoginTimeStamp)) return false;
	      if (!object.Equals(EndTimeStamp, other.EndTimeStamp)) return false;
	      if (!object.Equals(CompleteTasks, other.CompleteTasks)) return false;
	      if (!object.Equals(GetPointRewardIds, other.GetPointRewardIds)) return false;
	      if (IsSendCanGetBigReardEvent != other.IsSendCanGetBigReardEvent) return false;
	      if (CurrentState != other.CurrentState) return false;
	      return Equals(_unknownFields, other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public override int GetHashCode() {
	      // Starts at 1 and XORs in each field only when it differs from its default, using the
	      // same conditions as WriteTo, so equal records give equal hashes.
	      int hash = 1;
	      if (CurrentDay != 0) hash ^= CurrentDay.GetHashCode();
	      if (PointsCount != 0) hash ^= PointsCount.GetHashCode();
	      if (lastLoginTimeStamp_ != null) hash ^= LastLoginTimeStamp.GetHashCode();
	      if (endTimeStamp_ != null) hash ^= EndTimeStamp.GetHashCode();
	      if (completeTasks_ != null) hash ^= CompleteTasks.GetHashCode();
	      if (getPointRewardIds_ != null) hash ^= GetPointRewardIds.GetHashCode();
	      if (IsSendCanGetBigReardEvent != false) hash ^= IsSendCanGetBigReardEvent.GetHashCode();
	      if (CurrentState != 0) hash ^= CurrentState.GetHashCode();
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
	      // Each tag is the field number shifted left three bits plus the wire type: 8 is field 1
	      // as a varint, 26 is field 3 length-delimited (3<<3 | 2), and 64 is field 8 as a varint.
	      // Ints equal to 0 and a false flag are skipped, so reading the output back leaves them
	      // at their defaults.
	      if (CurrentDay != 0) {
	        output.WriteRawTag(8);
	        output.WriteInt32(CurrentDay);
	      }
	      if (PointsCount != 0) {
	        output.WriteRawTag(16);
	        output.WriteInt32(PointsCount);
	      }
	      // Message fields are written whenever they are non-null, even if empty. WriteMessage
	      // writes a length prefix and then the sub-message's bytes.
	      if (lastLoginTimeStamp_ != null) {
	        output.WriteRawTag(26);
	        output.WriteMessage(LastLoginTimeStamp);
	      }
	      if (endTimeStamp_ != null) {
	        output.WriteRawTag(34);
	        output.WriteMessage(EndTimeStamp);
	      }
	      if (completeTasks_ != null) {
	        output.WriteRawTag(42);
	        output.WriteMessage(CompleteTasks);
	      }
	      if (getPointRewardIds_ != null) {
	        output.WriteRawTag(50);
	        output.WriteMessage(GetPointRewardIds);
	      }
	      if (IsSendCanGetBigReardEvent != false) {
	        output.WriteRawTag(56);
	        output.WriteBool(IsSendCanGetBigReardEvent);
	      }
	      if (CurrentState != 0) {
	        output.WriteRawTag(64);
	        output.WriteInt32(CurrentState);
	      }
	      // Unknown fields are written after all known fields, so data under unrecognized tags
	      // survives a read-then-write round trip.
	      if (_unknownFields != null) {
	        _unknownFields.WriteTo(output);
	      }
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CalculateSize() {
	      int size = 0;
	      // Every field number here is below 16, so each tag fits in one varint byte; that is the
	      // 1 added per field. For example, CurrentDay 5 costs 1 + 1 = 2 bytes and CurrentDay 300
	      // costs 1 + 2 = 3. A negative value costs 1 + 10, because a negative Int32 is
	      // sign-extended to 64 bits.
	      if (CurrentDay != 0) {
	        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentDay);
	      }
	      if (PointsCount != 0) {
	        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PointsCount);
	      }
	      // A default Timestamp has no set fields, so its entry is one tag byte plus a one-byte
	      // zero length. That adds 2 bytes for each timestamp on a fresh record.
	      if (lastLoginTimeStamp_ != null) {
	        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastLoginTimeStamp);
	      }
	      if (endTimeStamp_ != null) {
	        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndTimeStamp);
	      }
	      if (completeTasks_ != null) {
	        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CompleteTasks);
	      }
	      if (getPointRewardIds_ != null) {
	        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetPointRewardIds);
	      }
	      // A bool always takes one byte on the wire, so no size computation is needed.
	      if (IsSendCanGetBigReardEvent != false) {
	        size += 1 + 1;
	      }
	      if (CurrentState != 0) {
	        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentState);
	      }
	      if (_unknownFields != null) {
	        size += _unknownFields.CalculateSize();
	      }
	      return size;
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(SevenDayData other) {
	      // Merging null leaves this record unchanged.
	      if (other == null) {
	        return;
	      }
	      // Scalars are copied only when they are non-default, so a merge can never reset
	      // CurrentDay, PointsCount, CurrentState or the flag to 0 or false.
	      if (other.CurrentDay != 0) {
	        CurrentDay = other.CurrentDay;
	      }
	      if (other.PointsCount != 0) {
	        PointsCount = other.PointsCount;
	      }
	      // The sub-message is merged into the existing instance rather than replaced, and one is
	      // created first if this side is null. Because the existing object is kept, other holders
	      // of the same reference see the merged values.
	      if (other.lastLoginTimeStamp_ != null) {
	        if (lastLoginTimeStamp_ == null) {
	          LastLoginTimeStamp = new pb::WellKnownTypes.Timestamp();
	        }
	        LastLoginTimeStamp.MergeFrom(other.LastLoginTimeStamp);
	      }
	      if (other.endTimeStamp_ != null) {
	        if (endTimeStamp_ == null) {
	          EndTimeStamp = new pb::WellKnownTypes.Timestamp();
	        }
	        EndTimeStamp.MergeFrom(other.EndTimeStamp);
	      }
	      if (other.completeTasks_ != null) {
	        if (completeTasks_ == null) {
	          CompleteTasks = new global::Dortario.PB.HashSetInt();
	        }
	        CompleteTasks.MergeFrom(other.CompleteTasks);
	      }
	      if (other.getPointRewardIds_ != null) {
	        if (getPointRewardIds_ == null) {
	          GetPointRewardIds = new global::Dortario.PB.HashSetInt();
	        }
	        GetPointRewardIds.MergeFrom(other.GetPointRewardIds);
	      }
	      if (other.IsSendCanGetBigReardEvent != false) {
	        IsSendCanGetBigReardEvent = other.IsSendCanGetBigReardEvent;
	      }
	      if (other.CurrentState != 0) {
	        CurrentState = other.CurrentState;
	      }
	      // Unknown fields from both sides are combined, not replaced.
	      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(pb::CodedInputStream input) {
	      uint tag;
	      // Reads until ReadTag returns 0, which marks the end of the input or of the current
	      // length-limited sub-message. A repeated scalar tag overwrites the earlier value, and a
	      // repeated message tag merges into the same instance. Parsing into a non-empty record
	      // therefore layers the input over the state it already has.
	      while ((tag = input.ReadTag()) != 0) {
	        switch(tag) {
	          // Any tag not listed is stored in _unknownFields rather than dropped, including a
	          // known field number that arrives with a different wire type.
	          default:
	            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
	            break;
	          case 8: {
	            CurrentDay = input.ReadInt32();
	            break;
	          }
	          case 16: {
	            PointsCount = input.ReadInt32();
	            break;
	          }
	          case 26: {
	            if (lastLoginTimeStamp_ == null) {
	              LastLoginTimeStamp = new pb::WellKnownTypes.Timestamp();
	            }
	            input.ReadMessage(LastLoginTimeStamp);
	            break;
	          }
	          case 34: {
	            if (endTimeStamp_ == null) {
	              EndTimeStamp = new pb::WellKnownTypes.Timestamp();
	            }
	            input.ReadMessage(EndTimeStamp);
	            break;
	          }
	          case 42: {
	            if (completeTasks_ == null) {
	              CompleteTasks = new global::Dortario.PB.HashSetInt();
	            }
	            input.ReadMessage(CompleteTasks);
	            break;
	          }
	          case 50: {
	            if (getPointRewardIds_ == null) {
	              GetPointRewardIds = new global::Dortario.PB.HashSetInt();
	            }
	            input.ReadMessage(GetPointRewardIds);
	            break;
	          }
	          case 56: {
	            IsSendCanGetBigReardEvent = input.ReadBool();
	            break;
	          }
	          case 64: {
	            CurrentState = input.ReadInt32();
	            break;
	          }
	        }
	      }
	    }

	}

#endregion
}

#endregion Designer generated code
