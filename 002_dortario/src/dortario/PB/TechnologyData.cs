/*
 * Holds one map from int keys to int values and converts it to and from the protobuf wire format.
 * Reading goes through Parser or MergeFrom(CodedInputStream), which loops over tags and feeds
 * field 1 entries through the static map codec. WriteTo and CalculateSize walk the same map with
 * that same codec, so the bytes written match the size reported. Tags the loop does not recognise
 * are kept in _unknownFields and written back after the map, so a read-then-write keeps them.
 * OnCreate sets nothing, so a created instance starts with an empty map.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Dortario.PB
{
    /// <summary>
    /// 科技数据结构
    /// </summary>
    public sealed class TechnologyData :
        Dortario.Framework.IBaseData,
        global::Google.Protobuf.IMessage<TechnologyData>,
        global::Google.Protobuf.IMessage,
        global::System.IEquatable<TechnologyData>,
        global::Google.Protobuf.IDeepCloneable<TechnologyData>
    {
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in; WriteTo, CalculateSize and
        /// GetHashCode test for null before using it.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        public override string GetSaveKey()
        {
            return "TechnologyData";
        }

        public override void OnCreate()
        {
        }

        private static readonly pb::MessageParser<TechnologyData> _parser = new pb::MessageParser<TechnologyData>(() => new TechnologyData());
        /// <summary>
        /// Each map entry is a nested record: its key is written under tag 8 (field 1, varint) and
        /// its value under tag 16 (field 2, varint). The whole entry carries tag 10, which is field
        /// 1 with the length-delimited wire type (1 &lt;&lt; 3 | 2 = 10).
        /// </summary>
        private static readonly pbc::MapField<int, int>.Codec _map_buffLvl_codec =
            new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);

        /// <summary>Field number for the "buffLvl" field.</summary>
        public const int BuffLvlFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<TechnologyData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            get { return global::Dortario.PB.TechnologyDataReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TechnologyData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TechnologyData(TechnologyData other) : this() {
            // Clone gives the copy its own map object, so adding or removing keys on the copy does
            // not change other.
            buffLvl_ = other.buffLvl_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TechnologyData Clone() {
            return new TechnologyData(this);
        }

        /// <summary>
        /// Readonly and never null; callers edit entries through BuffLvl because there is no setter
        /// to replace the map.
        /// </summary>
        private readonly pbc::MapField<int, int> buffLvl_ = new pbc::MapField<int, int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, int> BuffLvl {
            get { return buffLvl_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as TechnologyData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(TechnologyData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // MapField equality compares entries by key and value rather than by reference, so two
            // instances read from the same bytes compare equal.
            if (!BuffLvl.Equals(other.BuffLvl)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // The hash starts at 1 and XORs in the map and any unknown fields, so instances that
            // are equal under Equals get the same hash.
            hash ^= BuffLvl.GetHashCode();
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
            buffLvl_.WriteTo(output, _map_buffLvl_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += buffLvl_.CalculateSize(_map_buffLvl_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(TechnologyData other) {
            if (other == null) {
                return;
            }
            // Entries from other are put into this map; where a key is present on both sides, it
            // ends with other's value.
            buffLvl_.MergeFrom(other.buffLvl_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. Only tag 10 is handled;
            // an unexpected tag such as 18 falls to default and is stored as an unknown field
            // instead of failing.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // Each tag-10 record holds one map entry, so a map of three keys arrives
                        // as three passes through this case.
                        buffLvl_.AddEntriesFrom(input, _map_buffLvl_codec);
                        break;
                    }
                }
            }
        }
    }
}
