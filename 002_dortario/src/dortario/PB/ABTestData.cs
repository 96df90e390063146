/*
 * Holds ABTestGetState (an int32) and ABTestParams (a string-keyed map of ABTestParameter
 * messages) as a protobuf message, together with any unrecognised fields read from input. Parsing
 * enters through Parser or MergeFrom(CodedInputStream). Serialising goes through CalculateSize and
 * WriteTo. Both directions rely on the same wire tags: 8 for the state and 18 for each map entry.
 * The copy constructor, Equals, GetHashCode and both MergeFrom overloads each cover the same three
 * pieces of state, so a new field has to be added to all of them.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Dortario.PB
{
    public sealed class ABTestData : Framework.IBaseData, IMessage<ABTestData>, IMessage, IEquatable<ABTestData>, IDeepCloneable<ABTestData>
    {
        /// <summary>
        /// Collects fields whose tags MergeFrom(CodedInputStream) does not recognise. It stays null
        /// until one is seen, and WriteTo emits it again so such data survives a read and write
        /// round trip.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        public const int ABTestGetStateFieldNumber = 1;
        private int aBTestGetState_;
        public const int ABTestParamsFieldNumber = 2;

        private static readonly MessageParser<ABTestData> _parser = new MessageParser<ABTestData>(() => new ABTestData());

        /// <summary>
        /// Each map entry is encoded as a nested message: the key under tag 10 (field 1,
        /// length-delimited string) and the value under tag 18 (field 2, message). The final 18 is
        /// the outer tag of field 2 of ABTestData, which must match case 18 in
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly MapField<string, ABTestParameter>.Codec _map_aBTestParams_codec =
            new MapField<string, ABTestParameter>.Codec(FieldCodec.ForString(10, ""), FieldCodec.ForMessage(18, ABTestParameter.Parser), 18);

        /// <summary>
        /// The map is readonly and exposed only through a getter, so callers change its entries in
        /// place rather than swapping the map.
        /// </summary>
        private readonly MapField<string, ABTestParameter> aBTestParams_ = new MapField<string, ABTestParameter>();

        public override string GetSaveKey()
        {
            return "ABTestData";
        }
        public override void OnCreate()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<ABTestData> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return ABTestDataReflection.Descriptor.MessageTypes[0]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public ABTestData()
        {
        }

        [DebuggerNonUserCode]
        public ABTestData(ABTestData other) : this()
        {
            aBTestGetState_ = other.aBTestGetState_;
            // MapField.Clone deep-clones each ABTestParameter value, so editing the copy's map or
            // its values does not reach the source message.
            aBTestParams_ = other.aBTestParams_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public ABTestData Clone()
        {
            return new ABTestData(this);
        }

        [DebuggerNonUserCode]
        public int ABTestGetState
        {
            get { return aBTestGetState_; }
            set { aBTestGetState_ = value; }
        }

        [DebuggerNonUserCode]
        public MapField<string, ABTestParameter> ABTestParams
        {
            get { return aBTestParams_; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as ABTestData);
        }

        [DebuggerNonUserCode]
        public bool Equals(ABTestData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ABTestGetState != other.ABTestGetState)
            {
                return false;
            }
            // The maps are compared by their entries, not by reference. Unknown fields also take
            // part, so messages that differ only in unrecognised data are unequal.
            if (!ABTestParams.Equals(other.ABTestParams))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // A zero state is left out of the hash, mirroring WriteTo, which omits it. The map's
            // hash is folded in even when the map is empty.
            if (ABTestGetState != 0)
            {
                hash ^= ABTestGetState.GetHashCode();
            }
            hash ^= ABTestParams.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Zero is the proto3 default and is not written, so a reader sees zero for the absent
            // field. Tag 8 is field 1 with the varint wire type.
            if (ABTestGetState != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ABTestGetState);
            }
            aBTestParams_.WriteTo(output, _map_aBTestParams_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ABTestGetState != 0)
            {
                // The size is one byte for tag 8 plus the varint length: a state of 300 takes 2
                // bytes, giving 3, and a negative value takes 10. This must stay in step with
                // WriteTo.
                size += 1 + CodedOutputStream.ComputeInt32Size(ABTestGetState);
            }
            size += aBTestParams_.CalculateSize(_map_aBTestParams_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(ABTestData other)
        {
            if (other == null)
            {
                return;
            }
            // A zero state in other counts as unset and does not overwrite the state here. In the
            // map, other's entries replace any with the same key and add new ones.
            if (other.ABTestGetState != 0)
            {
                ABTestGetState = other.ABTestGetState;
            }
            aBTestParams_.MergeFrom(other.aBTestParams_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. If tag 8 occurs twice,
            // the last value read wins.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unrecognised tags are stored in _unknownFields instead of being dropped.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8:
                        ABTestGetState = input.ReadInt32();
                        break;
                    case 18:
                        // Each tag 18 carries one map entry. A later entry with a key already
                        // present replaces the earlier value.
                        aBTestParams_.AddEntriesFrom(input, _map_aBTestParams_codec);
                        break;
                }
            }
        }
    }
}
