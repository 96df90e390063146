/*
 * Static guide scratch data: a gear info slot, the bubble-check event name matched by
 * GuideEventCenter, and a fixed loot list handed out in order.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class GuideTempData
{
    public static GearInfo gearInfo;

    public const string GuideBubbleCheckEventName = "GuideBubbleCheck";

    public static int LootIndex = 0;//战利品装备索引
    public static List<int> LootEquipIdList = new List<int>(){1000,2000,3000 };//战利品装备id
    public static EquipInfo GetLootGuideEquipInfo()
    {
        // Each call advances LootIndex, so successive calls give 1000, 2000 and 3000 at the
        // player's level.
        int equipId = LootEquipIdList[LootIndex];
        LootIndex++;
        var level = GameEntity.DataCtrl.PlayerData.GetLv();
        return BaseEquipCfgHelper.GetEquipInfo(equipId, level);
    }
}
