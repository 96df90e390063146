/*
 * Protobuf message classes for store save data, plus the reflection holder that builds the
 * descriptor they share. StoreDataReflection's static constructor decodes a base64 descriptor,
 * links it to the Timestamp descriptor and registers each message's CLR type, parser and property
 * names; the message classes later look up their descriptor by that registration position.
 * PushPackPopInfo and StoreBlackFridayData write with WriteTo, size with CalculateSize and read
 * with two MergeFrom overloads, and all four agree on the same tag numbers. Fields equal to zero
 * are left off the wire, and unrecognized tags are kept so they survive a read and rewrite.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/StoreData.proto</summary>
  public static class StoreDataReflection {

    #region Descriptor
    /// <summary>File descriptor for archive/StoreData.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor assigns the backing field before any static member can be used, so
      // callers see a built descriptor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static StoreDataReflection() {
      // The string pieces are joined and base64-decoded into serialized descriptor bytes; editing
      // them changes the parsed schema, which must stay consistent with the type and property
      // lists passed to FromGeneratedCode below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdhcmNoaXZlL1N0b3JlRGF0YS5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3Rp",
            "bWVzdGFtcC5wcm90byKqDQoJU3RvcmVEYXRhEhYKDnRvdGFsUGF5RG9sbGFy",
            "GAMgASgBEjsKEXB1cmNoYXNlZENvdW50RGljGAQgASgLMiAuRGljdGlvbmFy",
            "eV9TdG9yZVByb2R1Y3RFbnVtX0ludBJPChtwdXJjaGFzZWRDb3VudERpY19U",
            "aW1lQ3ljbGUYBSADKAsyKi5TdG9yZURhdGEuUHVyY2hhc2VkQ291bnREaWNU",
            "aW1lQ3ljbGVFbnRyeRI+ChJwcm9kdWN0RGlzY291bnREaWMYBiADKAsyIi5T",
            "dG9yZURhdGEuUHJvZHVjdERpc2NvdW50RGljRW50cnkSGwoTVG9kYXlPcGVu",
            "U3RvcmVDb3VudBgHIAEoBRIbChNIYXNSZXN0b3JlZFB1cmNoYXNlGAggASgI",
            "EjUKEWZpcnN0UHVyY2hhc2VUaW1lGAkgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIiCglOb0Fkc0RhdGEYCyABKAsyDy5TdG9yZU5vQWRzRGF0",
            "YRIkCgpCdW5kbGVEYXRhGAwgASgLMhAuU3RvcmVCdW5kbGVEYXRhEk4KGm5v",
            "bmVQdXJjaGFzZVByb2R1Y3REYXRhRGljGA0gAygLMiouU3RvcmVEYXRhLk5v",
            "bmVQdXJjaGFzZVByb2R1Y3REYXRhRGljRW50cnkSKgoiaXNQdXJjaGFzZUZv",
            "cmV2ZXJEb3VibGVSZXZlbnVlUGFjaxgOIAEoCBImCh5pc1B1cmNoYXNlUXVh",
            "ZHJ1cGxlUmV2ZW51ZVBhY2sYDyABKAgSIAoYaXNTdWJzY3JpcHRpb25XZWVr",
            "bHlDYXJkGBAgASgIEjUKEXdlZWtseUNhcmRFbmRUaW1lGBEgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBInCh90b2RheUlzUmVjZWl2ZWRXZWVr",
            "bHlDYXJkUmV3YXJkGBIgASgIEjsKF2V2ZXJ5V2Vla2x5UGFja09wZW5UaW1l",
            "GBMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIoCiBkb3VibGVS",
            "ZXZlbnVlUGF5SW5EaWFtb25kRW5kVGltZRgUIAEoAxInCh90b2RheUlzUmVj",
            "ZWl2ZUV2ZXJ5ZGF5RnJlZUNoZXN0GBUgASgIEi4KJkxhc3RSZWNlaXZlRXZl",
            "cnlkYXlGcmVlQ2hlc3RSZXdhcmRUaW1lGBYgASgDEicKH0xhc3RSZWNlaXZl",
            "V2Vla2x5Q2FyZFJld2FyZFRpbWUYFyABKAMSHgoWQm91Z2h0SGVsbWVudFBh",
            "Y2tTdGFnZRgYIAMoBRI+ChJwdXNoUGFja1BvcEluZm9EaWMYGSADKAsyIi5T",
            "dG9yZURhdGEuUHVzaFBhY2tQb3BJbmZvRGljRW50cnkSKgoiTGFzdEdhaW5B",
            "Y3Rpdml0eURhaWx5RnJlZUNoZXN0VGltZRgaIAEoAxIlCh1MYXN0R2FpbkFj",
            "dERhaWx5RnJlZVRva2VuVGltZRgbIAEoAxIiChp0b2RheVdhdGNoRnJlZVRv",
            "a2VuQURUaW1lcxgcIAEoBRIfChdJc1B1cmNoYXNlTmV3UGxheWVyUGFjaxgd",
            "IAEoCBI6ChZOZXdQbGF5ZXJQYWNrU3RhcnRUaW1lGB4gASgLMhouZ29vZ2xl",
            "LnByb3RvYnVmLlRpbWVzdGFtcBIuCg9CbGFja0ZyaWRheURhdGEYHyABKAsy",
            "FS5TdG9yZUJsYWNrRnJpZGF5RGF0YRInCg5DaGFubmVsUGF5RGF0YRggIAEo",
            "CzIPLkNoYW5uZWxQYXlEYXRhGmMKH1B1cmNoYXNlZENvdW50RGljVGltZUN5",
            "Y2xlRW50cnkSCwoDa2V5GAEgASgFEi8KBXZhbHVlGAIgASgLMiAuRGljdGlv",
            "bmFyeV9TdG9yZVByb2R1Y3RFbnVtX0ludDoCOAEaTwoXUHJvZHVjdERpc2Nv",
            "dW50RGljRW50cnkSCwoDa2V5GAEgASgFEiMKBXZhbHVlGAIgASgLMhQuUHJv",
            "ZHVjdERpc2NvdW50SW5mbzoCOAEaXQofTm9uZVB1cmNoYXNlUHJvZHVjdERh",
            "dGFEaWNFbnRyeRILCgNrZXkYASABKAUSKQoFdmFsdWUYAiABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wOgI4ARpLChdQdXNoUGFja1BvcEluZm9E",
            "aWNFbnRyeRILCgNrZXkYASABKAUSHwoFdmFsdWUYAiABKAsyEC5QdXNoUGFj",
            "a1BvcEluZm86AjgBIoUBCh9EaWN0aW9uYXJ5X1N0b3JlUHJvZHVjdEVudW1f",
            "SW50EjYKA0RpYxgBIAMoCzIpLkRpY3Rpb25hcnlfU3RvcmVQcm9kdWN0RW51",
            "bV9JbnQuRGljRW50cnkaKgoIRGljRW50cnkSCwoDa2V5GAEgASgFEg0KBXZh",
            "bHVlGAIgASgFOgI4ASJxChNQcm9kdWN0RGlzY291bnRJbmZvEi0KCXN0YXJ0",
            "VGltZRgBIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKwoHZW5k",
            "VGltZRgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAizgEKDlN0",
            "b3JlTm9BZHNEYXRhEhUKDWlzTm9BZEZvcmV2ZXIYASABKAgSMgoObm9BZEV4",
            "cGlyZURhdGUYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEiAK",
            "GG5vQWRTeXN0ZW1PcGVuVGltZVJlY29yZBgDIAEoCBI2ChJub0FkU3lzdGVt",
            "T3BlblRpbWUYBCABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhcK",
            "D25vQWRIYXNEaXNjb3VudBgFIAEoCCKRAgoPU3RvcmVCdW5kbGVEYXRhEjoK",
            "DWJ1bmRsZUluZm9EaWMYASADKAsyIy5TdG9yZUJ1bmRsZURhdGEuQnVuZGxl",
            "SW5mb0RpY0VudHJ5EkQKEnRvZGF5UG9wVXBDb3VudERpYxgCIAMoCzIoLlN0",
            "b3JlQnVuZGxlRGF0YS5Ub2RheVBvcFVwQ291bnREaWNFbnRyeRpBChJCdW5k",
            "bGVJbmZvRGljRW50cnkSCwoDa2V5GAEgASgFEhoKBXZhbHVlGAIgASgLMgsu",
            "QnVuZGxlSW5mbzoCOAEaOQoXVG9kYXlQb3BVcENvdW50RGljRW50cnkSCwoD",
            "a2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4ASJrCgpCdW5kbGVJbmZvEg8K",
            "B3Byb2R1Y3QYASABKAUSGwoFc3RhdGUYAiABKA4yDC5CdW5kbGVTdGF0ZRIv",
            "CgtleHBpcmVkVGltZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
            "bXAiOwoPUHVzaFBhY2tQb3BJbmZvEhMKC0hhc1BvcENvdW50GAEgASgFEhMK",
            "C0NEU3RhcnRUaW1lGAIgASgDIpQCChRTdG9yZUJsYWNrRnJpZGF5RGF0YRIS",
            "CgphY3Rpdml0eUlEGAEgASgFEhEKCXNlc3Npb25JRBgCIAEoBRI5ChVsYXN0",
            "R2V0RnJlZVRpY2tldFRpbWUYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEhoKEmdldEZyZWVUaWNrZXRDb3VudBgEIAEoBRJFChBwdXJjaGFz",
            "ZUNvdW50RGljGAUgAygLMisuU3RvcmVCbGFja0ZyaWRheURhdGEuUHVyY2hh",
            "c2VDb3VudERpY0VudHJ5GjcKFVB1cmNoYXNlQ291bnREaWNFbnRyeRILCgNr",
            "ZXkYASABKAkSDQoFdmFsdWUYAiABKAU6AjgBIoIBCg5DaGFubmVsUGF5RGF0",
            "YRIgChhJc05lZWRDaGVja0RlbGl2ZXJ5T3JkZXIYASABKAgSGgoSTmVlZERl",
            "bGl2ZXJ5T3JkZXJzGAIgAygJEhsKE1dlYlBheVRpbWVzVGhpc1dlZWsYAyAB",
            "KAUSFQoNUmV3YXJkR2V0TGlzdBgEIAMoBSpmCgtCdW5kbGVTdGF0ZRIUChBC",
            "dW5kbGVTdGF0ZV9Mb2NrEAASFgoSQnVuZGxlU3RhdGVfT25TYWxlEAESEgoO",
            "QnVuZGxlU3RhdGVfQ0QQAhIVChFCdW5kbGVTdGF0ZV9DbG9zZRADQhBaBC47",
            "cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes, resolves the Timestamp dependency that several fields
      // rely on, and binds each GeneratedClrTypeInfo to the message at the same position. The
      // position order here (StoreData 0 through ChannelPayData 8) is what the MessageTypes
      // indexes in each class depend on. Property-name arrays must follow field order, and the
      // trailing arrays of nulls fill nested-type slots with no CLR class bound.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Dortario.PB.BundleState), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StoreData), global::Dortario.PB.StoreData.Parser, new[]{ "TotalPayDollar", "PurchasedCountDic", "PurchasedCountDicTimeCycle", "ProductDiscountDic", "TodayOpenStoreCount", "HasRestoredPurchase", "FirstPurchaseTime", "NoAdsData", "BundleData", "NonePurchaseProductDataDic", "IsPurchaseForeverDoubleRevenuePack", "IsPurchaseQuadrupleRevenuePack", "IsSubscriptionWeeklyCard", "WeeklyCardEndTime", "TodayIsReceivedWeeklyCardReward", "EveryWeeklyPackOpenTime", "DoubleRevenuePayInDiamondEndTime", "TodayIsReceiveEverydayFreeChest", "LastReceiveEverydayFreeChestRewardTime", "LastReceiveWeeklyCardRewardTime", "BoughtHelmentPackStage", "PushPackPopInfoDic", "LastGainActivityDailyFreeChestTime", "LastGainActDailyFreeTokenTime", "TodayWatchFreeTokenADTimes", "IsPurchaseNewPlayerPack", "NewPlayerPackStartTime", "BlackFridayData", "ChannelPayData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, null}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.Dictionary_StoreProductEnum_Int), global::Dortario.PB.Dictionary_StoreProductEnum_Int.Parser, new[]{ "Dic" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ProductDiscountInfo), global::Dortario.PB.ProductDiscountInfo.Parser, new[]{ "StartTime", "EndTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StoreNoAdsData), global::Dortario.PB.StoreNoAdsData.Parser, new[]{ "IsNoAdForever", "NoAdExpireDate", "NoAdSystemOpenTimeRecord", "NoAdSystemOpenTime", "NoAdHasDiscount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StoreBundleData), global::Dortario.PB.StoreBundleData.Parser, new[]{ "BundleInfoDic", "TodayPopUpCountDic" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BundleInfo), global::Dortario.PB.BundleInfo.Parser, new[]{ "Product", "State", "ExpiredTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.PushPackPopInfo), global::Dortario.PB.PushPackPopInfo.Parser, new[]{ "HasPopCount", "CDStartTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.StoreBlackFridayData), global::Dortario.PB.StoreBlackFridayData.Parser, new[]{ "ActivityID", "SessionID", "LastGetFreeTicketTime", "GetFreeTicketCount", "PurchaseCountDic" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ChannelPayData), global::Dortario.PB.ChannelPayData.Parser, new[]{ "IsNeedCheckDeliveryOrder", "NeedDeliveryOrders", "WebPayTimesThisWeek", "RewardGetList" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Message with two scalar fields, an int count and a long start time, registered at descriptor
  /// position 6.
  /// </summary>
  public sealed class PushPackPopInfo : pb::IMessage<PushPackPopInfo>
  {
    /// <summary>
    /// The factory gives each parse a fresh instance, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<PushPackPopInfo> _parser = new pb::MessageParser<PushPackPopInfo>(() => new PushPackPopInfo());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in; null means there is no extra data
    /// to write, size or hash.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PushPackPopInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 is this class's zero-based position in the registration list in
      // StoreDataReflection; reordering that list without updating this index would return the
      // wrong descriptor.
      get { return global::Dortario.PB.StoreDataReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PushPackPopInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PushPackPopInfo(PushPackPopInfo other) : this() {
      hasPopCount_ = other.hasPopCount_;
      cDStartTime_ = other.cDStartTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PushPackPopInfo Clone() {
      return new PushPackPopInfo(this);
    }

    /// <summary>Field number for the "HasPopCount" field.</summary>
    public const int HasPopCountFieldNumber = 1;
    /// <summary>
    /// Zero doubles as "not set": it is neither written nor hashed.
    /// </summary>
    private int hasPopCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HasPopCount {
      get { return hasPopCount_; }
      set {
        hasPopCount_ = value;
      }
    }

    /// <summary>Field number for the "CDStartTime" field.</summary>
    public const int CDStartTimeFieldNumber = 2;
    /// <summary>
    /// Any long is stored as given; zero is treated as unset in WriteTo, CalculateSize and
    /// MergeFrom.
    /// </summary>
    private long cDStartTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long CDStartTime {
      get { return cDStartTime_; }
      set {
        cDStartTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, which the typed overload turns into false.
      return Equals(other as PushPackPopInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PushPackPopInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared first, then preserved unknown data, so two messages that differ only
      // in unknown fields are not equal.
      if (HasPopCount != other.HasPopCount) return false;
      if (CDStartTime != other.CDStartTime) return false;
      // The static object.Equals treats two null sets as equal and otherwise defers to the set's
      // own comparison.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-zero field, so a default instance hashes to 1; equal
      // messages have equal fields and so equal hashes.
      int hash = 1;
      if (HasPopCount != 0) hash ^= HasPopCount.GetHashCode();
      if (CDStartTime != 0L) hash ^= CDStartTime.GetHashCode();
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
      // Zero is skipped. Tag 8 is field 1 shifted left three bits with varint wire type 0, so
      // HasPopCount = 5 writes the bytes 08 05.
      if (HasPopCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(HasPopCount);
      }
      if (CDStartTime != 0L) {
        // Tag 16 is field 2 as a varint; a CDStartTime of 300 writes 10 AC 02.
        output.WriteRawTag(16);
        output.WriteInt64(CDStartTime);
      }
      // Unknown fields are written after the known ones, so data read from a newer schema is
      // passed through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo exactly, because callers use it to size buffers. The leading 1 is the
      // one-byte tag. For example, CDStartTime 300 adds 1 + 2 = 3. A negative HasPopCount adds 1 +
      // 10 = 11, because int32 negatives are sign-extended to a ten-byte varint.
      int size = 0;
      if (HasPopCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HasPopCount);
      }
      if (CDStartTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CDStartTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PushPackPopInfo other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values are copied, so merging can never reset a field to zero; to clear a
      // field, assign it directly.
      if (other.HasPopCount != 0) {
        HasPopCount = other.HasPopCount;
      }
      if (other.CDStartTime != 0L) {
        CDStartTime = other.CDStartTime;
      }
      // The unknown-field sets of both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Each known tag overwrites its
      // field, so when a field repeats, the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with a different wire type,
            // is kept in the unknown set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            HasPopCount = input.ReadInt32();
            break;
          }
          case 16: {
            CDStartTime = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Message with three int fields, a Timestamp and a string-to-int map, registered at descriptor
  /// position 7.
  /// </summary>
  public sealed class StoreBlackFridayData : pb::IMessage<StoreBlackFridayData>
  {
    private static readonly pb::MessageParser<StoreBlackFridayData> _parser = new pb::MessageParser<StoreBlackFridayData>(() => new StoreBlackFridayData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StoreBlackFridayData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 follows PushPackPopInfo in the registration order in StoreDataReflection.
      get { return global::Dortario.PB.StoreDataReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreBlackFridayData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreBlackFridayData(StoreBlackFridayData other) : this() {
      // The Timestamp and the map are cloned rather than shared, so mutating the copy does not
      // affect the source; a null Timestamp stays null.
      activityID_ = other.activityID_;
      sessionID_ = other.sessionID_;
      lastGetFreeTicketTime_ = other.lastGetFreeTicketTime_ != null ? other.lastGetFreeTicketTime_.Clone() : null;
      getFreeTicketCount_ = other.getFreeTicketCount_;
      purchaseCountDic_ = other.purchaseCountDic_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreBlackFridayData Clone() {
      return new StoreBlackFridayData(this);
    }

    /// <summary>Field number for the "activityID" field.</summary>
    public const int ActivityIDFieldNumber = 1;
    private int activityID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ActivityID {
      get { return activityID_; }
      set {
        activityID_ = value;
      }
    }

    /// <summary>Field number for the "sessionID" field.</summary>
    public const int SessionIDFieldNumber = 2;
    private int sessionID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SessionID {
      get { return sessionID_; }
      set {
        sessionID_ = value;
      }
    }

    /// <summary>Field number for the "lastGetFreeTicketTime" field.</summary>
    public const int LastGetFreeTicketTimeFieldNumber = 3;
    /// <summary>
    /// Starts as an empty Timestamp, not null, so a fresh instance still writes field 3. The setter
    /// accepts null, which makes WriteTo, CalculateSize and GetHashCode skip the field.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastGetFreeTicketTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastGetFreeTicketTime {
      get { return lastGetFreeTicketTime_; }
      set {
        lastGetFreeTicketTime_ = value;
      }
    }

    /// <summary>Field number for the "getFreeTicketCount" field.</summary>
    public const int GetFreeTicketCountFieldNumber = 4;
    private int getFreeTicketCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GetFreeTicketCount {
      get { return getFreeTicketCount_; }
      set {
        getFreeTicketCount_ = value;
      }
    }

    /// <summary>Field number for the "purchaseCountDic" field.</summary>
    public const int PurchaseCountDicFieldNumber = 5;
    /// <summary>
    /// Key entries use tag 10 (field 1, length-delimited string, default ""), values use tag 16
    /// (field 2, varint, default 0), and each whole entry is framed under tag 42 (field 5,
    /// length-delimited).
    /// </summary>
    private static readonly pbc::MapField<string, int>.Codec _map_purchaseCountDic_codec
        = new pbc::MapField<string, int>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForInt32(16, 0), 42);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers change its contents but can never
    /// replace or null it.
    /// </summary>
    private readonly pbc::MapField<string, int> purchaseCountDic_ = new pbc::MapField<string, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, int> PurchaseCountDic {
      get { return purchaseCountDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StoreBlackFridayData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StoreBlackFridayData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ActivityID != other.ActivityID) return false;
      if (SessionID != other.SessionID) return false;
      // Compares the timestamps by value; both null counts as equal, exactly one null as unequal.
      if (!object.Equals(LastGetFreeTicketTime, other.LastGetFreeTicketTime)) return false;
      if (GetFreeTicketCount != other.GetFreeTicketCount) return false;
      // Map equality compares entries by key and value, regardless of insertion order.
      if (!PurchaseCountDic.Equals(other.PurchaseCountDic)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ActivityID != 0) hash ^= ActivityID.GetHashCode();
      if (SessionID != 0) hash ^= SessionID.GetHashCode();
      // Checks the backing field so that a null timestamp is skipped instead of being
      // dereferenced.
      if (lastGetFreeTicketTime_ != null) hash ^= LastGetFreeTicketTime.GetHashCode();
      if (GetFreeTicketCount != 0) hash ^= GetFreeTicketCount.GetHashCode();
      // The map is always mixed in, even when empty, which keeps the hash consistent with the
      // map-based Equals.
      hash ^= PurchaseCountDic.GetHashCode();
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
      if (ActivityID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ActivityID);
      }
      if (SessionID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(SessionID);
      }
      // Tag 26 is field 3 with length-delimited wire type. The default empty Timestamp still costs
      // two bytes: the tag and a zero length.
      if (lastGetFreeTicketTime_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(LastGetFreeTicketTime);
      }
      if (GetFreeTicketCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(GetFreeTicketCount);
      }
      // Writes one tagged entry per key; an empty map writes nothing.
      purchaseCountDic_.WriteTo(output, _map_purchaseCountDic_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ActivityID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ActivityID);
      }
      if (SessionID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SessionID);
      }
      if (lastGetFreeTicketTime_ != null) {
        // ComputeMessageSize includes the length prefix, so the default empty Timestamp adds 1 + 1
        // = 2, matching what WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastGetFreeTicketTime);
      }
      if (GetFreeTicketCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GetFreeTicketCount);
      }
      // Adds each map entry's tag, length prefix and key/value bytes, as the codec defines them.
      size += purchaseCountDic_.CalculateSize(_map_purchaseCountDic_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StoreBlackFridayData other) {
      if (other == null) {
        return;
      }
      if (other.ActivityID != 0) {
        ActivityID = other.ActivityID;
      }
      if (other.SessionID != 0) {
        SessionID = other.SessionID;
      }
      // The incoming timestamp is merged field by field into the existing one rather than
      // replacing the reference; a new one is created first when this side holds null.
      if (other.lastGetFreeTicketTime_ != null) {
        if (lastGetFreeTicketTime_ == null) {
          LastGetFreeTicketTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastGetFreeTicketTime.MergeFrom(other.LastGetFreeTicketTime);
      }
      if (other.GetFreeTicketCount != 0) {
        GetFreeTicketCount = other.GetFreeTicketCount;
      }
      // Keys present in the source overwrite the same keys here, and keys found only here are
      // kept.
      purchaseCountDic_.MergeFrom(other.purchaseCountDic_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            ActivityID = input.ReadInt32();
            break;
          }
          case 16: {
            SessionID = input.ReadInt32();
            break;
          }
          case 26: {
            // A missing timestamp is created before reading, and ReadMessage merges into the
            // existing object, so repeated occurrences of field 3 combine rather than replace.
            if (lastGetFreeTicketTime_ == null) {
              LastGetFreeTicketTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastGetFreeTicketTime);
            break;
          }
          case 32: {
            GetFreeTicketCount = input.ReadInt32();
            break;
          }
          case 42: {
            // Each tag-42 record carries one key/value entry; a key that appears again replaces
            // the earlier value.
            purchaseCountDic_.AddEntriesFrom(input, _map_purchaseCountDic_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
}
#endregion Designer generated code
