/*
 * Holds two scene numbers, a TerrainCommonData sub-message, a map of TerrainDiffData keyed by int,
 * a flag and two counters, and converts them to and from the protobuf wire format. OnCreate seeds
 * non-zero starting values, but the parameterless constructor and Parser leave every scalar at 0
 * or false. Which of these paths built an instance therefore decides its starting state. WriteTo,
 * CalculateSize and the reading MergeFrom share one tag table (8, 16, 26, 34, 40, 48 and 56 for
 * fields 1 to 7) and have to be changed together. Scalars equal to 0 or false are skipped both on
 * write and on merge.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf;
using Dortario.Framework;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Dortario.PB
{
    /// <summary>
    /// 所有场景需要检测的数据
    /// </summary>
    public sealed class TerrainData :
        Dortario.Framework.IBaseData,
        global::Google.Protobuf.IMessage<TerrainData>,
        global::Google.Protobuf.IMessage,
        global::System.IEquatable<TerrainData>,
        global::Google.Protobuf.IDeepCloneable<TerrainData> {
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in; WriteTo, CalculateSize and
        /// GetHashCode test for null before using it.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        public override string GetSaveKey()
        {
            return "TerrainData";
        }

        /// <summary>
        /// Runs separately from the constructors, so an instance from Parser or new TerrainData()
        /// keeps CurrentScene 0, CurrentActivityScene 0 and the flag false. Because the three
        /// values set here differ from 0 and false, WriteTo emits them; -1 for CurrentActivityScene
        /// goes out as tag 16 plus a 10-byte varint.
        /// </summary>
        public override void OnCreate()
        {
            CurrentScene = 1;
            CurrentActivityScene = -1;
            IsReceiveCurrTerrainReward = true;
        }

        private static readonly pb::MessageParser<TerrainData> _parser = new pb::MessageParser<TerrainData>(() => new TerrainData());
        /// <summary>
        /// The key is an int32 under tag 8. The value is a TerrainDiffData message under tag 18
        /// (field 2, length-delimited), read through its Parser. Each entry as a whole carries tag
        /// 34 (4 &lt;&lt; 3 | 2).
        /// </summary>
        private static readonly pbc::MapField<int, global::Dortario.PB.TerrainDiffData>.Codec _map_terrainDataDic_codec =
            new pbc::MapField<int, global::Dortario.PB.TerrainDiffData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.TerrainDiffData.Parser), 34);

        /// <summary>Field number for the "CurrentScene" field.</summary>
        public const int CurrentSceneFieldNumber = 1;
        private int currentScene_;

        /// <summary>Field number for the "CurrentActivityScene" field.</summary>
        public const int CurrentActivitySceneFieldNumber = 2;
        private int currentActivityScene_;

        /// <summary>Field number for the "TerrainComData" field.</summary>
        public const int TerrainComDataFieldNumber = 3;

        /// <summary>Field number for the "TerrainDataDic" field.</summary>
        public const int TerrainDataDicFieldNumber = 4;

        /// <summary>Field number for the "IsReceiveCurrTerrainReward" field.</summary>
        public const int IsReceiveCurrTerrainRewardFieldNumber = 5;
        private bool isReceiveCurrTerrainReward_;

        /// <summary>Field number for the "MonsterClickTimes" field.</summary>
        public const int MonsterClickTimesFieldNumber = 6;
        private int monsterClickTimes_;

        /// <summary>Field number for the "WatchTerrainUpgradeAdCount" field.</summary>
        public const int WatchTerrainUpgradeAdCountFieldNumber = 7;
        private int watchTerrainUpgradeAdCount_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<TerrainData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            get { return global::Dortario.PB.TerrainDataReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerrainData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerrainData(TerrainData other) : this() {
            currentScene_ = other.currentScene_;
            currentActivityScene_ = other.currentActivityScene_;
            // The setter accepts null, so the sub-message is cloned only when present, rather than
            // shared with other.
            terrainComData_ = other.terrainComData_ != null ? other.terrainComData_.Clone() : null;
            // The copy gets a new MapField object, so adding or removing keys on the copy leaves
            // other's map unchanged.
            terrainDataDic_ = other.terrainDataDic_.Clone();
            isReceiveCurrTerrainReward_ = other.isReceiveCurrTerrainReward_;
            monsterClickTimes_ = other.monsterClickTimes_;
            watchTerrainUpgradeAdCount_ = other.watchTerrainUpgradeAdCount_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerrainData Clone() {
            return new TerrainData(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CurrentScene {
            get { return currentScene_; }
            set {
                currentScene_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CurrentActivityScene {
            get { return currentActivityScene_; }
            set {
                currentActivityScene_ = value;
            }
        }

        /// <summary>
        /// Starts as a message rather than null, so WriteTo emits tag 26 for it even before
        /// anything inside is set. Assigning null drops the field from the output.
        /// </summary>
        private global::Dortario.PB.TerrainCommonData terrainComData_ = new global::Dortario.PB.TerrainCommonData();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Dortario.PB.TerrainCommonData TerrainComData {
            get { return terrainComData_; }
            set {
                terrainComData_ = value;
            }
        }

        private readonly pbc::MapField<int, global::Dortario.PB.TerrainDiffData> terrainDataDic_ = new pbc::MapField<int, global::Dortario.PB.TerrainDiffData>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, global::Dortario.PB.TerrainDiffData> TerrainDataDic {
            get { return terrainDataDic_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsReceiveCurrTerrainReward {
            get { return isReceiveCurrTerrainReward_; }
            set {
                isReceiveCurrTerrainReward_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MonsterClickTimes {
            get { return monsterClickTimes_; }
            set {
                monsterClickTimes_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WatchTerrainUpgradeAdCount {
            get { return watchTerrainUpgradeAdCount_; }
            set {
                watchTerrainUpgradeAdCount_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as TerrainData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(TerrainData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (CurrentScene != other.CurrentScene) return false;
            if (CurrentActivityScene != other.CurrentActivityScene) return false;
            // object.Equals handles null on either side and otherwise defers to
            // TerrainCommonData's own Equals. A null sub-message and an empty one therefore
            // compare unequal.
            if (!object.Equals(TerrainComData, other.TerrainComData)) return false;
            if (!TerrainDataDic.Equals(other.TerrainDataDic)) return false;
            if (IsReceiveCurrTerrainReward != other.IsReceiveCurrTerrainReward) return false;
            if (MonsterClickTimes != other.MonsterClickTimes) return false;
            if (WatchTerrainUpgradeAdCount != other.WatchTerrainUpgradeAdCount) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // Fields that are 0, false or null are left out of the hash, the same values WriteTo
            // leaves out. Because XOR is used, the order in which fields are mixed in does not
            // affect the result.
            if (CurrentScene != 0) hash ^= CurrentScene.GetHashCode();
            if (CurrentActivityScene != 0) hash ^= CurrentActivityScene.GetHashCode();
            if (terrainComData_ != null) hash ^= TerrainComData.GetHashCode();
            hash ^= TerrainDataDic.GetHashCode();
            if (IsReceiveCurrTerrainReward != false) hash ^= IsReceiveCurrTerrainReward.GetHashCode();
            if (MonsterClickTimes != 0) hash ^= MonsterClickTimes.GetHashCode();
            if (WatchTerrainUpgradeAdCount != 0) hash ^= WatchTerrainUpgradeAdCount.GetHashCode();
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
            // Fields go out in field-number order, and each scalar is written only when it is not
            // 0 or false. For example, CurrentScene 1 becomes the two bytes 8, 1.
            if (CurrentScene != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(CurrentScene);
            }
            if (CurrentActivityScene != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(CurrentActivityScene);
            }
            if (terrainComData_ != null) {
                output.WriteRawTag(26);
                output.WriteMessage(TerrainComData);
            }
            // The map writes tag 34 once per entry, so an empty map adds no bytes.
            terrainDataDic_.WriteTo(output, _map_terrainDataDic_codec);
            // A true flag costs two bytes, tag 40 followed by value 1, which is why CalculateSize
            // adds 1 + 1.
            if (IsReceiveCurrTerrainReward != false) {
                output.WriteRawTag(40);
                output.WriteBool(IsReceiveCurrTerrainReward);
            }
            if (MonsterClickTimes != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(MonsterClickTimes);
            }
            if (WatchTerrainUpgradeAdCount != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(WatchTerrainUpgradeAdCount);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (CurrentScene != 0) {
                // Each scalar costs one tag byte plus its varint length. A negative int32 such as
                // the -1 from OnCreate takes ten bytes, giving 11 here.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentScene);
            }
            if (CurrentActivityScene != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentActivityScene);
            }
            if (terrainComData_ != null) {
                // ComputeMessageSize already includes the length prefix as well as the body, so
                // only the one tag byte is added here.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TerrainComData);
            }
            size += terrainDataDic_.CalculateSize(_map_terrainDataDic_codec);
            if (IsReceiveCurrTerrainReward != false) {
                size += 1 + 1;
            }
            if (MonsterClickTimes != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(MonsterClickTimes);
            }
            if (WatchTerrainUpgradeAdCount != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(WatchTerrainUpgradeAdCount);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(TerrainData other) {
            if (other == null) {
                return;
            }
            // Scalars are copied only when other's value is non-zero or true, so a source holding
            // 0 cannot reset a value. Merging a source with CurrentActivityScene 0 into an
            // instance seeded by OnCreate keeps -1, and a false flag never clears a true one.
            if (other.CurrentScene != 0) {
                CurrentScene = other.CurrentScene;
            }
            if (other.CurrentActivityScene != 0) {
                CurrentActivityScene = other.CurrentActivityScene;
            }
            // A present sub-message is merged field by field into this side's instance, which is
            // created first if null, rather than replacing the reference.
            if (other.terrainComData_ != null) {
                if (terrainComData_ == null) {
                    TerrainComData = new global::Dortario.PB.TerrainCommonData();
                }
                TerrainComData.MergeFrom(other.TerrainComData);
            }
            // Entries from other are added to this map, and a key present on both sides ends with
            // other's entry.
            terrainDataDic_.MergeFrom(other.terrainDataDic_);
            if (other.IsReceiveCurrTerrainReward != false) {
                IsReceiveCurrTerrainReward = other.IsReceiveCurrTerrainReward;
            }
            if (other.MonsterClickTimes != 0) {
                MonsterClickTimes = other.MonsterClickTimes;
            }
            if (other.WatchTerrainUpgradeAdCount != 0) {
                WatchTerrainUpgradeAdCount = other.WatchTerrainUpgradeAdCount;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. When a scalar tag
            // appears more than once, each read overwrites the last, so the final value wins.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Unrecognised tags are kept so that WriteTo can emit them again after the
                        // known fields.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8: {
                        CurrentScene = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        CurrentActivityScene = input.ReadInt32();
                        break;
                    }
                    case 26: {
                        // ReadMessage merges into the existing sub-message, so several tag-26
                        // records in one input build up a single TerrainCommonData.
                        if (terrainComData_ == null) {
                            TerrainComData = new global::Dortario.PB.TerrainCommonData();
                        }
                        input.ReadMessage(TerrainComData);
                        break;
                    }
                    case 34: {
                        // Each tag-34 record carries one key/value pair. The map is not cleared
                        // first, so entries present before reading stay unless the input repeats
                        // their key.
                        terrainDataDic_.AddEntriesFrom(input, _map_terrainDataDic_codec);
                        break;
                    }
                    case 40: {
                        IsReceiveCurrTerrainReward = input.ReadBool();
                        break;
                    }
                    case 48: {
                        MonsterClickTimes = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        WatchTerrainUpgradeAdCount = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
