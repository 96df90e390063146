/*
 * Runs the dig loop on the Explore tab. GoLootAndEnd sets IsLooting, awaits the dig animation,
 * rolls an equipment drop, records the streak and end time, rearms the idle timer, then awaits the
 * return animation before clearing IsLooting. Exp and props are granted in LootEnd and
 * LootEndWithDropEquip, which play fly effects only when the Explore tab shows with no window over
 * it. A drop that cannot be shown at once waits in cachedLootEquipInfo until the parameterless
 * TryShowUIEquipInfoWindow is called. A repeating timer pops the shovel upgrade pack once the
 * player has stopped digging long enough after a long enough streak.
 */
namespace Dortario.Game
{
	using Dortario.Game.Loot;
	using Dortario.PB;
	using Dortario.Framework;
	using ET;
	using System;
	using UnityEngine;

	public class LootCtrl : BaseCtrl
	{
		public AutoLootHelper AutoLooter { get; private set; } = new();

		// 实际挖掘状态
		private bool _isLooting;
		/// <summary>
		/// Raises Loot_IsLooting_ValueChange only when the value actually changes, so setting true
		/// twice in a row fires one event.
		/// </summary>
		public bool IsLooting
		{
			get => _isLooting;
			private set
			{
				if (!_isLooting.Equals(value))
				{
					_isLooting = value;
					GameEntity.EventCtrl.TriggerEvent("Loot_IsLooting_ValueChange");
				}
			}
		}

		public bool IsAutoLooting => AutoLooter.IsAutoLooting;

		/// <summary>
		/// Holds at most one pending drop; a newer drop cached before this one is shown replaces
		/// it.
		/// </summary>
		private EquipInfo? cachedLootEquipInfo;

		private const string StopLootPopSholveUpgradePackTimer = "StopLootPopSholveUpgradePackTimer";

		public override void InitCtrl()
		{
			// The idle-pack timer check also runs here, so a streak count already stored in player
			// data can start the timer without a new dig.
			AudioCtrlExtension.PlayBGMByTab(GameEntity.AudioCtrl, AutoPlayTag.ExploreBGM, MainTabEnum.Explore);

			// 侦测放置状态
			CheckPushPackTimer();
		}

		public void StopLooting()
		{
			IsLooting = false;
			AutoLooter.AutoLootEnd();
		}

		// 点击挖掘
		public void LootStart()
		{
			GoLootAndEnd().Coroutine();
		}

		// 这个方法是没有动画感的结算过程，每次挖掘重复触发
		// 一切道具数值是固定的结算
		public void LootEnd()
		{
			// 计算获得的经验值
			int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
			// Exp and the prop both come from the player level read just above. The same
			// propDetail is added to the backpack and then used for the fly icon, so the icon
			// shows what was granted.
			int addExp = LootCfgHelper.GetExpEachLoot(playerLv);
			// 计算获得的道具
			BasePropDetail propDetail = LootCfgHelper.GetPropEachLoot(playerLv);
			
			// 添加道具
			GameEntity.BackpackCtrl.AddProps(propDetail, 1);
			// 增加经验值
			GameEntity.Player.TryAddExpAndUpgradeLv(addExp);

			// 只有在Explore界面没有窗口打开的情况下才直接飞图标，如果有窗口遮挡，那么飞的过程会被挡住看不见
			if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore && !GameEntity.UICtrl.HasOpenWindow_Explore())
			{
				// 飞行动画
				BaseRewardItem reward = BaseRewardItem.CreateByPropDetail(propDetail, string.Empty);
				reward.RewardGet(true, 1, default, default, true);
				
				GameEntity.FlyAnim.PlayImgFlyWithTargetEnum(
					"Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Exp.png", Vector3.zero, AnimTargetEnum.PlayerExp, addExp);
			}

			// Fires whether or not the fly animations played.
			GameEntity.EventCtrl.TriggerEvent("Loot_LootEnd");
		}

		// 这个方法是有动画的挖掘结算过程
		// 有可能挖到装备时调用
		// 可能会出现小动画等待中结算的情况
		public void LootEndWithDropEquip(EquipSlotInfo dropEquipInfo)
		{
			// 结算挖到装备时捡到的大量道具的过程
			GetPropByDropEquip(dropEquipInfo);

			// 结算挖掘的过程
			LootEnd();
		}

		private void GetPropByDropEquip(EquipSlotInfo dropEquipInfo)
		{
			// 计算获得的道具
			BaseRewardItem[] rewards = BaseEquipCfgHelper.GetEquipDropGetProps(
				BaseEquipCfgHelper.GetEquipQuality(dropEquipInfo.BaseEquipId), dropEquipInfo.Lv);

			// 只有在Explore界面没有窗口打开的情况下才直接飞图标，如果有窗口遮挡，那么飞的过程会被挡住看不见
			bool availableUI = GameEntity.MainTab.CurrentTab == MainTabEnum.Explore
				&& !GameEntity.UICtrl.HasOpenWindow_Explore();
			// Every reward is granted; availableUI goes in as RewardGet's first argument, so the
			// Explore view's visibility decides the effect the same way as in LootEnd.
			foreach (BaseRewardItem reward in rewards)
				reward.RewardGet(availableUI, 1, default, default, false);
		}

