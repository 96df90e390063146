/*
 * Converts a robot table row into a RankRobotInfo by rebuilding protobuf structures: equipment
 * slots, tactical equipment, pet, badge, roles and relations. The row stores each of these as
 * integer arrays read at fixed positions. A block of the wrong length is skipped or left at its
 * default.
 */
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 机器人表扩展方法
/// </summary>
public static class RobotCfgExtend
{
    public static RankRobotInfo GetRobotInfoByCfg(this Data_Robot cfg)
    {
        if(cfg == null)
        {
            return default;
        }
        MapField<int, EquipSlotData> equipSlotDatas = new();
        // Covers six slots with keys 1 to 6. For example, BaseEquips [[101,3],[102]] gives slot 1
        // Id 101 and Lv 3. Slot 2 is skipped because it has one element, and slots 3 to 6 are
        // skipped because there are no entries.
        for (int i = 0; i < 6; i++)
        {
            int eid = i + 1;
            if (i < cfg.BaseEquips.Length && cfg.BaseEquips[i].Length == 2)
            {
                EquipSlotData data = new();
                data.Id = cfg.BaseEquips[i][0];
                data.Lv = cfg.BaseEquips[i][1];

                equipSlotDatas.Add(eid, data);
            }
        }

        var allTacEquips = new RepeatedField<TacticalEquip>();

        foreach (var data in cfg.OwnedTacData)
        {
            // Only [id, level] pairs are kept. A dropped entry shifts the positions used by the
            // dressed mapping below.
            if (data.Length == 2)
            {
                TacticalEquip equip = new();
                equip.Id = data[0];
                equip.Level = data[1];
                allTacEquips.Add(equip);
            }
        }

        var tacEquipDatas = new MapField<int, TacticalEquip>();

        for(int i=0;i< cfg.DressedTacIds.Length; i++)
        {
            // The i-th dressed ID is paired with the i-th kept owned entry, so there must be at
            // least as many kept entries as dressed IDs. A repeated dressed ID overwrites the
            // earlier pairing.
            tacEquipDatas[cfg.DressedTacIds[i]] = allTacEquips[i];
        }

        Pet pet = new Pet();
        // Only a three-element [id, quality, level] array fills the pet; otherwise it stays
        // default-constructed. The badge below follows the same rule.
        if (cfg.Pet.Length == 3)
        {
            pet.Id = cfg.Pet[0];
            pet.Quality = (EquipQuality)cfg.Pet[1];
            pet.Level = cfg.Pet[2];
        }


        PlayerUsingFlag playerUsingFlag = new PlayerUsingFlag();
        if (cfg.Badge.Length == 3)
        {
            playerUsingFlag.UsingFlagId = cfg.Badge[0];
            playerUsingFlag.Rank = cfg.Badge[1];
            playerUsingFlag.Level = cfg.Badge[2];
        }

        MapField<int, RoleData> roleInfos = new ();
        foreach (var data in cfg.OwnedRoleData)
        {
            // Each row needs at least [roleId, star]. MapField.Add throws on a repeated role ID.
            roleInfos.Add(data[0], new RoleData { ID = data[0], Star = data[1] });
        }

        HashSetInt relationIds = new HashSetInt();
        foreach (var relations in cfg.ActiveRelations)
        {
            relationIds.Add(relations);
        }

        return new RankRobotInfo (cfg.ID, 1, 1, cfg.IsShowSkin, cfg.Lv, cfg.BattleLv, 
            equipSlotDatas, allTacEquips, tacEquipDatas, pet, playerUsingFlag, roleInfos, 
            relationIds, cfg.ArenaFlagPropId, cfg.IsVip);
    }
}
