/*
 * Drives the player profile: name, roles, avatars, relations, experience and level, timed rank
 * upgrades, and account-binding flags. Each action checks a guard, writes through
 * GameEntity.DataCtrl.PlayerData, then fires a GameEventDefines event that other listeners react
 * to. Rank upgrades keep a one-second keyed timer alive while PlayerData reports an upgrade in
 * progress. The timer is rebuilt in InitCtrl, so an upgrade restored from saved data keeps
 * counting. Finishing a rank re-runs the level-up check, and a pending level-up window waits for
 * the Explore tab.
 */
using Crosstales;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;

namespace Dortario.Game
{
    public partial class PlayerCtrl : BaseCtrl
    {
        /// <summary>
        /// Pending request for the level-up window. It stays true until TryShowPlayerLevelUpWindow
        /// runs while the Explore tab is current.
        /// </summary>
        private bool isPlayerLevelUpWindowWantShow;

        /// <summary>
        /// Key shared by ExistTimer, AddTimer and RemoveTimerByKey, so at most one rank countdown
        /// timer is registered under it.
        /// </summary>
        private const string RankUpgradingTimer = "PlayerCtrl.RankUpgradingTimer";

        public override void InitCtrl()
        {
            // Default roles come first. Each role unlock also unlocks that role's avatar, and
            // UnlockAvatar skips avatars that are already owned, so the later default-avatar pass
            // cannot add duplicates.
            UnlockDefaultRoles();
            UnlockDefaultAvatars();

            // Restores the countdown for a rank upgrade that saved data already marks as in
            // progress, or removes a leftover timer.
            CheckRankUpgradingTimer();

            // The bad-word list has to be loaded before TryChangeName calls Contains on the same
            // singleton.
            Crosstales.Common.Util.Singleton<Crosstales.BWF.BWFManager>.Instance.Load(Crosstales.BWF.Model.Enum.ManagerMask.BadWord);

            // Clears the "window opened" flags on every init, so those flags only reflect windows
            // opened since this controller started.
            InitBindingData();
        }
    }

    public partial class PlayerCtrl
    {
        /// <summary>
        /// Uses the account's name when it is non-empty; otherwise it stores a generated random
        /// name. It uses SetName, so the rename counter is not touched.
        /// </summary>
        public void InitPlayerName()
        {
            AccountInfo info = GameEntity.Account.AccountInfo;
            if (info != null && !string.IsNullOrEmpty(info.Name))
            {
                GameEntity.DataCtrl.PlayerData.SetName(info.Name);
            }
            else
            {
                string newName = PlayerCfgHelper.GenerateRandomPlayerName();
                GameEntity.DataCtrl.PlayerData.SetName(newName);
            }
        }

