/*
 * Answers and performs manager actions for the current terrain: ordering the list, checking and
 * paying for level-ups, buying missing materials with diamonds, enabling automation and flagging
 * the orange arrow hint. CanManagerUpgrade rejects level 0, while TryUpgradeManager lets a level 0
 * manager rise to 1 and fires Manager_Unlock. Each level-up needs two costs for the next level: a
 * terrain upgrade prop, whose id comes from the current activity scene, and pieces stored under
 * the manager id itself. TryUpgradeManager checks again through TryCostProp before adding a level,
 * so callers need not check first.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dortario.Game
{
	public class ManagerCtrl : BaseCtrl
	{
		/// <summary>
		/// 根据解锁状态、排序权重排序
		/// </summary>
		/// <returns></returns>
		public List<int> GetManagerIDs2Display()
		{
			// Unlocked managers come first, then higher sort weight; OrderByDescending is stable,
			// so equal weights keep config order.
			return ManagerCfgHelper.GetCurTerrainAllManagerIDs()
				.OrderByDescending(item => GameEntity.DataCtrl.Manager.IsManagerUnlocked(item) ? 1 : 0)	// 已解锁排在前
				.ThenByDescending(item => ManagerCfgHelper.GetManagerSortWeight(item))					// 降序
				.ToList();
		}

		public int CurUpgradePropId => ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentScene);

		public bool CanManagerUpgrade(int managerID)
		{
			int mgrCurLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			int mgrMaxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
			
			// Level 0 and max level both fail here, so this reports only managers already unlocked
			// and not capped.
			if (mgrCurLv <= 0 || mgrCurLv >= mgrMaxLv)
			{
				return false;
			}
			int upgradeToLv = mgrCurLv + 1;

			// The prop count is read through ActivityTerrainCfgHelper.GetCurUpgradePropCount here,
			// not from the backpack by prop id.
			double propCount = ActivityTerrainCfgHelper.GetCurUpgradePropCount();
			int propNumNeed = ManagerCfgHelper.GetUpgradePropNum(managerID, upgradeToLv);
			if (propCount < propNumNeed)
			{
				return false;
			}

			double managerPieceCount = GameEntity.BackpackCtrl.GetPropsCount(managerID);
			int mgrPieceNumNeed = ManagerCfgHelper.GetUpgradePieceNum(managerID, upgradeToLv);
			if (managerPieceCount < mgrPieceNumNeed)
			{
				return false;
			}
			return true;
		}

		public bool IsAnyManagerCanUpgrade()
		{
			var mgrIDs = ManagerCfgHelper.GetCurTerrainAllManagerIDs();
			// Stops at the first manager that can upgrade.
			foreach (int mgrId in mgrIDs)
			{
				if (CanManagerUpgrade(mgrId))
				{
					return true;
				}
			}
			return false;
		}

		private bool TryCostProp(int managerID)
		{
			int mgrCurLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			int mgrMaxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
			
			// Level 0 passes here, which lets a locked manager be raised to level 1.
			if (mgrCurLv < 0 || mgrCurLv >= mgrMaxLv)
			{
				return false;
			}
			int mgrTerrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
			
			int propId = ActivityTerrainCfgHelper.GetUpgradePropId(mgrTerrainId);
			int upgradeToLv = mgrCurLv + 1;

			double propCount = GameEntity.BackpackCtrl.GetPropsCount(propId);
			int propNumNeed = ManagerCfgHelper.GetUpgradePropNum(managerID, upgradeToLv);
			if (propCount < propNumNeed)
			{
				return false;
			}

			double managerPieceCount = GameEntity.BackpackCtrl.GetPropsCount(managerID);
			int mgrPieceNumNeed = ManagerCfgHelper.GetUpgradePieceNum(managerID, upgradeToLv);
			if (managerPieceCount < mgrPieceNumNeed)
			{
				return false;
			}

			// Both costs are taken only after both checks pass, so a failed check consumes
			// nothing.
			GameEntity.BackpackCtrl.CostProps(propId, propNumNeed);
			GameEntity.BackpackCtrl.CostProps(managerID, mgrPieceNumNeed);

			return true;
		}

		public bool TryUpgradeManager(int managerID)
		{
			int mgrCurLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			int mgrMaxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
			if (mgrCurLv >= mgrMaxLv)
			{
				return false;
			}

			if (!TryCostProp(managerID))
			{
				return false;
			}

			GameEntity.DataCtrl.Manager.AddManagerLv(managerID, 1);
			// Reaching level 1 means the manager was just unlocked; the unlock event fires before
			// the level change event.
			if (GameEntity.DataCtrl.Manager.GetManagerLv(managerID) == 1)
			{
				GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_Unlock", managerID));
			}
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_Lv_Change", managerID));
			GameEntity.EventTrackCtrl.Event_Mgr_Upgrade(managerID);

			return true;
		}

		public bool IsManagerCanAutomatic(int managerID)
		{
			// 关联的设备不存在
			var mgrCfg = ManagerCfgHelper.GetManagerCfg(managerID);
			// Only managerType 1 supports automation; a missing config also returns false.
			if (mgrCfg == null || mgrCfg.managerType != 1)
			{
				return false;
			}
			if (GameEntity.DataCtrl.Manager.IsManagerActiveAutomatic(managerID))
			{
				// 已经激活自动化
				return false;
			}
			if (GameEntity.DataCtrl.Manager.GetManagerLv(managerID) < mgrCfg.autoLevel)
			{
				// 等级不足
				return false;
			}
			if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Coin) < mgrCfg.autoCost)
			{
				return false;
			}
			return true;
		}

		public bool IsAnyManagerCanAutomatic()
		{
			var mgrIDs = ManagerCfgHelper.GetCurTerrainAllManagerIDs();
			foreach (int mgrId in mgrIDs)
			{
				if (IsManagerCanAutomatic(mgrId))
				{
					return true;
				}
			}
			return false;
		}

		public bool TryGetAManagerCanAutomatic(out int managerID)
		{
			// Stays -1 when none qualifies; otherwise it is the first manager in config order that
			// passes IsManagerCanAutomatic.
			managerID = -1;
			var mgrIDs = ManagerCfgHelper.GetCurTerrainAllManagerIDs();
			foreach (int mgrId in mgrIDs)
			{
				if (IsManagerCanAutomatic(mgrId))
				{
					managerID = mgrId;
					return true;
				}
			}
			return false;
		}

		public bool TryEnableManagerAutomatic(int managerID)
		{
			if (!IsManagerCanAutomatic(managerID))
			{
				return false;
			}

			var mgrCfg = ManagerCfgHelper.GetManagerCfg(managerID);
			GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin, mgrCfg.autoCost);
			// The coin cost is paid first, and activation is keyed by the config's
			// correspondDeviceID, not by the manager id.
			GameEntity.DataCtrl.Manager.ActivateAutomaticByDeviceId(mgrCfg.correspondDeviceID);
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_ActiveAutomatic", managerID));

			return true;
		}

		public double GetNeedPropNum2Upgrade(int managerID)
		{
			int mgrCurLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			int mgrMaxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);

			// -1 marks a negative or capped level; GetNeedDiamond2Upgrade treats it as nothing to
			// buy.
			if ((mgrCurLv >= 0 && mgrCurLv < mgrMaxLv) == false)
			{
				return -1;
			}

			int mgrTerrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
			int propId = ActivityTerrainCfgHelper.GetUpgradePropId(mgrTerrainId);
			int upgradeToLv = mgrCurLv + 1;

			// 需求道具
			double propCount = GameEntity.BackpackCtrl.GetPropsCount(propId);
			int propNumNeed = ManagerCfgHelper.GetUpgradePropNum(managerID, upgradeToLv);
			if (propCount < propNumNeed)
			{
				// Example: needs 50, holds 30, returns 20; holding 50 or more returns 0.
				return (propNumNeed - propCount);
			}

			return 0;
		}

		public double GetNeedPieceNum2Upgrade(int managerID)
		{
			int mgrCurLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			int mgrMaxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);

			if ((mgrCurLv >= 0 && mgrCurLv < mgrMaxLv) == false)
			{
				return -1;
			}

			int upgradeToLv = mgrCurLv + 1;

			double managerPieceCount = GameEntity.BackpackCtrl.GetPropsCount(managerID);
			int mgrPieceNumNeed = ManagerCfgHelper.GetUpgradePieceNum(managerID, upgradeToLv);

			if (managerPieceCount < mgrPieceNumNeed)
			{
				return (mgrPieceNumNeed - managerPieceCount);
			}

			return 0;
		}

		public double GetNeedDiamond2Upgrade(int managerID)
		{
			double needDiamond = 0;
			double needPropNum = GetNeedPropNum2Upgrade(managerID);
			double needPieceNum = GetNeedPieceNum2Upgrade(managerID);
			int mgrTerrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
			int propId = ActivityTerrainCfgHelper.GetUpgradePropId(mgrTerrainId);

			// Example: 20 props short at a price of 10, plus 3 pieces short at a piece price of
			// 40, gives 200 + 120 = 320 diamonds. Shortfalls of -1 or 0 add nothing.
			if (needPropNum > 0)
			{
				needDiamond += NormalCfgHelper.UpgradePropDiamondPrice * needPropNum;
			}

			if (needPieceNum > 0)
			{
				// The piece price is the first value of the manager prop's second params list.
				needDiamond += GamePropCfgHelper.GetPropParams2(managerID)[0] * needPieceNum;
			}

			return needDiamond;
		}

		public void TryBuyAndUpgrade(int managerID)
		{
			int mgrTerrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
			int propId = ActivityTerrainCfgHelper.GetUpgradePropId(mgrTerrainId);

			double needDiamond = GetNeedDiamond2Upgrade(managerID);
			// Nothing is granted if the diamond cost fails.
			if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
			{
				double needPropNum = GetNeedPropNum2Upgrade(managerID);
				double needPieceNum = GetNeedPieceNum2Upgrade(managerID);
				// Exactly the shortfalls, read again after the diamonds are spent, are added, so
				// TryUpgradeManager then finds enough of both and consumes them.
				GameEntity.BackpackCtrl.AddProps(propId, needPropNum);
				GameEntity.BackpackCtrl.AddProps(managerID, needPieceNum);
				
				TryUpgradeManager(managerID);
			}
		}

		public void AutowindowTryUnlockMgr()
		{
			var actCfg = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
			// MgrGetWay 1 jumps to the shop product of the first StoreChestPayTag, 2 opens the
			// slot machine, and any other value only logs an error.
			switch (actCfg.MgrGetWay)
			{
				case 1:
					// 目前仅考虑购买情况
					// TryMgrGetWay = 1时，进此分支
					if (actCfg.StoreChestPayTag.Length > 0)
					{
						var enumId = StoreCfgHelper.GetProductEnumByPaytag(actCfg.StoreChestPayTag[0]);
						GameEntity.Store.JumpToShop(enumId);
					}
					else
					{
						Debug.LogError($"[UIManagerAutomaticWindow] 未能获取到有效的商店跳转目标");
					}
					break;
				case 2:
					GameEntity.SlotMachine.OpenWindow();
					break;
				default:
					Debug.LogError($"[UIManagerAutomaticWindow] 未定义的解锁经理跳转方式：{actCfg.MgrGetWay}");
					break;
			}
		}

		// 这里相比 CanManagerUpgrade 判断，不考虑数量是否够，只考虑有没有 且道具条件要满足
		public bool IsMgrShouldShowOrangeArrow(int managerID)
		{
			int mgrTerrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
			int propId = ActivityTerrainCfgHelper.GetUpgradePropId(mgrTerrainId);

			int mgrLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
			// Needs are read from the upgrade config row for the current level.
			var upgradeCfg = ManagerCfgHelper.GetManagerUpgradeCfg(managerID, mgrLv);
			int needPropNum = upgradeCfg.PropNum2Upgrade;
			int needManagerNum = upgradeCfg.CardNum2Upgrade;
			double curManagerNum = GameEntity.BackpackCtrl.GetPropsCount(managerID);
			double curPropNum = GameEntity.BackpackCtrl.GetPropsCount(propId);
			// True only when the pieces suffice but the props fall short; with both short or both
			// enough, no arrow shows.
			if (curManagerNum >= needManagerNum && curPropNum < needPropNum)
			{
				return true;
			}
			return false;
		}

		public bool IsAnyMgrCanShowOrangeArrow()
		{
			// Stops at the first manager that needs the arrow.
			var mgrIDs = ManagerCfgHelper.GetCurTerrainAllManagerIDs();
			foreach (int mgrId in mgrIDs)
			{
				if (IsMgrShouldShowOrangeArrow(mgrId))
				{
					return true;
				}
			}
			return false;
		}
	}
}
