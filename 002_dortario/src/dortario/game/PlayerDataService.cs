/*
 * Reads and writes a single PlayerData save object for audio, rating prompt, name, level, rank,
 * roles, avatars, relations, purchase tier, streak loot and binding flags. Most members pass
 * straight through. A few add defaults, duplicate guards, new-item flags or change events.
 * Collections are returned as the underlying protobuf maps and lists, so callers see later changes
 * to them. Rank timestamps go through ToTimeStramp and ToLocalDateTime. Loot end time uses
 * TimeUtils with GameEntity.DateTime, while the rating prompt and archive time use
 * GameEntity.DateTimeServer.
 */
using Google.Protobuf.Collections;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dortario.Game
{
    public class PlayerDataService
    {
        /// <summary>
        /// Every member reads or writes this one object, supplied once in the constructor.
        /// </summary>
        PlayerData data;

        public PlayerDataService(PlayerData d)
        {
            data = d;
        }

        public bool BgAudioMute
        {
            get { return data.BackgroundAudioMute; }
            set { data.BackgroundAudioMute = value; }
        }

        public bool SingleAudioMute
        {
            get { return data.SingleAudioMute; }
            set { data.SingleAudioMute = value; }
        }

        /// <summary>
        /// Returns the stored map itself, so writes through it change saved backpack data directly.
        /// </summary>
        public MapField<int, GuardDouble> GetCommonPropData()
        {
            return data.GameBackPackInfoList;
        }

        public bool IsGetFiveStar()
        {
            return data.IsGetFiveStar;
        }

        public void SetIsGetFiveStar(bool isGet)
        {
            data.IsGetFiveStar = isGet;
        }

        public void ResetFiveStarUIShowDailyData()
        {
            data.IsFiveStarUIShowToday = false;
        }

        /// <summary>
        /// Increments the lifetime count and also marks today as shown.
        /// ResetFiveStarUIShowDailyData clears only the daily mark.
        /// </summary>
        public void AddFiveStarUIShowTimes()
        {
            data.FiveStarUIShowTimes++;
            data.IsFiveStarUIShowToday = true;
        }

        public bool FiveStarUIShowToday
        {
            get { return data.IsFiveStarUIShowToday; }
        }

        public long LastShowFiveStarTime
        {
            get { return data.LastShowFivestarTime; }
        }

        /// <summary>
        /// Stored as the server timestamp, not the local clock.
        /// </summary>
        public void RecordThisShowFiveStarTime()
        {
            data.LastShowFivestarTime = GameEntity.DateTimeServer.TimeStamp;
        }

        public int FiveStarUIShowTimes
        {
            get { return data.FiveStarUIShowTimes; }
        }

        public ulong LastArchiveSaveTime
        {
            get { return data.LastArchiveSaveTime; }
        }

        /// <summary>
        /// The server timestamp is cast to ulong to match the stored field.
        /// </summary>
        public void UpdateLastArchiveSaveTime()
        {
            data.LastArchiveSaveTime = (ulong)GameEntity.DateTimeServer.TimeStamp;
        }

        public string GetName()
        {
            return data.Name;
        }
        public int NameChangeTimes => data.ChangeNameTimes;

        /// <summary>
        /// Used for real renames, so it counts them. SetName below is for initial naming and leaves
        /// the counter alone.
        /// </summary>
        public void ChangeName(string name)
        {
            data.Name = name;
            data.ChangeNameTimes++;
        }

        public void SetName(string name)
        {
            data.Name = name;
        }

        public void ResetNameChangeTimes()
        {
            data.ChangeNameTimes = 0;
        }

        /// <summary>
        /// Plain addition with no cap or level check. Level handling lives in PlayerCtrl.
        /// </summary>
        public void AddExp(int exp)
        {
            data.Exp += exp;
        }

        public void SetExp(int exp)
        {
            data.Exp = exp;
        }

        public int GetExp()
        {
            return data.Exp;
        }

        /// <summary>
        /// Accepts negative counts, which is how the debug level setter lowers the level.
        /// </summary>
        public void AddLv(int addCount = 1)
        {
            data.Lv += addCount;
        }

        public int GetLv()
        {
            return data.Lv;
        }

        public void SetRank(int rank)
        {
            data.Rank = rank;
        }

        public int GetRank()
        {
            return data.Rank;
        }

        public void AddRank(int addCount = 1)
        {
            data.Rank += addCount;
        }

        public bool IsRankUpgrading()
        {
            return data.IsRankUpgrading;
        }

        /// <summary>
        /// Sets the flag and start timestamp together. The remaining time is derived elsewhere from
        /// this start.
        /// </summary>
        public void StartUpgradeRank(DateTime startTime)
        {
            data.IsRankUpgrading = true;
            data.RankUpgradeStartTime = startTime.ToTimeStramp();
        }

        public void EndUpgradeRank()
        {
            data.IsRankUpgrading = false;
        }

        public void SetRankUpgradeStartTime(DateTime newStartTime)
        {
            data.RankUpgradeStartTime = newStartTime.ToTimeStramp();
        }

        /// <summary>
        /// Converts the stored timestamp back with ToLocalDateTime, the counterpart of the
        /// ToTimeStramp call used when saving.
        /// </summary>
        public DateTime GetRankUpgradeStartTime()
        {
            return data.RankUpgradeStartTime.ToLocalDateTime();
        }

        public void SetCurrentRoleId(int roleId)
        {
            data.CurrentRoleId = roleId;
        }

        /// <summary>
        /// Any stored value of 0 or below reads as role 1.
        /// </summary>
        public int GetCurrentRoleId()
        {
            if (data.CurrentRoleId > 0)
                return data.CurrentRoleId;

            return 1;
        }

        public bool IsShowSkin
        {
            get { return data.IsShowSkin; }
            set { data.IsShowSkin = value; }
        }

        public int GetOwnedRoleCount() => data.OwnedRoles.Count;

        /// <summary>
        /// Returns the live key collection of the owned-role map, not a snapshot.
        /// </summary>
        public ICollection<int> GetOwnedRoleIds()
        {
            return data.OwnedRoles.Keys;
        }

        public bool IsRoleUnlock(int roleId)
        {
            return data.OwnedRoles.ContainsKey(roleId);
        }

        /// <summary>
        /// Logs and returns on a duplicate id instead of throwing. New roles start at star 1 with
        /// Flag false.
        /// </summary>
        public void UnlockRole(int roleId)
        {
            if (data.OwnedRoles.ContainsKey(roleId))
            {
                Debug.LogError($"重复添加了：{roleId}");
                return;
            }

            data.OwnedRoles.Add(roleId, new RoleData()
            {
                ID = roleId,
                Star = 1,
                Flag = false
            });
        }

        /// <summary>
        /// A role counts as new while its Flag is false. Unowned roles are never new.
        /// </summary>
        public bool IsNewRole(int roleId)
        {
            if (!data.OwnedRoles.TryGetValue(roleId, out var roleData))
                return false;

            return !roleData.Flag;
        }

        /// <summary>
        /// Marks an owned role as seen and fires Player_Skin_Flag_Change. Unknown ids do nothing
        /// and fire nothing.
        /// </summary>
        public void SetRoleNewFlag(int roleId)
        {
            if (!data.OwnedRoles.TryGetValue(roleId, out var roleData))
                return;

            roleData.Flag = true;

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Skin_Flag_Change);
        }

        /// <summary>
        /// True if any owned role still has Flag false. It is false when no roles are owned.
        /// </summary>
        public bool HasNewRole()
        {
            return data.OwnedRoles.Values.Any(roleData => !roleData.Flag);
        }

        /// <summary>
        /// Increments the star of an owned role with no upper bound. Unknown ids are logged and
        /// left unchanged.
        /// </summary>
        public void UpgradeRole(int roleId)
        {
            if (!data.OwnedRoles.TryGetValue(roleId, out var roleData))
            {
                Debug.LogError($"不存在角色：{roleId}");
                return;
            }

            roleData.Star++;
        }

        /// <summary>
        /// Unowned roles report star 0.
        /// </summary>
        public int GetRoleStar(int roleId)
        {
            if (!data.OwnedRoles.TryGetValue(roleId, out var roleData))
                return 0;

            return roleData.Star;
        }

        /// <summary>
        /// Appends the phase id without checking for duplicates.
        /// </summary>
        public void GetStarReward(int starPhaseId)
        {
            data.ClaimedStarPhaseIds.Add(starPhaseId);
        }

        public bool IsStarRewardClaimed(int starPhaseId)
        {
            return data.ClaimedStarPhaseIds.Contains(starPhaseId);
        }

        //*************** Relation ***************

        public void ActiveRelation(int relationId)
        {
            // Appends the relation id without checking for duplicates.
            data.ActiveRelations.Add(relationId);
        }

        public bool IsRelationActive(int relationId)
        {
            return data.ActiveRelations.Contains(relationId);
        }

        public ICollection<int> GetActiveRelationIds()
        {
            return data.ActiveRelations.List;
        }

        //******************* Avatar **************************

        public void UnlockAvatar(int avatarId)
        {
            // Same duplicate handling as UnlockRole. New avatars start with Flag false, which
            // HasNewAvatar and IsNewAvatar treat as new.
            if (data.OwnedAvatars.ContainsKey(avatarId))
            {
                Debug.LogError($"重复添加了：{avatarId}");
                return;
            }

            data.OwnedAvatars.Add(avatarId, new AvatarData()
            {
                ID = avatarId,
                Flag = false
            });
        }

        public bool IsAvatarUnlock(int avatarId)
        {
            return data.OwnedAvatars.ContainsKey(avatarId);
        }

        public bool HasNewAvatar()
        {
            return data.OwnedAvatars.Values.Any(avatarData => !avatarData.Flag);
        }

        public bool IsNewAvatar(int avatarId)
        {
            if (!data.OwnedAvatars.TryGetValue(avatarId, out var avatarData))
                return false;

            return !avatarData.Flag;
        }

        /// <summary>
        /// Unknown ids return without firing Player_Avatar_Flag_Change.
        /// </summary>
        public void SetAvatarNewFlag(int avatarId)
        {
            if (!data.OwnedAvatars.TryGetValue(avatarId, out var avatarData))
                return;

            avatarData.Flag = true;

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Avatar_Flag_Change);
        }

        public void SetCurrentAvatarId(int avatarId)
        {
            data.CurrentAvatarId = avatarId;
        }

        /// <summary>
        /// As with roles, a stored value of 0 or below reads as avatar 1.
        /// </summary>
        public int GetCurrentAvatarId()
        {
            if (data.CurrentAvatarId > 0)
                return data.CurrentAvatarId;

            return 1;
        }

        //************** IAP *****************

        public bool IsIAPHighValueUser()
        {
            // The enum is stored as its int value, so this compares against the cast of High.
            return data.UserIAPValueType == (int)UserIAPValueType.High;
        }

        public UserIAPValueType GetUserIAPValueType()
        {
            return (UserIAPValueType)data.UserIAPValueType;
        }

        public void SetUserIAPValueType(UserIAPValueType valueType)
        {
            data.UserIAPValueType = (int)valueType;
        }


        //*************** Streak Loot ***************

        public int GetStreakLootCount()
        {
            return data.StreakLootCount;
        }

        /// <summary>
        /// Increments without a cap. ResetStreakLootCount is the only reset.
        /// </summary>
        public void AddStreakLootCount()
        {
            data.StreakLootCount++;
        }

        public void ResetStreakLootCount()
        {
            data.StreakLootCount = 0;
        }

        /// <summary>
        /// 上一次战斗结算结束的时间
        /// </summary>
        public long GetLastLootEndTimeStamp()
        {
            return data.LastLootEndTime;
        }

        public DateTime GetLastLootEndDateTime()
        {
            return TimeUtils.FromLongTimeStamp(data.LastLootEndTime);
        }

        public void SetLootEndTime()
        {
            // Uses GameEntity.DateTime and TimeUtils, unlike the server timestamps used for the
            // rating prompt and archive times.
            data.LastLootEndTime = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
        }

        //******************* 账号绑定 ***************************

        public bool HasBindedGoogle
        {
            get => data.HasBindedGoogle;
            set => data.HasBindedGoogle = value;
        }

        public bool HasBindedFacebook
        {
            get => data.HasBindedFacebook;
            set => data.HasBindedFacebook = value;
        }

        /// <summary>
        /// 是否绑定了discord
        /// </summary>
        public bool HasBindedDiscord
        {
            get => data.HasBindedDiscord;
            set => data.HasBindedDiscord = value;
        }

        /// <summary>
        /// 是否打开过账号绑定界面
        /// </summary>
        public bool HasOpenAccountWindow
        {
            // Read by PlayerCtrl.HasFinishedAccountBinding. PlayerCtrl.InitBindingData clears it
            // at every controller init.
            get => data.HasOpenAccountWindow;
            set => data.HasOpenAccountWindow = value;
        }

        /// <summary>
        /// 是否打开过设置界面
        /// </summary>
        public bool HasOpenSettingWindow
        {
            // Read by PlayerCtrl.HasFinishedSettingBinding and cleared at init along with
            // HasOpenAccountWindow.
            get => data.HasOpenSettingWindow;
            set => data.HasOpenSettingWindow = value;
        }
    }
}