        /// <summary>
        /// Runs two local checks before any request: a name identical to the current one fails with
        /// Rename_6, and a name containing a bad word fails with Rename_11. Neither case reaches
        /// the server. The result is whether the server accepted the rename.
        /// </summary>
        public async ETTask<bool> TryChangeName(string newName)
        {
            // string.Equals is ordinal and case-sensitive, so a change only in letter case counts
            // as a new name.
            if (GameEntity.DataCtrl.PlayerData.GetName().Equals(newName))
            {
                GameEntity.TipCtrl.Tip("Rename_6");
                return false;
            }

            if (Crosstales.Common.Util.Singleton<Crosstales.BWF.BWFManager>.Instance.Contains(newName, Crosstales.BWF.Model.Enum.ManagerMask.BadWord))
            {
                GameEntity.TipCtrl.Tip("Rename_11");
                return false;
            }

            (bool isSuccess, Res _, var errorInfo) = await GameEntity.WebRequest.RequestChangeName(newName);

            // Local state is only updated after the server reports success, which keeps the stored
            // name and the rename counter in step with the server.
            if (isSuccess)
                ChangeName(newName);
            else
            {
                // Maps each server response code to its tip key. Codes 1200 and 1201 share
                // Rename_5.
                switch (errorInfo.RespCode)
                {
                    case 1200:
                    case 1201:
                        GameEntity.TipCtrl.Tip("Rename_5");
                        break;
                    case 1202:
                        GameEntity.TipCtrl.Tip("Rename_7");
                        break;
                    case 1203:
                        GameEntity.TipCtrl.Tip("Rename_10");
                        break;
                    case 1204:
                        GameEntity.TipCtrl.Tip("Rename_9");
                        break;
                    case 801:
                        GameEntity.TipCtrl.Tip("Rename_8");
                        break;
                    // Any code not listed, including new server codes, falls back to the generic
                    // UISetting_29 tip.
                    default:
                        GameEntity.TipCtrl.Tip("UISetting_29");
                        break;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Unlike SetName, this increments ChangeNameTimes before notifying listeners.
        /// </summary>
        private void ChangeName(string newName)
        {
            GameEntity.DataCtrl.PlayerData.ChangeName(newName);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Name_Change);
        }
    }

    public partial class PlayerCtrl
    {
        public void UnlockDefaultRoles()
        {
            foreach (int roleId in PlayerCfgHelper.GetDefaultUnlockRoles())
            {
                UnlockRole(roleId);
            }
        }

        /// <summary>
        /// Spends exactly one role piece, and only when the role is still locked and the backpack
        /// holds at least one piece. Otherwise nothing changes and nothing is reported.
        /// </summary>
        public void TryUnlockRole(int roleId)
        {
            if (GameEntity.DataCtrl.PlayerData.IsRoleUnlock(roleId))
                return;

            int roleProp = PlayerCfgHelper.GetRolePiecePropId(roleId);

            if (!GameEntity.BackpackCtrl.CheckCountIsEnough(roleProp, 1))
                return;

            // The piece is consumed before the unlock. Both steps run synchronously with no
            // failure path between them.
            GameEntity.BackpackCtrl.CostProps(roleProp, 1);

            UnlockRole(roleId);
        }

        /// <summary>
        /// Shared by default unlocks and piece unlocks. It skips owned roles, so the data layer's
        /// duplicate error log is never reached from here.
        /// </summary>
        private void UnlockRole(int roleId)
        {
            if (GameEntity.DataCtrl.PlayerData.IsRoleUnlock(roleId))
                return;

            GameEntity.DataCtrl.PlayerData.UnlockRole(roleId);

            // Every unlocked role also grants its configured avatar, which fires its own
            // Player_Avatar_Unlock event before Player_Role_Unlock.
            int avatarId = PlayerCfgHelper.GetRoleAvatarId(roleId);
            UnlockAvatar(avatarId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Role_Unlock, roleId));
        }

        public void ChangeRole(int roleId)
        {
            // Switching role is refused with tip Skin_27 while looting or battling, so battle
            // state cannot change mid-fight.
            if (BattleCfgHelper.IsLootingOrBattling())
            {
                GameEntity.TipCtrl.Tip("Skin_27");
                return;
            }

            if (roleId == GameEntity.DataCtrl.PlayerData.GetCurrentRoleId())
                return;

            GameEntity.DataCtrl.PlayerData.SetCurrentRoleId(roleId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Role_Change, roleId));
        }

