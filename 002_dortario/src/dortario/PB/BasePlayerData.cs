/*
 * Holds a login record (a first-login flag, three timestamps, two day counters and the AdjustAdid
 * string) as a protobuf message that also derives from the IBaseData save type. OnCreate seeds a
 * new record, and GetSaveKey supplies its key. WriteTo, CalculateSize and
 * MergeFrom(CodedInputStream) must agree on the same wire tags. The scalars and the string are
 * written only when they differ from their defaults, and the timestamps are written whenever they
 * are non-null. Any tag the reader does not recognise is kept in _unknownFields, so it survives a
 * read-then-write round trip. Clone, Equals and GetHashCode all cover the same seven fields plus
 * the unknown set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Dortario.Framework;

namespace Dortario.PB {
  /// <summary>
  ///Base protocol data body one message
  /// </summary>
  [global::System.Serializable]
  public sealed class BasePlayerData : IBaseData, pb::IMessage<BasePlayerData>
  , System.IEquatable<BasePlayerData>, pb::IDeepCloneable<BasePlayerData>
  {
    /// <summary>
    /// Shared parser whose factory hands each parse a fresh empty instance, which is then filled by
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BasePlayerData> _parser = new pb::MessageParser<BasePlayerData>(() => new BasePlayerData());
    /// <summary>
    /// Holds fields read from the wire under tags this type doesn't handle. It stays null until one
    /// is seen, and WriteTo, CalculateSize and GetHashCode skip it while null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    #region Constructors
    /// <summary>
    /// nameof turns the class name into a compile-time string, so renaming the class also changes
    /// this key.
    /// </summary>
    public override string GetSaveKey()
    {
        return nameof(BasePlayerData);
    }
    public override  void OnDeserialize() {
    }

    public override void OnSerialize() {

    }

    /// <summary>
    /// Marks the record as a first login and stamps first-login and last-logout with
    /// GameEntity.DateTime.Now. ThisLoginTime gets a fixed constant date instead of now. LoginDays,
    /// ContinueLoginDays and AdjustAdid keep their zero or empty defaults.
    /// </summary>
    public override void OnCreate() {
      IsFirstLogin = true;
      FirstLoginTime = GameEntity.DateTime.Now.ToTimeStramp();
      LastLogOutTime = GameEntity.DateTime.Now.ToTimeStramp();
      ThisLoginTime = new System.DateTime(2000, 1, 1).ToTimeStramp();
    }

    /// <summary>Field number for the "IsFirstLogin" field.</summary>
    public const int IsFirstLoginFieldNumber = 1;
    private bool isFirstLogin_;

    /// <summary>Field number for the "FirstLoginTime" field.</summary>
    public const int FirstLoginTimeFieldNumber = 2;
    /// <summary>Field number for the "LastLogOutTime" field.</summary>
    public const int LastLogOutTimeFieldNumber = 3;
    /// <summary>Field number for the "ThisLoginTime" field.</summary>
    public const int ThisLoginTimeFieldNumber = 4;
    /// <summary>Field number for the "LoginDays" field.</summary>
    public const int LoginDaysFieldNumber = 5;
    private int loginDays_;

    /// <summary>Field number for the "ContinueLoginDays" field.</summary>
    public const int ContinueLoginDaysFieldNumber = 6;
    private int continueLoginDays_;

    /// <summary>Field number for the "AdjustAdid" field.</summary>
    public const int AdjustAdidFieldNumber = 7;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BasePlayerData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this type to the first message declared in the descriptor held by
      // BasePlayerDataReflection.
      get { return global::Dortario.PB.BasePlayerDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The timestamps start as empty instances rather than null. A fresh object therefore
    /// serializes them as zero-length sub-messages unless a setter stores null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp firstLoginTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastLogOutTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    private global::Google.Protobuf.WellKnownTypes.Timestamp thisLoginTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    /// <summary>
    /// Starts empty rather than null, and the setter rejects null, so the Length checks below never
    /// meet a null through normal use.
    /// </summary>
    private string adjustAdid_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BasePlayerData() {
    }

    /// <summary>
    /// Deep copy: each Timestamp is cloned so the copy and the original share no mutable
    /// sub-message, and a null timestamp stays null. Strings are immutable, so copying the
    /// reference is enough.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BasePlayerData(BasePlayerData other) : this() {
      isFirstLogin_ = other.isFirstLogin_;
      FirstLoginTime = other.firstLoginTime_ != null ? other.FirstLoginTime.Clone() : null;
      LastLogOutTime = other.lastLogOutTime_ != null ? other.LastLogOutTime.Clone() : null;
      ThisLoginTime = other.thisLoginTime_ != null ? other.ThisLoginTime.Clone() : null;
      loginDays_ = other.loginDays_;
      continueLoginDays_ = other.continueLoginDays_;
      adjustAdid_ = other.adjustAdid_;
      // Unknown fields are copied as well, so a clone re-serializes to the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BasePlayerData Clone() {
      return new BasePlayerData(this);
    }
    #endregion

    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsFirstLogin {
      get { return isFirstLogin_; }
      set {
        isFirstLogin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FirstLoginTime {
      get { return firstLoginTime_; }
      set {
        firstLoginTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastLogOutTime {
      get { return lastLogOutTime_; }
      set {
        lastLogOutTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ThisLoginTime {
      get { return thisLoginTime_; }
      set {
        thisLoginTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LoginDays {
      get { return loginDays_; }
      set {
        loginDays_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ContinueLoginDays {
      get { return continueLoginDays_; }
      set {
        continueLoginDays_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AdjustAdid {
      get { return adjustAdid_; }
      set {
        // Throws ArgumentNullException on null, which leaves the empty string as the only unset
        // value.
        adjustAdid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    #endregion

    #region Methods
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or an object of another type, becomes null through the 'as' cast, and the
      // typed overload then returns false.
      return Equals(other as BasePlayerData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BasePlayerData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsFirstLogin != other.IsFirstLogin) return false;
      // object.Equals counts two null timestamps as equal and a single null as unequal before it
      // falls back to Timestamp's value equality.
      if (!object.Equals(FirstLoginTime, other.FirstLoginTime)) return false;
      if (!object.Equals(LastLogOutTime, other.LastLogOutTime)) return false;
      if (!object.Equals(ThisLoginTime, other.ThisLoginTime)) return false;
      if (LoginDays != other.LoginDays) return false;
      if (ContinueLoginDays != other.ContinueLoginDays) return false;
      if (AdjustAdid != other.AdjustAdid) return false;
      // Unknown fields count too, so two objects with identical known fields but different
      // unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Default-valued fields are left out of the XOR, just as they are left off the wire. Equal
      // objects still hash alike because Equals compares the same fields.
      int hash = 1;
      if (IsFirstLogin != false) hash ^= IsFirstLogin.GetHashCode();
      if (firstLoginTime_ != null) hash ^= FirstLoginTime.GetHashCode();
      if (lastLogOutTime_ != null) hash ^= LastLogOutTime.GetHashCode();
      if (thisLoginTime_ != null) hash ^= ThisLoginTime.GetHashCode();
      if (LoginDays != 0) hash ^= LoginDays.GetHashCode();
      if (ContinueLoginDays != 0) hash ^= ContinueLoginDays.GetHashCode();
      if (AdjustAdid.Length != 0) hash ^= AdjustAdid.GetHashCode();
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
      // Each tag is (field number << 3) | wire type. Field 1 as a varint gives 8, field 2 as
      // length-delimited gives 2<<3|2 = 18, field 5 as a varint gives 40, and field 7 gives 58. A
      // changed field number needs its tag changed here, in CalculateSize and in the reader.
      if (IsFirstLogin != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsFirstLogin);
      }
      if (firstLoginTime_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FirstLoginTime);
      }
      if (lastLogOutTime_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(LastLogOutTime);
      }
      if (thisLoginTime_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ThisLoginTime);
      }
      if (LoginDays != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(LoginDays);
      }
      if (ContinueLoginDays != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ContinueLoginDays);
      }
      if (AdjustAdid.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(AdjustAdid);
      }
      // Unrecognised fields are appended after the known ones, so data this type can't interpret
      // is passed through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsFirstLogin != false) {
        // One tag byte plus one byte for the value, because true encodes as the single varint byte
        // 1.
        size += 1 + 1;
      }
      if (firstLoginTime_ != null) {
        // Adds the tag byte plus the sub-message's length prefix and body. Each tag fits in one
        // byte because every field number here is below 16.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FirstLoginTime);
      }
      if (lastLogOutTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastLogOutTime);
      }
      if (thisLoginTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ThisLoginTime);
      }
      if (LoginDays != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LoginDays);
      }
      if (ContinueLoginDays != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ContinueLoginDays);
      }
      if (AdjustAdid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AdjustAdid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BasePlayerData other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging from an object whose IsFirstLogin is false, or
      // whose counters are 0, leaves this object's values in place.
      if (other.IsFirstLogin != false) {
        IsFirstLogin = other.IsFirstLogin;
      }
      if (other.firstLoginTime_ != null) {
        // Timestamps merge into the existing instance, which is created first if null. Only the
        // non-zero seconds or nanos from other replace ours.
        if (firstLoginTime_ == null) {
          FirstLoginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FirstLoginTime.MergeFrom(other.FirstLoginTime);
      }
      if (other.lastLogOutTime_ != null) {
        if (lastLogOutTime_ == null) {
          LastLogOutTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastLogOutTime.MergeFrom(other.LastLogOutTime);
      }
      if (other.thisLoginTime_ != null) {
        if (thisLoginTime_ == null) {
          ThisLoginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ThisLoginTime.MergeFrom(other.ThisLoginTime);
      }
      if (other.LoginDays != 0) {
        LoginDays = other.LoginDays;
      }
      if (other.ContinueLoginDays != 0) {
        ContinueLoginDays = other.ContinueLoginDays;
      }
      if (other.AdjustAdid.Length != 0) {
        AdjustAdid = other.AdjustAdid;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored, not dropped. That includes a known field number
            // arriving with another wire type, e.g. field 1 as length-delimited gives tag 10.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            IsFirstLogin = input.ReadBool();
            break;
          }
          case 18: {
            // Reading a sub-message merges into the existing Timestamp, so a repeated occurrence
            // of the field combines with the earlier one instead of replacing it.
            if (firstLoginTime_ == null) {
              FirstLoginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FirstLoginTime);
            break;
          }
          case 26: {
            if (lastLogOutTime_ == null) {
              LastLogOutTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastLogOutTime);
            break;
          }
          case 34: {
            if (thisLoginTime_ == null) {
              ThisLoginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ThisLoginTime);
            break;
          }
          case 40: {
            LoginDays = input.ReadInt32();
            break;
          }
          case 48: {
            ContinueLoginDays = input.ReadInt32();
            break;
          }
          case 58: {
            AdjustAdid = input.ReadString();
            break;
          }
        }
      }
    }

    #endregion

  }
}

#endregion Designer generated code
