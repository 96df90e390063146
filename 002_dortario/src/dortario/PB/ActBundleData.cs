/*
 * Stores bundle sale state as a protobuf message and adds two helpers that check a single
 * ActBundleSellData against server time. The message has four maps (int to ActBundleSellData, int
 * to HashSetInt, and two int to int), one int32 counter and two int32 lists, plus unrecognised
 * fields. Reading enters through Parser or MergeFrom(CodedInputStream); writing goes through
 * CalculateSize and then WriteTo. Both directions use the same static codecs, so changing a tag in
 * a codec changes how the field is both read and written. The copy constructor, Equals,
 * GetHashCode and both MergeFrom overloads each list every field, so a new field must be added to
 * all of them.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Dortario.PB
{
    #region 大礼包
    public sealed class ActBundleData : Framework.IBaseData, IMessage<ActBundleData>, IMessage, IEquatable<ActBundleData>, IDeepCloneable<ActBundleData>
    {
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Field numbers run from 1 to 7. Only field 3 is a plain scalar; the others are maps or
        /// lists held in the readonly collections below.
        /// </summary>
        public const int BundleSellingDicFieldNumber = 1;
        public const int GroupBundleSellingDicFieldNumber = 2;
        public const int TodayTotalTriggerCountFieldNumber = 3;
        private int todayTotalTriggerCount_;
        public const int TodayBundleGroupTriggerCountDicFieldNumber = 4;
        public const int BundlePurchaseCountDicFieldNumber = 5;
        public const int SelledBundleListFieldNumber = 6;
        public const int CombineBundleListFieldNumber = 7;

        private static readonly MessageParser<ActBundleData> _parser = new MessageParser<ActBundleData>(() => new ActBundleData());

        /// <summary>
        /// In the map codecs, each entry's key uses tag 8 (field 1, varint). The value uses tag 18
        /// (field 2, message) or tag 16 (field 2, varint). The third argument is the outer field
        /// tag: 10, 18, 34 and 42 for fields 1, 2, 4 and 5. These must match the cases in
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly MapField<int, ActBundleSellData>.Codec _map_bundleSellingDic_codec =
            new MapField<int, ActBundleSellData>.Codec(FieldCodec.ForInt32(8, 0), FieldCodec.ForMessage(18, ActBundleSellData.Parser), 10);
        private static readonly MapField<int, HashSetInt>.Codec _map_groupBundleSellingDic_codec =
            new MapField<int, HashSetInt>.Codec(FieldCodec.ForInt32(8, 0), FieldCodec.ForMessage(18, HashSetInt.Parser), 18);
        private static readonly MapField<int, int>.Codec _map_todayBundleGroupTriggerCountDic_codec =
            new MapField<int, int>.Codec(FieldCodec.ForInt32(8, 0), FieldCodec.ForInt32(16, 0), 34);
        private static readonly MapField<int, int>.Codec _map_bundlePurchaseCountDic_codec =
            new MapField<int, int>.Codec(FieldCodec.ForInt32(8, 0), FieldCodec.ForInt32(16, 0), 42);
        /// <summary>
        /// Tags 50 and 58 are fields 6 and 7 with the length-delimited wire type. WriteTo therefore
        /// emits each list packed: one tag, one byte length, then every value as a varint.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_selledBundleList_codec = FieldCodec.ForInt32(50);
        private static readonly FieldCodec<int> _repeated_combineBundleList_codec = FieldCodec.ForInt32(58);

        /// <summary>
        /// Every collection is readonly and exposed only by a getter, so callers edit the contents
        /// in place. The copy constructor can still assign these fields because it is a
        /// constructor.
        /// </summary>
        private readonly MapField<int, ActBundleSellData> bundleSellingDic_ = new MapField<int, ActBundleSellData>();
        private readonly MapField<int, HashSetInt> groupBundleSellingDic_ = new MapField<int, HashSetInt>();
        private readonly MapField<int, int> todayBundleGroupTriggerCountDic_ = new MapField<int, int>();
        private readonly MapField<int, int> bundlePurchaseCountDic_ = new MapField<int, int>();
        private readonly RepeatedField<int> selledBundleList_ = new RepeatedField<int>();
        private readonly RepeatedField<int> combineBundleList_ = new RepeatedField<int>();

        public override string GetSaveKey()
        {
            return "ActBundleData";
        }
        public override void OnCreate()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<ActBundleData> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return ActBundleDataReflection.Descriptor.MessageTypes[0]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public ActBundleData()
        {
        }

        [DebuggerNonUserCode]
        public ActBundleData(ActBundleData other) : this()
        {
            // Each Clone yields an independent collection, and message values such as
            // ActBundleSellData and HashSetInt are deep-cloned. The copy therefore shares no
            // mutable collection or message with other.
            bundleSellingDic_ = other.bundleSellingDic_.Clone();
            groupBundleSellingDic_ = other.groupBundleSellingDic_.Clone();
            todayTotalTriggerCount_ = other.todayTotalTriggerCount_;
            todayBundleGroupTriggerCountDic_ = other.todayBundleGroupTriggerCountDic_.Clone();
            bundlePurchaseCountDic_ = other.bundlePurchaseCountDic_.Clone();
            selledBundleList_ = other.selledBundleList_.Clone();
            combineBundleList_ = other.combineBundleList_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public ActBundleData Clone()
        {
            return new ActBundleData(this);
        }

        [DebuggerNonUserCode]
        public MapField<int, ActBundleSellData> BundleSellingDic
        {
            get { return bundleSellingDic_; }
        }

        [DebuggerNonUserCode]
        public MapField<int, HashSetInt> GroupBundleSellingDic
        {
            get { return groupBundleSellingDic_; }
        }

        [DebuggerNonUserCode]
        public int TodayTotalTriggerCount
        {
            get { return todayTotalTriggerCount_; }
            set { todayTotalTriggerCount_ = value; }
        }

        [DebuggerNonUserCode]
        public MapField<int, int> TodayBundleGroupTriggerCountDic
        {
            get { return todayBundleGroupTriggerCountDic_; }
        }

        [DebuggerNonUserCode]
        public MapField<int, int> BundlePurchaseCountDic
        {
            get { return bundlePurchaseCountDic_; }
        }

        [DebuggerNonUserCode]
        public RepeatedField<int> SelledBundleList
        {
            get { return selledBundleList_; }
        }

        [DebuggerNonUserCode]
        public RepeatedField<int> CombineBundleList
        {
            get { return combineBundleList_; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as ActBundleData);
        }

        [DebuggerNonUserCode]
        public bool Equals(ActBundleData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Maps are compared by their entries and lists element by element in order. The same
            // ids in a different order make two lists unequal.
            if (!BundleSellingDic.Equals(other.BundleSellingDic)) return false;
            if (!GroupBundleSellingDic.Equals(other.GroupBundleSellingDic)) return false;
            if (TodayTotalTriggerCount != other.TodayTotalTriggerCount) return false;
            if (!TodayBundleGroupTriggerCountDic.Equals(other.TodayBundleGroupTriggerCountDic)) return false;
            if (!BundlePurchaseCountDic.Equals(other.BundlePurchaseCountDic)) return false;
            if (!selledBundleList_.Equals(other.selledBundleList_)) return false;
            if (!combineBundleList_.Equals(other.combineBundleList_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= BundleSellingDic.GetHashCode();
            hash ^= GroupBundleSellingDic.GetHashCode();
            // Only the scalar is skipped when it is zero. Empty collections still contribute their
            // hash, which is the same for equal contents.
            if (TodayTotalTriggerCount != 0)
            {
                hash ^= TodayTotalTriggerCount.GetHashCode();
            }
            hash ^= TodayBundleGroupTriggerCountDic.GetHashCode();
            hash ^= BundlePurchaseCountDic.GetHashCode();
            hash ^= selledBundleList_.GetHashCode();
            hash ^= combineBundleList_.GetHashCode();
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
            // Fields are written in field-number order. Empty maps and lists write nothing and a
            // zero counter is omitted, so a default message produces no bytes except any unknown
            // fields.
            bundleSellingDic_.WriteTo(output, _map_bundleSellingDic_codec);
            groupBundleSellingDic_.WriteTo(output, _map_groupBundleSellingDic_codec);
            if (TodayTotalTriggerCount != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(TodayTotalTriggerCount);
            }
            todayBundleGroupTriggerCountDic_.WriteTo(output, _map_todayBundleGroupTriggerCountDic_codec);
            bundlePurchaseCountDic_.WriteTo(output, _map_bundlePurchaseCountDic_codec);
            selledBundleList_.WriteTo(output, _repeated_selledBundleList_codec);
            combineBundleList_.WriteTo(output, _repeated_combineBundleList_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Sums exactly what WriteTo emits. For the counter that is one tag byte plus its
            // varint: 5 gives 2 bytes and 200 gives 3.
            size += bundleSellingDic_.CalculateSize(_map_bundleSellingDic_codec);
            size += groupBundleSellingDic_.CalculateSize(_map_groupBundleSellingDic_codec);
            if (TodayTotalTriggerCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(TodayTotalTriggerCount);
            }
            size += todayBundleGroupTriggerCountDic_.CalculateSize(_map_todayBundleGroupTriggerCountDic_codec);
            size += bundlePurchaseCountDic_.CalculateSize(_map_bundlePurchaseCountDic_codec);
            size += selledBundleList_.CalculateSize(_repeated_selledBundleList_codec);
            size += combineBundleList_.CalculateSize(_repeated_combineBundleList_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(ActBundleData other)
        {
            // A null other is ignored instead of throwing.
            if (other == null)
            {
                return;
            }
            // Maps take other's entries and overwrite matching keys: merging {1:2} into {1:5, 3:1}
            // gives {1:2, 3:1}.
            bundleSellingDic_.MergeFrom(other.bundleSellingDic_);
            groupBundleSellingDic_.MergeFrom(other.groupBundleSellingDic_);
            // A zero counter in other counts as unset and leaves the value here unchanged.
            if (other.TodayTotalTriggerCount != 0)
            {
                TodayTotalTriggerCount = other.TodayTotalTriggerCount;
            }
            todayBundleGroupTriggerCountDic_.MergeFrom(other.todayBundleGroupTriggerCountDic_);
            bundlePurchaseCountDic_.MergeFrom(other.bundlePurchaseCountDic_);
            // Lists are appended, not replaced, with no de-duplication: [4,7] merged with [7]
            // gives [4,7,7].
            selledBundleList_.Add(other.selledBundleList_);
            combineBundleList_.Add(other.combineBundleList_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        // Each tag 10 adds one entry. A repeated key replaces the earlier value.
                        bundleSellingDic_.AddEntriesFrom(input, _map_bundleSellingDic_codec);
                        break;
                    case 18:
                        groupBundleSellingDic_.AddEntriesFrom(input, _map_groupBundleSellingDic_codec);
                        break;
                    case 24:
                        TodayTotalTriggerCount = input.ReadInt32();
                        break;
                    case 34:
                        todayBundleGroupTriggerCountDic_.AddEntriesFrom(input, _map_todayBundleGroupTriggerCountDic_codec);
                        break;
                    case 42:
                        bundlePurchaseCountDic_.AddEntriesFrom(input, _map_bundlePurchaseCountDic_codec);
                        break;
                    // Tag 48 is field 6 as a single unpacked varint, and tag 50 is the packed
                    // form. Both are accepted, so data in either encoding lands in the same list.
                    // Tags 56 and 58 do the same for field 7.
                    case 48:
                    case 50:
                        selledBundleList_.AddEntriesFrom(input, _repeated_selledBundleList_codec);
                        break;
                    case 56:
                    case 58:
                        combineBundleList_.AddEntriesFrom(input, _repeated_combineBundleList_codec);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Helpers that compare ActBundleSellData.EndTime.Seconds with
    /// GameEntity.DateTimeServer.TimeStamp. Both helpers dereference their argument, so passing
    /// null throws a NullReferenceException.
    /// </summary>
    public static class ActBundleSellDataExtension
    {
        public static bool IsExpired(this ActBundleSellData bundleSellData)
        {
            // A bundle counts as expired at its exact end second too: an end of 1000 with a
            // timestamp of 1000 returns true.
            return bundleSellData.EndTime.Seconds <= GameEntity.DateTimeServer.TimeStamp;
        }
        
        public static double GetLeftTime(this ActBundleSellData bundleSellData)
        {
            // The result is clamped at zero, so a bundle past its end reports 0 rather than a
            // negative span. An end of 1000 gives 100 at timestamp 900 and 0 at timestamp 1200.
            // The difference is returned as a double.
            return Math.Max(bundleSellData.EndTime.Seconds - GameEntity.DateTimeServer.TimeStamp, 0L);
        }
    }
    
    #endregion
}