        /// <summary>
        /// Only the max-star config check guards this. The star count itself is incremented in
        /// PlayerDataService.
        /// </summary>
        public void UpgradeRole(int roleId)
        {
            if (PlayerCfgHelper.IsRoleStarMax(roleId))
                return;

            GameEntity.DataCtrl.PlayerData.UpgradeRole(roleId);

            // The star is read after the increment, so tracking records the new star value.
            GameEntity.EventTrackCtrl.Event(EventTrackType.skin_upgrade,
                "skin_id", roleId,
                "star", GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId)
            );

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Role_Upgrade, roleId));
        }

        /// <summary>
        /// A repeated set is ignored, so the change event only fires on an actual toggle.
        /// </summary>
        public void SetShowSkin(bool isShowSkin)
        {
            if (GameEntity.DataCtrl.PlayerData.IsShowSkin == isShowSkin)
                return;

            GameEntity.DataCtrl.PlayerData.IsShowSkin = isShowSkin;

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Role_IsShowSkin_Change, isShowSkin));
        }

        /// <summary>
        /// Does nothing when the config reports the phase as not claimable. Otherwise it grants
        /// every reward item at the given screen position, then records the claim.
        /// </summary>
        public void GetRoleStarReward(int starPhaseId, Vector3 position)
        {
            if (!PlayerCfgHelper.IsRoleStarRewardCanGet(starPhaseId))
                return;

            foreach (BaseRewardItem reward in PlayerCfgHelper.GetRoleStarRewardItems(starPhaseId))
                reward.RewardGet(true, 1, position);

            // The claim is recorded after the rewards are granted.
            GameEntity.DataCtrl.PlayerData.GetStarReward(starPhaseId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_StarReward_Claimed, starPhaseId));
        }
    }

    public partial class PlayerCtrl
    {
        public void UnlockDefaultAvatars()
        {
            foreach (int avatarId in PlayerCfgHelper.Const.DefaultUnlockAvatars)
            {
                UnlockAvatar(avatarId);
            }
        }

        /// <summary>
        /// Idempotent: an owned avatar is skipped without an event, so callers such as UnlockRole
        /// can call it freely.
        /// </summary>
        public void UnlockAvatar(int avatarId)
        {
            if (GameEntity.DataCtrl.PlayerData.IsAvatarUnlock(avatarId))
                return;

            GameEntity.DataCtrl.PlayerData.UnlockAvatar(avatarId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Avatar_Unlock, avatarId));
        }

        /// <summary>
        /// The comparison uses GetCurrentAvatarId, which reports 1 when nothing is stored. Choosing
        /// avatar 1 in that state is therefore treated as no change and nothing is written.
        /// </summary>
        public void ChangeAvatar(int avatarId)
        {
            if (GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId() == avatarId)
                return;

            GameEntity.DataCtrl.PlayerData.SetCurrentAvatarId(avatarId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Avatar_Change, avatarId));
        }
    }

    public partial class PlayerCtrl
    {
        /// <summary>
        /// No duplicate or config check happens here. Every call appends to the stored relations
        /// and fires the event.
        /// </summary>
        public void ActiveRelation(int relationId)
        {
            GameEntity.DataCtrl.PlayerData.ActiveRelation(relationId);

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Relation_Active, relationId));
        }
    }

    public partial class PlayerCtrl
    {
        /// <summary>
        /// Experience is dropped entirely when the config says it cannot grow at the moment.
        /// </summary>
        public void TryAddExpAndUpgradeLv(int exp)
        {
            if (!PlayerCfgHelper.IsExpCanBeIncreased())
                return;

            AddExpAndTryUpgradeLv(exp);
        }

        /// <summary>
        /// Player_Exp_Change fires here only when no level-up happened, because UpgradeLv fires it
        /// itself. This avoids a duplicate event.
        /// </summary>
        private void AddExpAndTryUpgradeLv(int exp)
        {
            GameEntity.DataCtrl.PlayerData.AddExp(exp);

            // At most one level per call: UpgradeLv resets experience to 0. Example: at 90 of 100,
            // adding 30 gives 120, the player levels once, and the extra 20 is discarded.
            if (TryUpgradeLv())
                return;

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Exp_Change);
        }

        /// <summary>
        /// Returns true only when experience is full and the level is not capped by the limit
        /// check. FinishUpgradeRank also calls this, so a level-up refused earlier is re-evaluated
        /// once the rank changes.
        /// </summary>
        public bool TryUpgradeLv()
        {
            if (!PlayerCfgHelper.IsExpFull())
                return false;

            if (PlayerCfgHelper.IsLvMaxWithLimit())
                return false;

            UpgradeLv();

            return true;
        }

        /// <summary>
        /// Experience is cleared before the level changes. Listeners then receive Player_Exp_Change
        /// followed by Player_Lv_Change.
        /// </summary>
        public void UpgradeLv(int lv = 1)
        {
            GameEntity.DataCtrl.PlayerData.SetExp(0);
            GameEntity.DataCtrl.PlayerData.AddLv(lv);

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Exp_Change);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Lv_Change);
        }

        /// <summary>
        /// The request is dropped outright while the rank-up window is open, so the two effects
        /// never overlap.
        /// </summary>
        public void PlayerLevelUpWindowWantShow()
        {
            if (GameEntity.UICtrl.HasOpen<UIPlayerRankUpWindow>())
                return;

            // The flag keeps the request until the Explore tab is active. A later
            // TryShowPlayerLevelUpWindow call then opens the window.
            isPlayerLevelUpWindowWantShow = true;
            TryShowPlayerLevelUpWindow();
        }

        /// <summary>
        /// 玩家升级 和升段 特效表现冲突
        /// </summary>
        public void TryShowPlayerLevelUpWindow()
        {
            // On any other tab the pending flag stays set, so the window opens on a later call
            // once Explore is current.
            if (GameEntity.MainTab.CurrentTab != MainTabEnum.Explore)
                return;

            if (isPlayerLevelUpWindowWantShow)
            {
                isPlayerLevelUpWindowWantShow = false;
                GameEntity.UICtrl.OpenWindow<UIPlayerLevelUpWindow>();
            }
        }
    }

    public partial class PlayerCtrl
    {
        /// <summary>
        /// Skips when the rank is already max or an upgrade is running. A rank whose configured
        /// wait is 0 minutes or less completes at once, without a start event or timer.
        /// </summary>
        public void StartUpgradeRank()
        {
            if (PlayerCfgHelper.IsPlayerRankMax())
                return;

            if (GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
                return;

            if (PlayerCfgHelper.GetRankUpgradeNeedMinutes(GameEntity.DataCtrl.PlayerData.GetRank()) <= 0)
            {
                FinishUpgradeRank();
                return;
            }

            // Only the start time is saved. The remaining time is always derived from it, which is
            // what lets UpgradeRankSpeedUp shift it.
            GameEntity.DataCtrl.PlayerData.StartUpgradeRank(GameEntity.DateTime.Now);

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_UpgradeStart);
            CheckRankUpgradingTimer();
        }

        /// <summary>
        /// Adds one rank, clears the upgrading flag, fires the end and change events, stops the
        /// countdown, then retries a level-up.
        /// </summary>
        public void FinishUpgradeRank()
        {
            UpgradeRank();
            GameEntity.DataCtrl.PlayerData.EndUpgradeRank();

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_UpgradeEnd);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_Change);

            // Removing the timer is needed because this can run from the tick, from a speed-up, or
            // immediately from StartUpgradeRank.
            GameEntity.TimerCtrl.RemoveTimerByKey(RankUpgradingTimer);

            TryUpgradeLv();
        }

        public void UpgradeRank(int addNum = 1)
        {
            GameEntity.DataCtrl.PlayerData.AddRank(addNum);
        }

        /// <summary>
        /// Keeps the timer in sync with the saved flag. It adds the timer only if it is missing, so
        /// repeated calls never stack timers, and removes it when no upgrade is running.
        /// </summary>
        public void CheckRankUpgradingTimer()
        {
            if (GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
            {
                if (!GameEntity.TimerCtrl.ExistTimer(RankUpgradingTimer))
                {
                    // Ticks RankUpgradingTimerTick every 1f, with repeat count -1 as passed to
                    // TimerCtrl.
                    GameEntity.TimerCtrl.AddTimer(RankUpgradingTimer, 1f, -1, RankUpgradingTimerTick);
                }
            }
            else
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(RankUpgradingTimer);
            }
        }

        private void RankUpgradingTimerTick()
        {
            bool isUpgrading = GameEntity.DataCtrl.PlayerData.IsRankUpgrading();
            double leftSeconds = PlayerCfgHelper.GetRankUpgradeLeftSeconds();

            // Either a cleared flag or zero remaining seconds ends the upgrade through
            // FinishUpgradeRank, which also adds the rank.
            if (!isUpgrading || leftSeconds <= 0)
            {
                FinishUpgradeRank();
                return;
            }

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_UpgradeTimerTick);
        }

        /// <summary>
        /// Ignored when no upgrade is running. A speed-up at least as large as the remaining time
        /// finishes the upgrade immediately.
        /// </summary>
        public void UpgradeRankSpeedUp(int speedUpSeconds)
        {
            if (!GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
                return;

            // The comparison is inclusive: 120 seconds left and a 120-second speed-up finishes the
            // upgrade.
            if (PlayerCfgHelper.GetRankUpgradeLeftSeconds() <= speedUpSeconds)
            {
                FinishUpgradeRank();
                return;
            }

            var startTime = GameEntity.DataCtrl.PlayerData.GetRankUpgradeStartTime();

            // Moving the start earlier shortens the wait. Example: 300 seconds left and a
            // 120-second speed-up shifts the start 120 seconds back, leaving 180.
            DateTime newStartTime = startTime.AddSeconds(0 - speedUpSeconds);

            GameEntity.DataCtrl.PlayerData.SetRankUpgradeStartTime(newStartTime);

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_UpgradeTimerTick);
        }
    }

    public partial class PlayerCtrl
    {
        public void InitBindingData()
        {
            GameEntity.DataCtrl.PlayerData.HasOpenAccountWindow = false;
            GameEntity.DataCtrl.PlayerData.HasOpenSettingWindow = false;
        }

        /// <summary>
        /// Counts as done if the account window was opened since init, or if Google is bound.
        /// </summary>
        public bool HasFinishedAccountBinding =>
            GameEntity.DataCtrl.PlayerData.HasOpenAccountWindow ||
            GameEntity.DataCtrl.PlayerData.HasBindedGoogle;

        /// <summary>
        /// Counts as done if the setting window was opened since init, or if both Facebook and
        /// Discord are bound. One of the two alone is not enough.
        /// </summary>
        public bool HasFinishedSettingBinding =>
            GameEntity.DataCtrl.PlayerData.HasOpenSettingWindow ||
           (GameEntity.DataCtrl.PlayerData.HasBindedFacebook && GameEntity.DataCtrl.PlayerData.HasBindedDiscord);
    }

    public partial class PlayerCtrl
    {
        /// <summary>
        /// Debug level setter. It clamps to 1..max, derives the rank from the level, and clears
        /// experience, then fires level, rank and experience events in that order.
        /// </summary>
        public void GM_SetPlayerLv(int _targetLv)
        {
            int maxLv = PlayerCfgHelper.GetPlayerMaxLv();
            int clampedLv = Mathf.Clamp(_targetLv, 1, maxLv);
            int currentLv = GameEntity.DataCtrl.PlayerData.GetLv();

            if (clampedLv == currentLv)
                return;

            // The difference is applied through AddLv. Example: max 50, target 80 is clamped to
            // 50, current level 10, so AddLv(40). A negative difference lowers the level.
            GameEntity.DataCtrl.PlayerData.AddLv(clampedLv - currentLv);
            GameEntity.DataCtrl.PlayerData.SetRank(PlayerCfgHelper.GetRankByLv(clampedLv));
            GameEntity.DataCtrl.PlayerData.SetExp(0);
            

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Lv_Change);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Rank_Change);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Player_Exp_Change);
        }
    }
}
