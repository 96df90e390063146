/*
 * Defines a message with no declared fields and the reflection holder that builds its file
 * descriptor. LoginDataReflection's static constructor decodes a serialized descriptor that
 * depends on no other file and registers LoginData and its Parser; LoginData.Descriptor then reads
 * entry 0 of it. Since no field is declared, every tag read lands in _unknownFields. WriteTo,
 * CalculateSize, Equals, GetHashCode and both MergeFrom methods act on that set alone, so parsing
 * and then writing yields the fields that were read.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/LoginData.proto</summary>
  public static class LoginDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first read of Descriptor. The empty dependency array means this
    /// descriptor resolves without any other file's descriptor.
    /// </summary>
    static LoginDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdhcmNoaXZlL0xvZ2luRGF0YS5wcm90byILCglMb2dpbkRhdGFCEFoELjtw",
            "YqjRK2ukf8FxQTUhQeDad3IaVa=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.LoginData), global::Dortario.PB.LoginData.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class LoginData : pb::IMessage<LoginData>
    {
    /// <summary>
    /// The only state this message holds; it stays null until an unknown tag is parsed or merged
    /// in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    #region Constructors
    public LoginData() {
    }

    /// <summary>
    /// Only the unknown fields exist to copy; a null set stays null.
    /// </summary>
    public LoginData(LoginData other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginData Clone() {
      return new LoginData(this);
    }
    #endregion

    #region Properties
    #endregion

    #region Static fields
    private static readonly pb::MessageParser<LoginData> _parser = new pb::MessageParser<LoginData>(() => new LoginData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LoginData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.LoginDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }


    #endregion

    #region Equality
    /// <summary>
    /// Two fresh instances both hold null unknown fields and so compare equal.
    /// </summary>
    public bool Equals(LoginData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override bool Equals(object other) {
      return Equals(other as LoginData);
    }

    /// <summary>
    /// An instance with no unknown fields hashes to the seed value 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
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
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoginData other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// With no field cases, every tag goes to default and is kept in _unknownFields until ReadTag
    /// returns 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
