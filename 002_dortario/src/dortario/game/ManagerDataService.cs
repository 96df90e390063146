/*
 * Wraps ManagerData to answer questions about manager level, unlock state, automation and the
 * "new" label. Levels live in ManagerLevelData, where a missing entry and level 0 both mean
 * locked. Piece counts are not stored here: they are read from and written to the backpack, using
 * the manager id as the prop id. Automation flags and the new-label list are separate collections,
 * and changes to the new list raise Manager_NewLabel_Change with the manager id.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game
{
    public class ManagerDataService
    {
        ManagerData m_data;

        public ManagerDataService(ManagerData data)
        {
            m_data = data;
        }

        public int GetManagerLv(int managerID)
        {
            return m_data.ManagerLevelData.ContainsKey(managerID) ? m_data.ManagerLevelData[managerID] : 0;
        }

        public int GetManagerPieceNum(int managerID)
        {
            // The backpack count is cast to int. The meaning of the second argument is defined by
            // BackpackCtrl.
            return (int)GameEntity.BackpackCtrl.GetPropsCount(managerID, true);
        }

        public void AddManagerPiece(int managerID, int deltaNum)
        {
            if (deltaNum == 0)
            {
                return;
            }
            if (deltaNum > 0)
            {
                GameEntity.BackpackCtrl.AddProps(managerID, deltaNum);
            }
            else if (deltaNum < 0)
            {
                // A negative delta is spent as a cost of its magnitude; for example, -3 calls
                // CostProps with 3.
                GameEntity.BackpackCtrl.CostProps(managerID, -deltaNum);
            }
        }

        public void AddManagerLv(int managerID, int deltaNum)
        {
            if (!m_data.ManagerLevelData.ContainsKey(managerID))
            {
                // The entry is created at level 0 even when the change below is rejected.
                m_data.ManagerLevelData[managerID] = 0;
            }
            int maxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
            int afterLv = m_data.ManagerLevelData[managerID] + deltaNum;
            // Out-of-range results are ignored, not clamped. Example: level 4, max 5 and delta +2
            // give 6, so the level stays 4. Level 1 with delta -1 gives 0, which is accepted and
            // locks the manager again.
            if (afterLv >= 0 && afterLv <= maxLv)
            {
                m_data.ManagerLevelData[managerID] += deltaNum;
            }
        }

        public int[] GetUnlockedManagers()
        {
            var managers = new List<int>();
            foreach (var kvp in m_data.ManagerLevelData)
            {
                if (kvp.Value > 0)
                {
                    managers.Add(kvp.Key);
                }
            }
            return managers.ToArray();
        }

        public bool IsManagerUnlocked(int managerID)
        {
            return m_data.ManagerLevelData.ContainsKey(managerID) && m_data.ManagerLevelData[managerID] > 0;
        }

        public bool IsManagerUnlockedByDeviceId(int deviceId)
        {
            var mgrCfg = ManagerCfgHelper.GetManagerCfgByDeviceId(deviceId);
            if (mgrCfg == null)
            {
                return false;
            }
            var mgrID = mgrCfg.managerID;
            if (!m_data.ManagerLevelData.TryGetValue(mgrID, out int lv))
            {
                return false;
            }
            return lv > 0;
        }

        public bool IsManagerActiveAutomatic(int managerId)
        {
            // Checks only the stored flag. Unlike the device-id variant below, this returns true
            // for a locked manager whose flag is set.
            if (!m_data.IsManagerAutomaic.TryGetValue(managerId, out bool active) || !active)
            {
                return false;
            }
            return true;
        }

        public bool IsManagerActiveAutomaticByDeviceId(int deviceId)
        {
            var mgrCfg = ManagerCfgHelper.GetManagerCfgByDeviceId(deviceId);
            if (mgrCfg == null)
            {
                return false;
            }
            var mgrID = mgrCfg.managerID;
            // Requires both a level entry and a flag entry, then a level above 0 and a true flag.
            if (!m_data.ManagerLevelData.ContainsKey(mgrID) || !m_data.IsManagerAutomaic.TryGetValue(mgrID, out bool active))
            {
                return false;
            }
            return m_data.ManagerLevelData[mgrID] > 0 && active;
        }

        public void ActivateAutomaticByDeviceId(int deviceId)
        {
            var mgrCfg = ManagerCfgHelper.GetManagerCfgByDeviceId(deviceId);
            if (mgrCfg == null)
            {
                return;
            }
            var mgrID = mgrCfg.managerID;
            // Sets the flag without checking whether the manager is unlocked.
            m_data.IsManagerAutomaic[mgrID] = true;
        }

        public int[] GetAutomaticManagerIds()
        {
            var managers = new List<int>();
            foreach (var kvp in m_data.IsManagerAutomaic)
            {
                if (kvp.Value)
                {
                    managers.Add(kvp.Key);
                }
            }
            return managers.ToArray();
        }

        public void TryAddMgr2NewList(int mgrID)
        {
            // Adding an id that is already in the list does nothing and raises no event.
            if (!IsNewDataContainMgr(mgrID))
            {
                m_data.ManagerDisplayNew.Add(mgrID);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_NewLabel_Change", mgrID));
            }

        }

        public bool IsNewDataContainMgr(int mgrID)
        {
            return m_data.ManagerDisplayNew.Contains(mgrID);
        }

        public void TryRemoveMgrInNewData(int mgrID)
        {
            // The event fires only when an id was actually removed.
            if (m_data.ManagerDisplayNew.Remove(mgrID))
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_NewLabel_Change", mgrID));
            }
        }

        public bool IsAnyMgrNew() { return m_data.ManagerDisplayNew.Count > 0; }

        public void ClearData()
        {
            // This reset does not touch the backpack pieces that GetManagerPieceNum reads.
            m_data.ManagerPieceData.Clear();
            m_data.ManagerLevelData.Clear();
            m_data.IsManagerAutomaic.Clear();
            m_data.ManagerDisplayNew.Clear();
        }
    }
}