		/// <summary>
		/// 这个方法附加会执行一系列强耦合的方法
		/// 包括触发挖掘动画
		/// 包括三个结算
		/// </summary>
		/// <returns></returns>
		private async ETTask GoLootAndEnd()
		{
			// GoLoot sets IsLooting before its await, and LootOverBack clears it only after the
			// return animation, so IsLooting stays true through the drop roll and bookkeeping in
			// between.
			await GoLoot();

			// Looting状态结算
			GetRandomEquipAndShowUI();
			// For 放置状态
			GameEntity.DataCtrl.PlayerData.AddStreakLootCount();
			// The end time is refreshed on every dig, which pushes the deadline tested in
			// OnPushPackPopTimerUpdate later, so continuous digging keeps the pack from popping.
			GameEntity.DataCtrl.PlayerData.SetLootEndTime();
			CheckPushPackTimer();

			await LootOverBack();
		}

		public async ETTask GoLoot()
		{
			IsLooting = true;
			GameEntity.GuideCtrl.CheckGuide(GuideCheckType.LootStart);

			await GameEntity.Battle.ExploreBattleWorldIns.GoLootAnim();
		}

		public async ETTask LootOverBack()
		{
			await GameEntity.Battle.ExploreBattleWorldIns.LootOverBackAnim();
			IsLooting = false;
		}

		/// <summary>
		/// 出现在这里的参数是真正掉落且会被结算到角色身上的
		/// </summary>
		private void GetRandomEquipAndShowUI()
		{
			int playerRank = GameEntity.DataCtrl.PlayerData.GetRank();
			EquipInfo lootEquipInfo;
			// 如果正在新手引导3-2期间，将挖到指定装备
			if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Story1_3_2))
			{
				// During guide group Story1_3_2 the drop is a fixed guide equipment instead of a
				// roll by rank.
				lootEquipInfo = GuideTempData.GetLootGuideEquipInfo();
			}
			else
			{
				lootEquipInfo = LootCfgHelper.GetRandomEquip(playerRank);
			}
			
			TryShowUIEquipInfoWindow(lootEquipInfo);
		}

		public void TryShowUIEquipInfoWindow(EquipInfo equipInfo)
		{
			// 只有在Explore界面没有窗口打开的情况下才弹出界面，如果有窗口遮挡，那么缓存起来，等窗口关闭后弹出
			if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore
				&& !GameEntity.UICtrl.HasOpenWindow_Explore())
			{
				GameEntity.UICtrl.OpenWindow<UIEquipInfoWindow>(win =>
				{
					win.InitView(equipInfo, true);
				});
			}
			else
			{
				// The parameterless overload, called when the Explore tab opens or Event_NoWindow
				// fires, shows this cached drop later.
				cachedLootEquipInfo = equipInfo;
				GameEntity.EventCtrl.TriggerEvent("Loot_CachedLootEquip_Change");
			}
		}

		public void TryShowUIEquipInfoWindow()
		{
			// 只有在Explore界面没有窗口打开的情况下才弹出界面，如果有窗口遮挡，那么缓存起来，等窗口关闭后弹出
			if (cachedLootEquipInfo != null
				&& GameEntity.MainTab.CurrentTab == MainTabEnum.Explore
				&& !GameEntity.UICtrl.HasOpenWindow_Explore())
			{
				// 浅复制
				EquipInfo lootEquipInfo = cachedLootEquipInfo.Value;
				// The field is cleared and the change event fired before the window opens; the
				// lambda uses the local copy, so the window still gets the equipment.
				cachedLootEquipInfo = null;
				GameEntity.EventCtrl.TriggerEvent("Loot_CachedLootEquip_Change");
				
				GameEntity.UICtrl.OpenWindow<UIEquipInfoWindow>(win =>
				{
					win.InitView(lootEquipInfo, true);
				});
			}
		}

		public bool ExistCachedLootEquip()
		{
			return cachedLootEquipInfo != null;
		}

		private void CheckPushPackTimer()
		{
			PlayerDataService playerData = GameEntity.DataCtrl.PlayerData;
			TimerCtrl timer = GameEntity.TimerCtrl;
			if (playerData.GetStreakLootCount() >= StoreCfgHelper.GetStartLootToStopLootMinCount()
				&& !timer.ExistTimer(StopLootPopSholveUpgradePackTimer))
			{
				// The ExistTimer test in the condition means repeated digs past the threshold
				// never add a second timer under this key.
				timer.AddTimer(StopLootPopSholveUpgradePackTimer, 1, -1, OnPushPackPopTimerUpdate);
			}
		}

		private void OnPushPackPopTimerUpdate()
		{
			// Example: with a stop-to-pop time of 30, the pack pops on the first tick at or after
			// 30 seconds past the last dig end. The timer is then removed and is only added again
			// by a later dig or by init.
			if (GameEntity.DataCtrl.PlayerData.GetLastLootEndDateTime()
				.AddSeconds((double)StoreCfgHelper.GetStopLootToPopPackTime())
				<= GameEntity.DateTime.Now)
			{
				GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_sholveupgrade);
				StopPushPackTimer();
			}
		}

		private void StopPushPackTimer()
		{
			TimerCtrl timer = GameEntity.TimerCtrl;
			if (timer.ExistTimer(StopLootPopSholveUpgradePackTimer))
			{
				timer.RemoveTimerByKey(StopLootPopSholveUpgradePackTimer, false);
			}
		}

		public void AutoLootStart()
		{
			AutoLooter.AutoLootStart();
		}

		public void AutoLootEnd()
		{
			AutoLooter.AutoLootEnd();
		}

		////// EquipPopup相关
		public void GMGetEquip(int equipId, int level)
		{
			// Debug entry that builds the EquipInfo from id and level and sends it through the
			// same show-or-cache path as a real drop.
			EquipInfo equipInfo = BaseEquipCfgHelper.GetEquipInfo(equipId, level);
			TryShowUIEquipInfoWindow(equipInfo);
		}
	}
}
