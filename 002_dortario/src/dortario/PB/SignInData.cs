/*
 * Holds sign-in progress as two long times, two int lists, a day counter and two flags, and
 * converts it to and from the protobuf wire format. WriteTo and CalculateSize must stay in step,
 * and MergeFrom(CodedInputStream) reads back the tags that WriteTo emits. The two lists are
 * readonly and have no setter, so copying and merging work on their contents: they are cloned,
 * appended to or filled. OnCreate resets LastLoginTime to 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
#region Messages
	public sealed class SignInData : global::Dortario.Framework.IBaseData
	    , pb::IMessage<SignInData>
    {
	    /// <summary>
	    /// Returns a constant key, so every instance of this type reports the same one.
	    /// </summary>
	    public  override string GetSaveKey()
	    {
		    return "SignInData";
	    }
	    /// <summary>
	    /// Resets only LastLoginTime; every other field keeps whatever value it already holds.
	    /// </summary>
	    public  override void OnCreate()
	    {
		    LastLoginTime = 0;
	    }
	    private pb::UnknownFieldSet _unknownFields;

	    private static readonly pb::MessageParser<SignInData> _parser = new pb::MessageParser<SignInData>(() => new SignInData());
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<SignInData> Parser { get { return _parser; } }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
		    get { return global::Dortario.PB.SignInDataReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		/// <summary>
		/// Tag 18 is field 2 with wire type 2 (2&lt;&lt;3 | 2), so the list is written packed: one
		/// tag, one length, then every value as a varint. Tag 34 packs field 4 the same way.
		/// </summary>
		private static readonly pb::FieldCodec<int> _repeated_hasSignInRewardDays_codec = pb::FieldCodec.ForInt32(18);
		private static readonly pb::FieldCodec<int> _repeated_hasLoginDays_codec = pb::FieldCodec.ForInt32(34);
		/// <summary>
		/// Being readonly, these lists can be assigned only here and in the constructors, which is
		/// why the copy constructor may replace them with clones. Elsewhere callers change only
		/// their contents.
		/// </summary>
		private readonly pbc::RepeatedField<int> hasSignInRewardDays_ = new pbc::RepeatedField<int>();
		private readonly pbc::RepeatedField<int> hasLoginDays_ = new pbc::RepeatedField<int>();

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SignInData() {
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SignInData(SignInData other) : this() {
	    // Copies the scalars and clones both lists, so adding to or removing from the copy's lists
	    // leaves the source's lists unchanged.
	    thisRoundOpenTime_ = other.thisRoundOpenTime_;
	    hasSignInRewardDays_ = other.hasSignInRewardDays_.Clone();
	    signInWindowHasShown_ = other.signInWindowHasShown_;
	    hasLoginDays_ = other.hasLoginDays_.Clone();
	    signInDays_ = other.signInDays_;
	    todayIsSignIn_ = other.todayIsSignIn_;
	    lastLoginTime_ = other.lastLoginTime_;
	    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public SignInData Clone() {
	        return new SignInData(this);
	    }

	    /// <summary>Field number for the "thisRoundOpenTime" field.</summary>
	    public const int ThisRoundOpenTimeFieldNumber = 1;
	    private long thisRoundOpenTime_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public long ThisRoundOpenTime {
	      get { return thisRoundOpenTime_; }
	      set {
		    thisRoundOpenTime_ = value;
	      }
	    }

	    /// <summary>Field number for the "hasSignInRewardDays" field.</summary>
	    public const int HasSignInRewardDaysFieldNumber = 2;
	    /// <summary>
	    /// The property has only a getter, so to replace the days a caller clears the list and adds
	    /// the new values.
	    /// </summary>
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pbc::RepeatedField<int> HasSignInRewardDays {
	      get { return hasSignInRewardDays_; }
	    }

	    /// <summary>Field number for the "signInWindowHasShown" field.</summary>
	    public const int SignInWindowHasShownFieldNumber = 3;
	    private bool signInWindowHasShown_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public bool SignInWindowHasShown {
	      get { return signInWindowHasShown_; }
	      set {
		    signInWindowHasShown_ = value;
	      }
	    }

	    /// <summary>Field number for the "hasLoginDays" field.</summary>
	    public const int HasLoginDaysFieldNumber = 4;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pbc::RepeatedField<int> HasLoginDays {
	      get { return hasLoginDays_; }
	    }

	    /// <summary>Field number for the "signInDays" field.</summary>
	    public const int SignInDaysFieldNumber = 5;
	    private int signInDays_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int SignInDays {
	      get { return signInDays_; }
	      set {
		    signInDays_ = value;
	      }
	    }

	    /// <summary>Field number for the "todayIsSignIn" field.</summary>
	    public const int TodayIsSignInFieldNumber = 6;
	    private bool todayIsSignIn_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public bool TodayIsSignIn {
	      get { return todayIsSignIn_; }
	      set {
		    todayIsSignIn_ = value;
	      }
	    }

	    /// <summary>Field number for the "lastLoginTime" field.</summary>
	    public const int LastLoginTimeFieldNumber = 7;
	    private long lastLoginTime_;
	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public long LastLoginTime {
	      get { return lastLoginTime_; }
	      set {
		    lastLoginTime_ = value;
	      }
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public override bool Equals(object other) {
	      return Equals(other as SignInData);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public bool Equals(SignInData other) {
	      if (ReferenceEquals(other, null)) {
	        return false;
	      }
	      if (ReferenceEquals(other, this)) {
	        return true;
	      }
	      if (ThisRoundOpenTime != other.ThisRoundOpenTime) return false;
	      if(!hasSignInRewardDays_.Equals(other.hasSignInRewardDays_)) return false;
	      if (SignInWindowHasShown != other.SignInWindowHasShown) return false;
	      if(!hasLoginDays_.Equals(other.hasLoginDays_)) return false;
	      if (SignInDays != other.SignInDays) return false;
	      if (TodayIsSignIn != other.TodayIsSignIn) return false;
	      if (LastLoginTime != other.LastLoginTime) return false;
	      return Equals(_unknownFields, other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public override int GetHashCode() {
	      // The lists are hashed every time because they are never null; the other fields are
	      // hashed only when non-default, matching WriteTo.
	      int hash = 1;
	      if (ThisRoundOpenTime != 0L) hash ^= ThisRoundOpenTime.GetHashCode();
	      hash ^= hasSignInRewardDays_.GetHashCode();
	      if (SignInWindowHasShown != false) hash ^= SignInWindowHasShown.GetHashCode();
	      hash ^= hasLoginDays_.GetHashCode();
	      if (SignInDays != 0) hash ^= SignInDays.GetHashCode();
	      if (TodayIsSignIn != false) hash ^= TodayIsSignIn.GetHashCode();
	      if (LastLoginTime != 0L) hash ^= LastLoginTime.GetHashCode();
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
	      // Tags 8, 24, 40, 48 and 56 are fields 1, 3, 5, 6 and 7 as varints. A 0 or false is
	      // skipped, so it reads back as the default.
	      if (ThisRoundOpenTime != 0L) {
	        output.WriteRawTag(8);
	        output.WriteInt64(ThisRoundOpenTime);
	      }
	      // An empty list writes nothing. For example, [1, 2, 3] writes tag 18, length 3, then 1,
	      // 2 and 3, which is 5 bytes.
	      hasSignInRewardDays_.WriteTo(output, _repeated_hasSignInRewardDays_codec);
	      if (SignInWindowHasShown != false) {
	        output.WriteRawTag(24);
	        output.WriteBool(SignInWindowHasShown);
	      }
	      hasLoginDays_.WriteTo(output, _repeated_hasLoginDays_codec);
	      if (SignInDays != 0) {
	        output.WriteRawTag(40);
	        output.WriteInt32(SignInDays);
	      }
	      if (TodayIsSignIn != false) {
	        output.WriteRawTag(48);
	        output.WriteBool(TodayIsSignIn);
	      }
	      // The 0 that OnCreate sets is not written at all, and reading such output gives 0 again.
	      if (LastLoginTime != 0L) {
	        output.WriteRawTag(56);
	        output.WriteInt64(LastLoginTime);
	      }
	      if (_unknownFields != null) {
	        _unknownFields.WriteTo(output);
	      }
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CalculateSize() {
	      int size = 0;
	      if (ThisRoundOpenTime != 0L) {
	        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ThisRoundOpenTime);
	      }
	      // The list's size includes its tag and length prefix when it has entries: [1, 2, 3]
	      // gives 5 and an empty list gives 0, matching what WriteTo writes.
	      size += hasSignInRewardDays_.CalculateSize(_repeated_hasSignInRewardDays_codec);
	      if (SignInWindowHasShown != false) {
	        size += 1 + 1;
	      }
	      size += hasLoginDays_.CalculateSize(_repeated_hasLoginDays_codec);
	      if (SignInDays != 0) {
	        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SignInDays);
	      }
	      if (TodayIsSignIn != false) {
	        size += 1 + 1;
	      }
	      if (LastLoginTime != 0L) {
	        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastLoginTime);
	      }
	      if (_unknownFields != null) {
	        size += _unknownFields.CalculateSize();
	      }
	      return size;
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(SignInData other) {
	      // Merging null leaves this record unchanged.
	      if (other == null) {
	        return;
	      }
	      // Scalars are copied only when they are non-default, so a merge cannot clear
	      // TodayIsSignIn or set a time back to 0.
	      if (other.ThisRoundOpenTime != 0L) {
	        ThisRoundOpenTime = other.ThisRoundOpenTime;
	      }
	      // Lists are appended to, not replaced or deduplicated. Merging HasSignInRewardDays [1,
	      // 2] into [2, 3] gives [2, 3, 1, 2], and merging the same record twice adds its entries
	      // twice.
	      hasSignInRewardDays_.Add(other.hasSignInRewardDays_);
	      if (other.SignInWindowHasShown != false) {
	        SignInWindowHasShown = other.SignInWindowHasShown;
	      }
	      hasLoginDays_.Add(other.hasLoginDays_);
	      if (other.SignInDays != 0) {
	        SignInDays = other.SignInDays;
	      }
	      if (other.TodayIsSignIn != false) {
	        TodayIsSignIn = other.TodayIsSignIn;
	      }
	      if (other.LastLoginTime != 0L) {
	        LastLoginTime = other.LastLoginTime;
	      }
	      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	    }

	    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(pb::CodedInputStream input) {
	      uint tag;
	      // Reads until ReadTag returns 0, which marks the end of the input or of the current
	      // length-limited section. A later value for a scalar overwrites an earlier one.
	      while ((tag = input.ReadTag()) != 0) {
	        switch(tag) {
	          // Any tag not listed is stored in _unknownFields, so WriteTo emits it again after
	          // the known fields.
	          default:
	            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
	            break;
	          case 8: {
	            ThisRoundOpenTime = input.ReadInt64();
	            break;
	          }
	          // Accepts both the packed form (18) and a single unpacked value (16), so input
	          // written either way parses. AddEntriesFrom appends to whatever the list already
	          // holds.
	          case 18:
	          case 16: {
	            hasSignInRewardDays_.AddEntriesFrom(input, _repeated_hasSignInRewardDays_codec);
	            break;
	          }
	          case 24: {
	            SignInWindowHasShown = input.ReadBool();
	            break;
	          }
	          // Same handling for field 4: 34 is packed and 32 is one unpacked value, both
	          // appended to HasLoginDays.
	          case 34:
	          case 32: {
	            hasLoginDays_.AddEntriesFrom(input, _repeated_hasLoginDays_codec);
	            break;
	          }
	          case 40: {
	            SignInDays = input.ReadInt32();
	            break;
	          }
	          case 48: {
	            TodayIsSignIn = input.ReadBool();
	            break;
	          }
	          case 56: {
	            LastLoginTime = input.ReadInt64();
	            break;
	          }
	        }
	      }
	    }

	}

#endregion
}

#endregion Designer generated code
