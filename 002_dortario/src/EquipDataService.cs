/*
 * Reads and writes the equipped item of each slot in EquipData, a map from the slot's int value to
 * an id and level record. Callers get slot data back as EquipSlotInfo structs or as dictionaries
 * keyed by EquipSlot. SetEquipDataBySlot creates a slot record on first use and then updates it in
 * place.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;

public class EquipDataService
{
    private EquipData data;

    public MapField<int, EquipSlotData> GearIngEquipData => data.EquipSlotDatas;

    public EquipDataService(EquipData d)
    {
        data = d;
    }

    public Dictionary<EquipSlot, int> GetAllDressedEquipIds()
    {
        var res = new Dictionary<EquipSlot, int>();
        foreach (var equip in data.EquipSlotDatas)
        {
            // The source map has unique keys, so Add cannot meet a duplicate here.
            res.Add((EquipSlot)equip.Key, equip.Value.Id);
        }
        return res;
    }

    public Dictionary<EquipSlot, EquipSlotInfo> GetAllDressedEquips()
    {
        var res = new Dictionary<EquipSlot, EquipSlotInfo>();
        foreach (var equip in data.EquipSlotDatas)
        {
            res.Add((EquipSlot)equip.Key, new EquipSlotInfo((EquipSlot)equip.Key, equip.Value.Id, equip.Value.Lv));
        }
        return res;
    }
    
    public bool IsSlotExistEquip(EquipSlot slot)
    {
        // A slot counts as filled only when its key exists and its record is not null; the id is
        // not checked, so a record with id 0 still counts.
        if (!data.EquipSlotDatas.TryGetValue((int) (UInt32) slot, out var slotData) || slotData == null)
        {
            return false;
        }
        return true;
    }
    
    
    public bool IsEquipDressed(EquipSlotInfo slotInfo)
    {
        if (data.EquipSlotDatas.TryGetValue((int) (UInt32) slotInfo.Slot, out var equip))
        {
            // Matches on id and level only; the slot is implied by the lookup key.
            if (Equals(equip, slotInfo))
            {
                return true;
            }
        }
        return false;
    }


    public bool TryGetEquipSlotInfoBySlot(EquipSlot slot, out EquipSlotInfo slotInfo)
    {
        // slotInfo always comes back with Slot set; on a miss its id and level stay 0 and false is
        // returned.
        slotInfo = new EquipSlotInfo();
        slotInfo.Slot = slot;
        if (!data.EquipSlotDatas.TryGetValue((int)slot, out var slotData))
        {
            return false;
        }
        slotInfo.BaseEquipId = slotData.Id;
        slotInfo.Lv = slotData.Lv;
        return true;
    }

    public EquipSlotInfo GetEquipSlotInfoByEquipSlotData(int slot, EquipSlotData data)
    {
        return new EquipSlotInfo()
        {
            Slot=(EquipSlot) slot,
            Lv = data.Lv,
            BaseEquipId = data.Id,
        };
    }

    public void SetEquipDataBySlot(EquipSlot slotEnum,int baseEquipId, int lv)
    {
        var slot = (int)slotEnum;
        // A missing slot gets an empty record first, so the lines below can update it in place.
        if (!data.EquipSlotDatas.ContainsKey(slot))
        {
            data.EquipSlotDatas.Add(slot,new EquipSlotData());
        }

        var slotData = data.EquipSlotDatas[slot];
        slotData.Id = baseEquipId;
        slotData.Lv = lv;
    }

    private bool Equals(EquipSlotData slotData, EquipSlotInfo slotInfo)
    {
        if (slotData == null)
        {
            return false;
        }
        return slotData.Id == slotInfo.BaseEquipId && slotData.Lv == slotInfo.Lv;
    }

    public EquipSlotData GetEquipSlotDataByEquipSlot(EquipSlot slot)
    {
        if (!data.EquipSlotDatas.TryGetValue((int)slot, out EquipSlotData res))
        {
            return null;
        }
        return res;
    }
    
}
