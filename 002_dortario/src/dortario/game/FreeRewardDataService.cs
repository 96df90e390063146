/*
 * Reads and writes the per-reward claim times stored in FreeRewardData, keyed by the integer value
 * of each SystemIDEnum. A reward counts as "received", meaning unavailable, while its configured
 * countdown from the last receive time has not run out. The sprint-activity reward is also
 * unavailable whenever there is no open sprint activity with free output. The count and
 * availability queries all build on IsReceived, and unlocked ids with no stored entry are treated
 * as claimable.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game
{
    public class FreeRewardDataService
    {
        FreeRewardData data;

        public FreeRewardDataService(FreeRewardData data)
        {
            this.data = data;
        }

        public DateTime GetLastReceiveTime(SystemIDEnum sysid)
        {
            int id = (int)sysid;
            if (!data.FreeRewardStateDatas.ContainsKey(id))
            {
                // A missing entry yields default(DateTime), so the countdown computed from it has
                // long expired and the reward is claimable.
                return default;
            }
            return data.FreeRewardStateDatas[id].LastReceiveTime.ToLocalDateTime();
        }


        public TimeSpan GetRewardRecoverCountDown(SystemIDEnum id)
        {
            var lastRecTime = GetLastReceiveTime(id);
            var cfg = FreeRewardCfgHelper.GetFreeRewardCfg(id);
            if (cfg == null)
            {
                // An unconfigured id reports the largest possible countdown, which makes
                // IsReceived treat it as never claimable.
                return TimeSpan.MaxValue;
            }
            var now = GameEntity.DateTime.Now;
            // Example: a last receive time of 10:00 with CountDownMinutes 30 gives 10:30. At 10:20
            // the result is 10 minutes; at 10:31 it is zero.
            var next = lastRecTime.AddMinutes(cfg.CountDownMinutes);
            if (next < now)
            {
                return TimeSpan.Zero;
            }
            return (next - now);
        }

        public void SetRewardReceiveTime(SystemIDEnum sysid)
        {
            int id = (int)sysid;
            if (!data.FreeRewardStateDatas.ContainsKey(id))
            {
                // The entry is created on the first claim; the next line sets the timestamp in
                // both cases.
                var newDt = new FreeRewardStateData(sysid, default);
                data.FreeRewardStateDatas.Add(id, newDt);
            }
            data.FreeRewardStateDatas[id].LastReceiveTime = GameEntity.DateTime.Now.ToTimeStramp();
        }

        public bool HaveRewardCanReceive()
        {
            // Having more unlocked ids than stored entries is taken to mean at least one unlocked
            // id was never claimed.
            if (FreeRewardCfgHelper.GetAllUnlockedRewardIds().Length > data.FreeRewardStateDatas.Count)
            {
                return true;
            }
            foreach (var item in data.FreeRewardStateDatas.Values)
            {
                if (!IsReceived(item.Id))
                {
                    return true;
                }
            }
            return false;
        }

        public int GetCanReceiveRewardCount()
        {
            // With no stored entries, every unlocked id counts as claimable.
            if (data.FreeRewardStateDatas.Count == 0)
            {
                return FreeRewardCfgHelper.GetAllUnlockedRewardIds().Length;
            }
            // Counts stored entries whose countdown has ended, plus unlocked ids with no entry at
            // all. Example: with unlocked A, B and C, where A is still counting down and B has
            // expired, B adds 1 and C adds 1, giving 2.
            FreeRewardStateData[] receivedRweards = new FreeRewardStateData[data.FreeRewardStateDatas.Count];
            data.FreeRewardStateDatas.Values.CopyTo(receivedRweards, 0);
            SystemIDEnum[] allSysIds = FreeRewardCfgHelper.GetAllUnlockedRewardIds();
            var allReceivedRewardIds = new HashSet<SystemIDEnum>();
            int count = 0;
            foreach (var item in receivedRweards)
            {
                allReceivedRewardIds.Add(item.Id);
                if (!IsReceived(item.Id))
                {
                    count++;
                }
            }

            foreach (var item in allSysIds)
            {
                if (!allReceivedRewardIds.Contains(item))
                {
                    count++;
                }


            }

            return count;
        }

        public bool IsAllRewardCanReceive()
        {
            if (data.FreeRewardStateDatas.Count == 0)
            {
                // No stored entry means nothing has been claimed, so everything is claimable.
                return true;
            }
            foreach (var item in data.FreeRewardStateDatas.Values)
            {
                // A single stored reward that is still recovering makes the answer false. Unlocked
                // ids without entries are not checked here.
                if (IsReceived(item.Id))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsReceived(SystemIDEnum id)
        {
            if (id == SystemIDEnum.SprintAct)
            {
                // The sprint reward is unavailable, whatever its countdown, when there is no
                // active sprint activity, when the FreeRewardOutpot constant is off, or when the
                // activity is in any state other than Open.
                var existAct = GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out var activeSprintAct);
                if (!existAct
                    || !SprintActCfgHelper.Consts.FreeRewardOutpot
                    || activeSprintAct.State != SprintActState.Open)
                {
                    return true;
                }
            }

            // A countdown of exactly zero counts as claimable.
            return GetRewardRecoverCountDown(id) > TimeSpan.Zero;
        }

        public void ResetSprintPropLastTime()
        {
            var sysid = SystemIDEnum.SprintAct;
            int id = (int)sysid;
            if (!data.FreeRewardStateDatas.ContainsKey(id))
            {
                var newDt = new FreeRewardStateData(sysid, default);
                data.FreeRewardStateDatas.Add(id, newDt);
            }
            // Stores the timestamp of DateTime.MinValue in place of a real receive time, so the
            // next countdown is measured from that earliest value.
            data.FreeRewardStateDatas[id].LastReceiveTime = DateTime.MinValue.ToTimeStramp();
        }
    }
}
