/*
 * Holds advertising reward state: per-key counters, a bubble index, diamond counters, a
 * double-revenue start and end time, and a map of last-watch times. It is both a save-data object,
 * through the GetSaveKey and OnCreate overrides, and a protobuf message with its own binary
 * encoding. WriteTo and CalculateSize walk the fields in field-number order and skip zero scalars
 * and null timestamps, so the two must stay in step. MergeFrom(CodedInputStream) rebuilds an
 * instance from bytes, and Parser feeds it fresh instances. Tags it doesn't recognise are kept in
 * _unknownFields, so they are written back out unchanged.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
  /// <summary>
  /// 广告相关的数据
  /// </summary>
  public sealed class ADRewardData : Dortario.Framework.IBaseData, pb::IMessage<ADRewardData>
  {
        /// <summary>
        /// Stays null until MergeFrom(CodedInputStream) meets a tag it has no case for. WriteTo and
        /// CalculateSize then append these raw fields after the known ones.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Built with nameof, so every instance shares the single key "ADRewardData", and renaming
        /// the class changes the key.
        /// </summary>
        public override string GetSaveKey()
        {
            return $"{nameof(ADRewardData)}";
        }

        /// <summary>
        /// Sets -1 rather than leaving the default 0. Because -1 is non-zero, WriteTo writes it and
        /// MergeFrom(other) copies it. An instance made through Parser or the parameterless
        /// constructor does not run this, so it starts at 0, and so does a decoded message that
        /// lacks field 2.
        /// </summary>
        public override void OnCreate()
        {
            CurrShowBubbleIndex = -1;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<ADRewardData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Takes entry 0 of the reflection descriptor's message list, so this type must stay
            // the first message in that descriptor.
            get { return global::Dortario.PB.ADRewardDataReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ADRewardData() {
        }

        // map field
        private readonly pbc::MapField<int, int> todayWatchBubbleAdCountDic_ = new pbc::MapField<int, int>();

        /// <summary>
        /// Int32 fields default to 0, and 0 counts as "not set": WriteTo and CalculateSize skip it,
        /// and MergeFrom(other) does not copy it.
        /// </summary>
        private int currShowBubbleIndex_;
        private int todayReplenishDiamondCount_;
        /// <summary>
        /// Held as a raw long, unlike the Timestamp fields below; the code gives no unit for it.
        /// </summary>
        private long extraDiamondFirstPopUpTimeStamp_;
        private int extraDiamondPopUpCount_;
        /// <summary>
        /// Both timestamps start as empty non-null Timestamp objects, so WriteTo emits fields 6 and
        /// 7 for a new instance unless a caller sets them to null.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp doubleRevenueEndTimeStamp_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        private global::Google.Protobuf.WellKnownTypes.Timestamp doubleRevenueStartTimeStamp_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

        // map field
        private readonly pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp> lastWatchADDic_ = new pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>();

        /// <summary>
        /// Deep copy. Both maps and both timestamps are cloned, and a null timestamp stays null, so
        /// changing the copy never touches the source. The unknown fields are cloned as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ADRewardData(ADRewardData other) : this() {
            todayWatchBubbleAdCountDic_ = other.todayWatchBubbleAdCountDic_.Clone();
            currShowBubbleIndex_ = other.currShowBubbleIndex_;
            todayReplenishDiamondCount_ = other.todayReplenishDiamondCount_;
            extraDiamondFirstPopUpTimeStamp_ = other.extraDiamondFirstPopUpTimeStamp_;
            extraDiamondPopUpCount_ = other.extraDiamondPopUpCount_;
            doubleRevenueEndTimeStamp_ = other.doubleRevenueEndTimeStamp_ != null ? other.doubleRevenueEndTimeStamp_.Clone() : null;
            doubleRevenueStartTimeStamp_ = other.doubleRevenueStartTimeStamp_ != null ? other.doubleRevenueStartTimeStamp_.Clone() : null;
            lastWatchADDic_ = other.lastWatchADDic_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ADRewardData Clone() {
          return new ADRewardData(this);
        }

        /// <summary>Field number for the "TodayWatchBubbleAdCountDic" field.</summary>
        public const int TodayWatchBubbleAdCountDicFieldNumber = 1;
        /// <summary>
        /// Get-only: the map instance is fixed for the object's lifetime, and callers add or change
        /// entries on it directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, int> TodayWatchBubbleAdCountDic {
          get { return todayWatchBubbleAdCountDic_; }
        }

        /// <summary>Field number for the "CurrShowBubbleIndex" field.</summary>
        public const int CurrShowBubbleIndexFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CurrShowBubbleIndex {
          get { return currShowBubbleIndex_; }
          set {
            currShowBubbleIndex_ = value;
          }
        }

        /// <summary>Field number for the "TodayReplenishDiamondCount" field.</summary>
        public const int TodayReplenishDiamondCountFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int TodayReplenishDiamondCount {
          get { return todayReplenishDiamondCount_; }
          set {
            todayReplenishDiamondCount_ = value;
          }
        }

        /// <summary>Field number for the "ExtraDiamondFirstPopUpTimeStamp" field.</summary>
        public const int ExtraDiamondFirstPopUpTimeStampFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long ExtraDiamondFirstPopUpTimeStamp {
          get { return extraDiamondFirstPopUpTimeStamp_; }
          set {
            extraDiamondFirstPopUpTimeStamp_ = value;
          }
        }

        /// <summary>Field number for the "ExtraDiamondPopUpCount" field.</summary>
        public const int ExtraDiamondPopUpCountFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ExtraDiamondPopUpCount {
          get { return extraDiamondPopUpCount_; }
          set {
            extraDiamondPopUpCount_ = value;
          }
        }

        /// <summary>Field number for the "DoubleRevenueEndTimeStamp" field.</summary>
        public const int DoubleRevenueEndTimeStampFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Google.Protobuf.WellKnownTypes.Timestamp DoubleRevenueEndTimeStamp {
          get { return doubleRevenueEndTimeStamp_; }
          set {
            doubleRevenueEndTimeStamp_ = value;
          }
        }

        /// <summary>Field number for the "DoubleRevenueStartTimeStamp" field.</summary>
        public const int DoubleRevenueStartTimeStampFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Google.Protobuf.WellKnownTypes.Timestamp DoubleRevenueStartTimeStamp {
          get { return doubleRevenueStartTimeStamp_; }
          set {
            doubleRevenueStartTimeStamp_ = value;
          }
        }

        /// <summary>Field number for the "LastWatchADDic" field.</summary>
        public const int LastWatchADDicFieldNumber = 8;
        /// <summary>
        /// Maps an int key to a Timestamp; unlike the scalar fields, its entries are written
        /// whenever the map is non-empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp> LastWatchADDic {
          get { return lastWatchADDic_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as ADRewardData);
        }

        /// <summary>
        /// Compares every field, including map contents and unknown fields. object.Equals is used
        /// for the timestamps so that null on either side compares without throwing. Two instances
        /// differing only in _unknownFields are not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(ADRewardData other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!TodayWatchBubbleAdCountDic.Equals(other.TodayWatchBubbleAdCountDic)) return false;
          if (CurrShowBubbleIndex != other.CurrShowBubbleIndex) return false;
          if (TodayReplenishDiamondCount != other.TodayReplenishDiamondCount) return false;
          if (ExtraDiamondFirstPopUpTimeStamp != other.ExtraDiamondFirstPopUpTimeStamp) return false;
          if (ExtraDiamondPopUpCount != other.ExtraDiamondPopUpCount) return false;
          if (!object.Equals(DoubleRevenueEndTimeStamp, other.DoubleRevenueEndTimeStamp)) return false;
          if (!object.Equals(DoubleRevenueStartTimeStamp, other.DoubleRevenueStartTimeStamp)) return false;
          if (!LastWatchADDic.Equals(other.LastWatchADDic)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in each field's hash, so field order does not matter. Skipping zero
        /// scalars changes nothing, since the hash of an int or long 0 is 0, and skipping null
        /// timestamps matches Equals treating two nulls as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= TodayWatchBubbleAdCountDic.GetHashCode();
          if (CurrShowBubbleIndex != 0) hash ^= CurrShowBubbleIndex.GetHashCode();
          if (TodayReplenishDiamondCount != 0) hash ^= TodayReplenishDiamondCount.GetHashCode();
          if (ExtraDiamondFirstPopUpTimeStamp != 0L) hash ^= ExtraDiamondFirstPopUpTimeStamp.GetHashCode();
          if (ExtraDiamondPopUpCount != 0) hash ^= ExtraDiamondPopUpCount.GetHashCode();
          if (doubleRevenueEndTimeStamp_ != null) hash ^= DoubleRevenueEndTimeStamp.GetHashCode();
          if (doubleRevenueStartTimeStamp_ != null) hash ^= DoubleRevenueStartTimeStamp.GetHashCode();
          hash ^= LastWatchADDic.GetHashCode();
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
        /// Each raw tag is (field number &lt;&lt; 3) | wire type. Varint fields use type 0, so
        /// field 2 is 2&lt;&lt;3 = 16 and field 5 is 40. Timestamps are length-delimited type 2, so
        /// field 6 is 6&lt;&lt;3|2 = 50 and field 7 is 58. The maps write one length-delimited
        /// entry per key, under tags 10 and 66 taken from their codecs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          todayWatchBubbleAdCountDic_.WriteTo(output, _map_todayWatchBubbleAdCountDic_codec);
          if (CurrShowBubbleIndex != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(CurrShowBubbleIndex);
          }
          if (TodayReplenishDiamondCount != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(TodayReplenishDiamondCount);
          }
          if (ExtraDiamondFirstPopUpTimeStamp != 0L) {
            output.WriteRawTag(32);
            output.WriteInt64(ExtraDiamondFirstPopUpTimeStamp);
          }
          if (ExtraDiamondPopUpCount != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(ExtraDiamondPopUpCount);
          }
          if (doubleRevenueEndTimeStamp_ != null) {
            output.WriteRawTag(50);
            output.WriteMessage(DoubleRevenueEndTimeStamp);
          }
          if (doubleRevenueStartTimeStamp_ != null) {
            output.WriteRawTag(58);
            output.WriteMessage(DoubleRevenueStartTimeStamp);
          }
          lastWatchADDic_.WriteTo(output, _map_lastWatchADDic_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        /// <summary>
        /// Must mirror WriteTo exactly. Each "1 +" is the one-byte tag, which is enough because
        /// every field number here is below 16. Example: ExtraDiamondPopUpCount = 3 adds 1 + 1 = 2
        /// bytes. CurrShowBubbleIndex = -1 from OnCreate adds 1 + 10 = 11, because a negative int32
        /// is sign-extended to a ten-byte varint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          size += todayWatchBubbleAdCountDic_.CalculateSize(_map_todayWatchBubbleAdCountDic_codec);
          if (CurrShowBubbleIndex != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrShowBubbleIndex);
          }
          if (TodayReplenishDiamondCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayReplenishDiamondCount);
          }
          if (ExtraDiamondFirstPopUpTimeStamp != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(ExtraDiamondFirstPopUpTimeStamp);
          }
          if (ExtraDiamondPopUpCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExtraDiamondPopUpCount);
          }
          if (doubleRevenueEndTimeStamp_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(DoubleRevenueEndTimeStamp);
          }
          if (doubleRevenueStartTimeStamp_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(DoubleRevenueStartTimeStamp);
          }
          size += lastWatchADDic_.CalculateSize(_map_lastWatchADDic_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Overlays other onto this instance. Map entries from other replace entries with the same
        /// key and leave the rest. Scalars are copied only when other's value is non-zero, so a
        /// merge can never reset a field to 0. Timestamps are merged into the existing object,
        /// which is created first if it is null; they are not replaced by reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(ADRewardData other) {
          if (other == null) {
            return;
          }
          todayWatchBubbleAdCountDic_.MergeFrom(other.todayWatchBubbleAdCountDic_);
          if (other.CurrShowBubbleIndex != 0) {
            CurrShowBubbleIndex = other.CurrShowBubbleIndex;
          }
          if (other.TodayReplenishDiamondCount != 0) {
            TodayReplenishDiamondCount = other.TodayReplenishDiamondCount;
          }
          if (other.ExtraDiamondFirstPopUpTimeStamp != 0L) {
            ExtraDiamondFirstPopUpTimeStamp = other.ExtraDiamondFirstPopUpTimeStamp;
          }
          if (other.ExtraDiamondPopUpCount != 0) {
            ExtraDiamondPopUpCount = other.ExtraDiamondPopUpCount;
          }
          if (other.doubleRevenueEndTimeStamp_ != null) {
            if (doubleRevenueEndTimeStamp_ == null) {
              DoubleRevenueEndTimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            DoubleRevenueEndTimeStamp.MergeFrom(other.DoubleRevenueEndTimeStamp);
          }
          if (other.doubleRevenueStartTimeStamp_ != null) {
            if (doubleRevenueStartTimeStamp_ == null) {
              DoubleRevenueStartTimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            DoubleRevenueStartTimeStamp.MergeFrom(other.DoubleRevenueStartTimeStamp);
          }
          lastWatchADDic_.MergeFrom(other.lastWatchADDic_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at end of input. A scalar tag that appears twice
        /// leaves the last value. A repeated timestamp tag merges into the same object, and each
        /// map tag adds one key/value entry. Tags with no case go to _unknownFields, so newer data
        /// survives a read and write round trip.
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
                todayWatchBubbleAdCountDic_.AddEntriesFrom(input, _map_todayWatchBubbleAdCountDic_codec);
                break;
              }
              case 16: {
                CurrShowBubbleIndex = input.ReadInt32();
                break;
              }
              case 24: {
                TodayReplenishDiamondCount = input.ReadInt32();
                break;
              }
              case 32: {
                ExtraDiamondFirstPopUpTimeStamp = input.ReadInt64();
                break;
              }
              case 40: {
                ExtraDiamondPopUpCount = input.ReadInt32();
                break;
              }
              case 50: {
                // ReadMessage fills an existing message, so a null field set by a caller must be
                // replaced with an instance before reading into it.
                if (doubleRevenueEndTimeStamp_ == null) {
                  DoubleRevenueEndTimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                input.ReadMessage(DoubleRevenueEndTimeStamp);
                break;
              }
              case 58: {
                if (doubleRevenueStartTimeStamp_ == null) {
                  DoubleRevenueStartTimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                input.ReadMessage(DoubleRevenueStartTimeStamp);
                break;
              }
              // Tag 66 is field 8 with wire type 2; it has to match the entry tag in
              // _map_lastWatchADDic_codec for entries to be read back.
              case 66: {
                lastWatchADDic_.AddEntriesFrom(input, _map_lastWatchADDic_codec);
                break;
              }
            }
          }
        }

        /// <summary>
        /// The factory uses the parameterless constructor, so parsed messages skip OnCreate's -1
        /// default.
        /// </summary>
        private static readonly pb::MessageParser<ADRewardData> _parser = new pb::MessageParser<ADRewardData>(() => new ADRewardData());
        /// <summary>
        /// Entry layout for field 1: key as field 1 varint (tag 8), value as field 2 varint (tag
        /// 16), and the whole entry under tag 10, which is the case label used in MergeFrom.
        /// </summary>
        private static readonly pbc::MapField<int, int>.Codec _map_todayWatchBubbleAdCountDic_codec
            = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);
        /// <summary>
        /// Same layout for field 8, except the value is a length-delimited Timestamp (tag 18,
        /// 2&lt;&lt;3|2) read through Timestamp.Parser. The entry tag is 66.
        /// </summary>
        private static readonly pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>.Codec _map_lastWatchADDic_codec
            = new pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Google.Protobuf.WellKnownTypes.Timestamp.Parser), 66);
  }
}
