/*
 * Mirrors protocol-buffer enum definitions, tagging each member with OriginalName so
 * Google.Protobuf can map it back to the name used in the schema; that name is also the text its
 * JSON formatter writes and parses. Most schema names carry a prefix that the C# member drops.
 * EmailStateEnum, OrderType and SlotMachineRankStatus use bare names instead. Every enum has a
 * zero member, matching proto3's rule that the first value is zero and serves as the default.
 */
using Google.Protobuf.Reflection;

namespace Dortario.PB;

public enum AffixType
{
    [OriginalName("AffixType_None")] None = 0,
    [OriginalName("AffixType_PlayerWorkSpeedAdd")] PlayerWorkSpeedAdd = 1,
    [OriginalName("AffixType_PlayerMoveSpeedAdd")] PlayerMoveSpeedAdd = 2,
    [OriginalName("AffixType_PlayerMakePerfect")] PlayerMakePerfect = 3,
    [OriginalName("AffixType_PlayerMakeImmediately")] PlayerMakeImmediately = 4,
    /// <summary>
    /// Values jump from 4 to 11. The All members repeat the Player members in the same order, so
    /// each All value is its Player counterpart plus 10, e.g. PlayerMakePerfect 3 becomes
    /// AllMakePerfect 13.
    /// </summary>
    [OriginalName("AffixType_AllWorkSpeedAdd")] AllWorkSpeedAdd = 11,
    [OriginalName("AffixType_AllMoveSpeedAdd")] AllMoveSpeedAdd = 12,
    [OriginalName("AffixType_AllMakePerfect")] AllMakePerfect = 13,
    [OriginalName("AffixType_AllMakeImmediately")] AllMakeImmediately = 14,
}

public enum BattlePassRewardStatus
{
    [OriginalName("BattlePassRewardStatus_Lock")] Lock = 0,
    [OriginalName("BattlePassRewardStatus_CanGet")] CanGet = 1,
    [OriginalName("BattlePassRewardStatus_AlreadyGet")] AlreadyGet = 2,
}

public enum BattlePassStatus
{
    [OriginalName("BattlePassStatus_None")] None = 0,
    [OriginalName("BattlePassStatus_InProgress")] InProgress = 1,
    [OriginalName("BattlePassStatus_TimeOver")] TimeOver = 2,
    [OriginalName("BattlePassStatus_Expired")] Expired = 3,
}

public enum BattlePassVIPEnum
{
    [OriginalName("BattlePassVIPEnum_Normal")] Normal = 0,
    /// <summary>
    /// The C# member is spelled LowVip while the schema name keeps LowVIP, so JSON uses the
    /// upper-case spelling.
    /// </summary>
    [OriginalName("BattlePassVIPEnum_LowVIP")] LowVip = 1,
    [OriginalName("BattlePassVIPEnum_HighVIP")] HighVip = 2,
}

public enum BundleState
{
    [OriginalName("BundleState_Lock")] Lock = 0,
    [OriginalName("BundleState_OnSale")] OnSale = 1,
    [OriginalName("BundleState_CD")] Cd = 2,
    [OriginalName("BundleState_Close")] Close = 3,
}

public enum EmailStateEnum
{
    [OriginalName("None")] None = 0,
    [OriginalName("HasRead")] HasRead = 1,
    [OriginalName("Complete")] Complete = 2,
    [OriginalName("Delete")] Delete = 3,
}

public enum EquipQuality
{
    [OriginalName("EquipQuality_None")] None = 0,
    /// <summary>
    /// The tens digit follows the quality tier and the units digit the step within it, e.g. Rare2
    /// is 22 and Epic1 is 31, so numeric order sorts by tier and then by step.
    /// </summary>
    [OriginalName("EquipQuality_Normal1")] Normal1 = 11,
    [OriginalName("EquipQuality_Normal2")] Normal2 = 12,
    [OriginalName("EquipQuality_Rare1")] Rare1 = 21,
    [OriginalName("EquipQuality_Rare2")] Rare2 = 22,
    [OriginalName("EquipQuality_Epic1")] Epic1 = 31,
    [OriginalName("EquipQuality_Epic2")] Epic2 = 32,
    [OriginalName("EquipQuality_Legendary1")] Legendary1 = 41,
    [OriginalName("EquipQuality_Legendary2")] Legendary2 = 42,
    [OriginalName("EquipQuality_Exotic1")] Exotic1 = 51,
    [OriginalName("EquipQuality_Exotic2")] Exotic2 = 52,
    [OriginalName("EquipQuality_Antiquity1")] Antiquity1 = 61,
    [OriginalName("EquipQuality_Tale1")] Tale1 = 71,
    [OriginalName("EquipQuality_Relic1")] Relic1 = 81,
    /// <summary>
    /// Count is 82, one above Relic1 at 81, not the number of members (fourteen besides Count), so
    /// an array sized by Count can be indexed by any member's value.
    /// </summary>
    [OriginalName("EquipQuality_Count")] Count = 82,
}

public enum OrderType
{
    [OriginalName("Normal")] Normal = 0,
    [OriginalName("VIP")] Vip = 1,
    [OriginalName("Special")] Special = 2,
}

public enum ShareType
{
    /// <summary>
    /// Schema names use the upper-snake SHARE_TYPE_ prefix, so JSON carries strings such as
    /// SHARE_TYPE_CHRISTMAS rather than Christmas.
    /// </summary>
    [OriginalName("SHARE_TYPE_NONE")] None = 0,
    [OriginalName("SHARE_TYPE_CHRISTMAS")] Christmas = 1,
    [OriginalName("SHARE_TYPE_VALENTINE")] Valentine = 2,
}

public enum SlotMachineRankStatus
{
    /// <summary>
    /// Statuses run 0 to 3 in the listed order; nothing here enforces which status may follow
    /// which.
    /// </summary>
    [OriginalName("Unstart")] Unstart = 0,
    [OriginalName("Start")] Start = 1,
    [OriginalName("HasReward")] HasReward = 2,
    [OriginalName("GetReward")] GetReward = 3,
}
