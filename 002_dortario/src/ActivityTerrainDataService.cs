/*
 * Wraps an ActivityTerrainData record in properties and helpers. Setting the season-reward flag or
 * the milestone score raises an event. It also applies rules for device renovation levels, "new
 * device" markers and growth-pack claims. ClearData resets most of the record but leaves the
 * season id, terrain id and season-reward flag untouched.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public class ActivityTerrainDataService
{
    private ActivityTerrainData m_data;

    public ActivityTerrainDataService(ActivityTerrainData d)
    {
        m_data = d;
    }
    
    public bool HaveSeasonReward
    {
        get => m_data.HaveSeasonReward;
        set
        {
            m_data.HaveSeasonReward = value;
            // The event fires on every assignment, even when the value does not change.
            GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_HaveSeasonRewardChange" );
        }
    }
    

    public int CurSeasonId
    {
        get => m_data.CurSeasonId;
        set => m_data.CurSeasonId = value;
    }

    public int CurTerrainId
    {
        get => m_data.CurTerrainId;
        set => m_data.CurTerrainId = value;
    }
    
    
    public double MilestoneScore
    {
        get => m_data.MilestoneScore;
        set
        {
            // Listeners get the change, not the new total: going from 120 to 150 sends 30.
            double v = value - m_data.MilestoneScore;
            m_data.MilestoneScore = value;
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(
                "ActivityTerrain_MilestoneScoreChange",
                v));
        }
    }

    public ZombieTDTerrainData ZombieTD => m_data.ZombieTDTerrainData;
    
    public int GetDeviceRenovateLv(int deviceID)
    {
        if (m_data.DeviceRenovateLvs.ContainsKey(deviceID))
        {
            return m_data.DeviceRenovateLvs[deviceID];
        }

        // A device with no stored entry counts as level 1.
        return 1;
    }

    public void AddDeviceRenovateLv(int deviceID, int addCount = 1)
    {
        // An absent device is first stored at 1 and then incremented, so the first call with the
        // default addCount gives level 2, in line with GetDeviceRenovateLv's default of 1.
        if (!m_data.DeviceRenovateLvs.ContainsKey(deviceID))
        {
            m_data.DeviceRenovateLvs.Add(deviceID, 1);
        }

        m_data.DeviceRenovateLvs[deviceID] += addCount;
    }
    

    public bool IsAnyDeviceHaveNew()
    {
        return m_data.HaveNewDeviceIds.Count > 0;
    }

    public bool DeviceHaveNewContains(int deviceId)
    {
        return m_data.HaveNewDeviceIds.Contains(deviceId);
    }
    
    public void AddHaveNewDevice(int deviceId)
    {
        // A device that has been marked once is never flagged as new again. RemoveHaveNewDevice
        // clears only the flag and leaves this set alone.
        if (m_data.ShownedNewDevicedIds.Contains(deviceId))
        {
            return;
        }

        if (!m_data.HaveNewDeviceIds.Contains(deviceId))
        {
            m_data.HaveNewDeviceIds.Add(deviceId);
        }
        m_data.ShownedNewDevicedIds.Add(deviceId);
    }
    
    public void RemoveHaveNewDevice(int deviceId)
    {
        if (m_data.HaveNewDeviceIds.Contains(deviceId))
        {
            m_data.HaveNewDeviceIds.Remove(deviceId);
        }
    }


    public bool IsBuyGrowthPack => m_data.HaveBuyGrowthPack;

    public void SetBuyGrowthPack(bool isBuy)
    {
        m_data.HaveBuyGrowthPack = isBuy;
    }
    
    public bool IsClaimedGrowthPack(int id)
    {
        return m_data.ClaimedGrowthPackIDs.Contains(id);
    }
    
    public void AddClaimedGrowthPack(int id)
    {
        m_data.ClaimedGrowthPackIDs.Add(id);
    }

    public void ResetGrowthPackData()
    {
        m_data.HaveBuyGrowthPack = false;
        m_data.ClaimedGrowthPackIDs.Clear();
    }

    public void ClearData()
    {
        m_data.DeviceRenovateLvs.Clear();
        // Assigns through the property so the score-change event fires, carrying the negative of
        // the old score.
        MilestoneScore = 0;
        m_data.HaveNewDeviceIds.Clear();
        m_data.ShownedNewDevicedIds.Clear();
        ResetGrowthPackData();
        // ZombieTD progress goes back to level 1 with no kills.
        m_data.ZombieTDTerrainData.CurLevel = 1;
        m_data.ZombieTDTerrainData.KillZombieCount = 0;
    }
}
