/*
 * Runs the tactical card module: TacticalCtrl performs the gameplay actions (equip, unlock,
 * enhance, draw, chest and AD levelling, and a timed draw guarantee) and announces each change
 * through EventCtrl. TacticalEquipDataService reads and writes the saved TacticalEquipData that
 * those actions change. A draw first raises the guarantee count and then picks ids, using the
 * guaranteed pick when the guarantee fires. It stores the ids for GetDrawTacticals, adds one card
 * per id, unlocks any locked card that can upgrade, and adds chest exp equal to the draw count.
 * The service also keeps the draw-weight pool: ids join it as the total draw count reaches
 * configured thresholds, and DrawPostProcess shifts weights for a drawn id. TacticalInfo is a
 * value snapshot of one card's id, level and count.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;

#region Ctrl

/// <summary>
/// 战术模块总控制器。
/// </summary>
public class TacticalCtrl : BaseCtrl
{
	/// <summary>
	/// Ids that gained at least one level during the current EnhanceAll. The list is cleared at the
	/// start of each run and handed out by reference, so callers see its later changes.
	/// </summary>
	private List<int> succEnhanceTacticals = new List<int>();

	/// <summary>
	/// Levels gained since the last StrengthenCount event. Enhance and EnhanceAll share it so that
	/// a batch enhance reports one total, and it is reset to 0 after each report.
	/// </summary>
	private int strengthenCount;

	private const string GuaranteeLimitTimeTimer = "GuaranteeLimitTimeTimer";

	public override void InitCtrl()
	{
		// While the system is locked, neither the timer nor the pool is set up here;
		// TacticalEventCenter does both when the system unlocks.
		if (!GameEntity.SystemCtrl.IsSystemUnlock(Dortario.PB.SystemIDEnum.Tactical))
		{
			return;
		}

		CheckGuaranteeLimitTimeTimer();
		InitDrawPool();
	}


	public void InitDrawPool()
	{
		GameEntity.DataCtrl.Tactical.InitDrawWeights();
	}

	public List<int> GetSuccEnhanceTacticals()
	{
		return succEnhanceTacticals;
	}

	public void Equip(int index, int tacticalId)
	{
		GameEntity.DataCtrl.Tactical.SetTacticalDataByIndex(index, tacticalId);
		GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_DressedChange", index));
	}

	public void UnEquip(int index)
	{
		GameEntity.DataCtrl.Tactical.RemoveTacticalDataByIndex(index);
		GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_DressedChange", index));
	}

	/// <summary>
	/// 尝试解锁现在有的战术卡（解锁需要消耗卡片，同时升一级）
	/// </summary>
	private void TryUnlockAnyTacticals()
	{
		// Scans every configured tactical, not only those just added, so a card that was left
		// unlockable earlier is unlocked here too.
		var arr = TacticalCfgHelper.GetAllTacticals();
		foreach (var tacId in arr)
		{
			if (GameEntity.DataCtrl.Tactical.IsTacticalUnlock(tacId))
			{
				continue;
			}

			if (!TacticalCfgHelper.IsTacCanUpgrade(tacId))
			{
				continue;
			}

			Unlock(tacId);
		}
	}

	private void Unlock(int tacticalId)
	{
		// Unlocking always costs exactly one card, whatever the upgrade cost, and raises the level
		// by one. A level above 0 is what IsTacticalUnlock treats as unlocked.
		GameEntity.DataCtrl.Tactical.AddTacticalCount(tacticalId, -1);
		GameEntity.DataCtrl.Tactical.AddTacticalLv(tacticalId, 1);
		GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_Unlock", tacticalId));
	}


	public void Enhance(int tacticalId, bool isEnhanceAll = false)
	{
		bool enhanced = false;
		// Repeats for as long as the helper allows, so one call may gain several levels, and each
		// step charges the cost for the level held before that step. For example, at level 2 with
		// costs of 5 and then 10, 20 cards become 15 at level 3 and then 5 at level 4.
		while (TacticalCfgHelper.IsTacCanUpgrade(tacticalId))
		{
			var lv = GameEntity.DataCtrl.Tactical.GetTacticalLv(tacticalId);
			var cost = TacticalCfgHelper.GetTacUpgradeNeedCount(tacticalId, lv);
			GameEntity.DataCtrl.Tactical.AddTacticalCount(tacticalId, -cost);
			GameEntity.DataCtrl.Tactical.AddTacticalLv(tacticalId, 1);
			enhanced = true;
			strengthenCount++;
		}

		if (enhanced)
		{
			// A single enhance reports and resets at once. In batch mode the id is only recorded,
			// and EnhanceAll sends one combined StrengthenCount.
			if (!isEnhanceAll)
			{
				GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_Enhance", tacticalId));
				GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_StrengthenCount", strengthenCount));

				strengthenCount = 0;
			}
			else
			{
				succEnhanceTacticals.Add(tacticalId);
			}
		}
	}

	public bool hasAnyEnhance()
	{
		// Only unlocked tacticals are checked; locked ones go through TryUnlockAnyTacticals
		// instead.
		var tacArr = GameEntity.DataCtrl.Tactical.GetAllUnlockedTacticals();
		foreach (var tacId in tacArr)
		{
			if (TacticalCfgHelper.IsTacCanUpgrade(tacId))
			{
				return true;
			}
		}
		return false;
	}

	public void EnhanceAll()
	{
		// Cleared first so that GetSuccEnhanceTacticals lists only this run's ids. If two cards
		// gain 2 and 3 levels, the StrengthenCount event carries 5.
		succEnhanceTacticals.Clear();
		var tacArr = GameEntity.DataCtrl.Tactical.GetAllUnlockedTacticals();
		foreach (var tacId in tacArr)
		{
			Enhance(tacId, true);
		}
		GameEntity.EventCtrl.TriggerEvent("Tactical_EnhanceAll");
		GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_StrengthenCount", strengthenCount));

		strengthenCount = 0;
	}

	public void AddChestExpAndTryUpgrade(int exp)
	{
		// At max chest level the exp is dropped rather than stored.
		if (TacticalCfgHelper.IsChestLvMax())
		{
			return;
		}

		AddChestExp(exp);
		TryUpgradeChest();
	}

	public void AddChestExp(int exp)
	{
		GameEntity.DataCtrl.Tactical.AddChestExp(exp);
		GameEntity.EventCtrl.TriggerEvent("Tactical_Chest_ExpChange");
	}

	public void TryUpgradeChest()
	{
		if (!TacticalCfgHelper.IsChestLvCanUpgrade())
		{
			return;
		}

		// Raises at most one level per call and keeps the surplus. For example, level 3 with 120
		// exp and a cost of 100 ends at level 4 with 20 exp.
		var currLv = GameEntity.DataCtrl.Tactical.GetChestLv();
		var cost = TacticalCfgHelper.GetChestUpgradeNeedExp(currLv);
		GameEntity.DataCtrl.Tactical.AddChestLv(1);
		GameEntity.DataCtrl.Tactical.AddChestExp(-cost);

		GameEntity.EventCtrl.TriggerEvent("Tactical_Chest_LvChange");
	}

	public void Draw(int count)
	{
		// GetDrawTacticals returns null from here until the new ids are stored, which includes the
		// guarantee count event fired next.
		ClearDrawTacticals();

		// The guarantee count grows before ids are picked, so the saved count already includes
		// this batch when the guarantee check runs.
		AddGuaranteeDrawCount(count);

		var arr = GetDrawTacticalIdsAndTryTriggerGuarantee(count);

		SetDrawTacticals(arr);

		AddTacticalCountAndTryUnlock(arr);

		// Chest exp equals the number of cards drawn; a 10-card draw gives 10 exp.
		AddChestExpAndTryUpgrade(count);

		// The false flag marks a normal draw; ADDraw sends true.
		GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Tactical_Draw_End", count, false));
	}

	public void AddTacticalCountAndTryUnlock(int tacId, int count)
	{
		GameEntity.DataCtrl.Tactical.AddTacticalCount(tacId, count);

		GameEntity.EventCtrl.TriggerEvent("Tactical_Count_Change");

		TryUnlockAnyTacticals();
	}

	public void AddTacticalCountAndTryUnlock(int[] tacIds)
	{
		AddTacticalCount(tacIds);

		TryUnlockAnyTacticals();
	}

	private void AddTacticalCount(int[] tacIds)
	{
		// Each occurrence adds one card, so an id drawn twice gets two.
		foreach (var tacId in tacIds)
		{
			GameEntity.DataCtrl.Tactical.AddTacticalCount(tacId, 1);
		}

		GameEntity.EventCtrl.TriggerEvent("Tactical_Count_Change");
	}

	public void ADDraw()
	{
		ClearDrawTacticals();

		var adLv = GameEntity.DataCtrl.Tactical.GetADLv();
		// The draw size comes from the AD level, and this draw also counts one watched ad toward
		// the next AD level.
		var drawCount = TacticalCfgHelper.GetADDrawCount(adLv);

		AddGuaranteeDrawCount(drawCount);

		var arr = GetDrawTacticalIdsAndTryTriggerGuarantee(drawCount);

		SetDrawTacticals(arr);

		AddTacticalCountAndTryUnlock(arr);

		AddChestExpAndTryUpgrade(drawCount);

		AddWatchedADCountAndTryUpgrade(1);

		GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Tactical_Draw_End", drawCount, true));
	}

	private void ClearDrawTacticals()
	{
		drawTacticals = null;
	}

	private void SetDrawTacticals(int[] tacticals)
	{
		drawTacticals = tacticals;
	}

	public int[] GetDrawTacticals()
	{
		return drawTacticals;
	}

	private int[] GetDrawTacticalIdsAndTryTriggerGuarantee(int count)
	{
		int[] arr;
		var chestLv = GameEntity.DataCtrl.Tactical.GetChestLv();
		// When the guarantee fires, the guarantee-quality pick is used and TriggerGuarantee then
		// spends the required draws.
		if (TacticalCfgHelper.IsTriggerGuarantee())
		{
			arr = TacticalCfgHelper.GetRandomTacticalsWithGuarantee(chestLv, count, 1, TacticalCfgHelper.Const.GuaranteeQuality);
			TriggerGuarantee();
		}
		else
		{
			arr = TacticalCfgHelper.GetRandomTacticals(chestLv, count);
		}

		return arr;
	}

	/// <summary>
	/// Ids from the last draw. It is null before the first draw and between ClearDrawTacticals and
	/// SetDrawTacticals.
	/// </summary>
	private int[] drawTacticals;

	public void AddTacticalInfos(List<TacticalInfo> infos)
	{
		// Adds each entry's full Count, and several entries may share one id. One count event then
		// covers the whole batch before the unlock scan.
		foreach (var info in infos)
		{
			GameEntity.DataCtrl.Tactical.AddTacticalCount(info.TacticalId, info.Count);
		}

		GameEntity.EventCtrl.TriggerEvent("Tactical_Count_Change");

		TryUnlockAnyTacticals();
	}

	public void AddWatchedADCountAndTryUpgrade(int addCount = 1)
	{
		// At max AD level, watched ads are no longer counted.
		if (TacticalCfgHelper.IsADLvMax())
		{
			return;
		}

		AddWatchedADCount(addCount);

		TryUpgradeADLv();
	}

	private void AddWatchedADCount(int addCount = 1)
	{
		GameEntity.DataCtrl.Tactical.AddWatchedADCount(addCount);
		GameEntity.EventCtrl.TriggerEvent("Tactical_AD_WatchedCountChange");
	}

	private void TryUpgradeADLv()
	{
		if (!TacticalCfgHelper.IsADLvCanUpgrade())
		{
			return;
		}

		// Gains one level per call and lowers the watch count by that level's requirement, keeping
		// any surplus in the same way as TryUpgradeChest.
		var adLv = GameEntity.DataCtrl.Tactical.GetADLv();

		var needWatchCount = TacticalCfgHelper.GetADLvUpgradeNeedWatchAdCount(adLv);
		GameEntity.DataCtrl.Tactical.AddADLv(1);
		GameEntity.DataCtrl.Tactical.AddWatchedADCount(-needWatchCount);

		GameEntity.EventCtrl.TriggerEvent("Tactical_AD_LvChange");
	}

	public void InitGuaranteeLimitTime()
	{
		// Starts a fresh guarantee window by zeroing the count and stamping now as the start, then
		// makes sure the ticking timer exists.
		ResetGuaranteeLimitTime();
		CheckGuaranteeLimitTimeTimer();
	}

	private void AddGuaranteeDrawCount(int count)
	{
		GameEntity.DataCtrl.Tactical.AddGuaranteeDrawCount(count);
		GameEntity.EventCtrl.TriggerEvent("Tactical_Guarantee_DrawCountChange");
	}

	public void ResetGuaranteeLimitTime()
	{
		GameEntity.DataCtrl.Tactical.ResetGuaranteeLimitTimeData();
		GameEntity.DataCtrl.Tactical.SetGuaranteeLimitStartTime(GameEntity.DateTime.Now);
		GameEntity.EventCtrl.TriggerEvent("Tactical_Guarantee_DataReset");
	}

	public void CheckGuaranteeLimitTimeTimer()
	{
		// Registers only when the timer is missing, so calls from both InitCtrl and
		// InitGuaranteeLimitTime leave a single timer. Setting destroyOnSceneChange to false keeps
		// it alive across scenes.
		if (!GameEntity.TimerCtrl.ExistTimer(GuaranteeLimitTimeTimer))
		{
			GameEntity.TimerCtrl.AddTimer(GuaranteeLimitTimeTimer, 1, -1, GuaranteeLimitTimeTimerTick, destroyOnSceneChange: false);
		}
	}

	public void GuaranteeLimitTimeTimerTick()
	{
		var restSeconds = TacticalCfgHelper.GetGuaranteeLimitTimeLeftSeconds();

		// An expired window restarts at once: the count goes to 0 and the start time moves to now.
		// Otherwise listeners get the remaining seconds.
		if (restSeconds <= 0)
		{
			ResetGuaranteeLimitTime();
		}
		else
		{
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_Guarantee_TimerTick", restSeconds));
		}
	}

	public void TriggerGuarantee()
	{
		// Subtracts the required count instead of zeroing it, so extra draws carry over; with 10
		// required and 13 counted, 3 remain.
		GameEntity.DataCtrl.Tactical.AddGuaranteeDrawCount(-TacticalCfgHelper.Const.GuaranteeNeedDrawCount);
	}
}

#endregion

#region Data Service

/// <summary>
/// 战术模块数据Service（服务于数据层）。
/// </summary>
public class TacticalEquipDataService
{
	/// <summary>
	/// Saved module state that every method below reads or writes directly.
	/// </summary>
	private Dortario.PB.TacticalEquipData data;

	public TacticalEquipDataService(Dortario.PB.TacticalEquipData d)
	{
		data = d;
	}

	public int[] GetAllEquipedTacticals()
	{
		return data.EquipedTacticalSet.List.ToArray();
	}

	public Dictionary<int, int> GetAllEquipedTacticalsWithIndex()
	{
		// Returns a copy of the slot-to-id map, so callers can change it without touching saved
		// data.
		return new Dictionary<int, int>(data.GearingTacticalEquipMap);
	}

	public int[] GetAllUnlockedTacticals()
	{
		// Entries whose level is below 1 are left out.
		return data.TacticalEquipMap.Where((KeyValuePair<int, Dortario.PB.TacticalEquip> kv) => kv.Value.Level >= 1).Select(item => item.Key).ToArray();
	}

	/// <summary>
	/// 设置某个槽的数据
	/// </summary>
	public void SetTacticalDataByIndex(int index, int tacticalId)
	{
		// Drops the slot's previous id from the equipped set before overwriting, which keeps the
		// set and the slot map matched.
		if (data.GearingTacticalEquipMap.TryGetValue(index, out int oldMechineID))
		{
			data.EquipedTacticalSet.Remove(oldMechineID);
		}

		data.GearingTacticalEquipMap[index] = tacticalId;
		data.EquipedTacticalSet.Add(tacticalId);
	}

	public void RemoveTacticalDataByIndex(int index)
	{
		if (!data.GearingTacticalEquipMap.ContainsKey(index))
		{
			return;
		}

		var targetTacId = data.GearingTacticalEquipMap[index];
		data.GearingTacticalEquipMap.Remove(index);
		data.EquipedTacticalSet.Remove(targetTacId);
	}

	public bool TryGetDressedTacticalByIndex(int index, out int tacticalId)
	{
		if (data.GearingTacticalEquipMap.ContainsKey(index))
		{
			tacticalId = data.GearingTacticalEquipMap[index];
			return true;
		}
		else
		{
			// This 0 is only a placeholder; callers should check the return value.
			tacticalId = 0;
			return false;
		}
	}

	public Dortario.PB.TacticalEquip TryGetDressedTacticalEquipByIndex(int index)
	{
		if (data.GearingTacticalEquipMap.TryGetValue(index, out int tacticalId))
		{
			return data.TacticalEquipMap[tacticalId];
		}
		return null;
	}

	public Dortario.PB.TacticalEquip TryGetTacticalEquipById(int tacticalId)
	{
		if (data.TacticalEquipMap.TryGetValue(tacticalId, out var info))
		{
			return info;
		}
		return null;
	}

	public bool IsSlotEmpty(int index)
	{
		return !data.GearingTacticalEquipMap.ContainsKey(index);
	}

	public bool IsTacticalDressed(int tacticalId)
	{
		return data.GearingTacticalEquipMap.Values.Contains(tacticalId);
	}

	public int TotalDrawCount => data.TotalDrawCount;

	public void DrawPostProcess(int tacId)
	{
		// The total rises first, so TryAddNewTac2Pool checks the threshold for the new total.
		data.TotalDrawCount++;

		AdjustWeightIncreasement(tacId);

		TryAddNewTac2Pool();
	}

	public void AdjustWeightIncreasement(int tacId)
	{
		var idAndQualitys = TacticalCfgHelper.GetSimiliarQualityTacIdById(tacId);
		foreach (var tac in idAndQualitys)
		{
			// Only ids already in the pool change. The drawn id returns to its initial weight and
			// each other similar-quality id gains its increment. For example, drawn A at 30 drops
			// back to an initial 10, while B at 10 with an increment of 5 becomes 15.
			if (data.TacWeightDic.ContainsKey(tac))
			{
				if (tac != tacId)
				{
					data.TacWeightDic[tac] += TacticalCfgHelper.GetTacIncreasmentWeight(tac);
				}
				else
				{
					data.TacWeightDic[tac] = TacticalCfgHelper.GetTacInitWeight(tac);
				}
			}
		}
	}

	public void TryAddNewTac2Pool()
	{
		// Matches the total exactly; because DrawPostProcess adds one per draw, each threshold is
		// hit once. Existing weights are never overwritten.
		if (!TacticalCfgHelper.drawThresholdLUT.ContainsKey(data.TotalDrawCount))
		{
			return;
		}

		var ids = TacticalCfgHelper.drawThresholdLUT[data.TotalDrawCount];
		foreach (var tac in ids)
		{
			if (!data.TacWeightDic.ContainsKey(tac))
			{
				data.TacWeightDic[tac] = TacticalCfgHelper.GetTacInitWeight(tac);
			}
		}
	}

	public void InitDrawWeights()
	{
		var thresholdKeyList = TacticalCfgHelper.drawThresholdLUT.Keys;
		foreach (var threshold in thresholdKeyList)
		{
			// Catches up by adding the ids of every threshold already reached. Ids already present
			// keep their weights, so repeat calls change nothing.
			if (threshold > data.TotalDrawCount)
			{
				continue;
			}

			var newTacIds = TacticalCfgHelper.drawThresholdLUT[threshold];
			foreach (var tac in newTacIds)
			{
				if (!data.TacWeightDic.ContainsKey(tac))
				{
					data.TacWeightDic[tac] = TacticalCfgHelper.GetTacInitWeight(tac);
				}
			}

		}
	}

	public int[] GetAvailableTacsByQuality(Dortario.PB.EquipQuality quality)
	{
		var tacs = TacticalCfgHelper.GetTacsByQuality(quality);

		// Only pool ids with a positive weight count as available.
		return tacs.Where(key => data.TacWeightDic.ContainsKey(key) && data.TacWeightDic[key] > 0).ToArray();
	}

	public int[] GetWeightByIDs(int[] ids)
	{
		// The result lines up with ids, and ids outside the pool weigh 0.
		return ids.Select(key => data.TacWeightDic.TryGetValue(key, out var weight) ? weight : 0).ToArray();
	}

	public void GMResetDrawInfo()
	{
		// Puts the pool back to a fresh state and then re-adds thresholds at a total of 0. The
		// chest event fires because the chest level changed.
		data.TotalDrawCount = 0;
		data.TacWeightDic.Clear();
		data.ChestLv = 1;
		data.ChestExp = 0;
		InitDrawWeights();
		GameEntity.EventCtrl.TriggerEvent("Tactical_Chest_LvChange");
	}

	public void GMLogDrawInfo()
	{
		var log = $"当前抽卡次数：{data.TotalDrawCount}\n";
		log += $"===============卡池信息===============\n";

		// Lists pool weights for six qualities in order and writes them through LogError; ids not
		// yet in the pool are skipped.
		var tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Normal1);
		log += $"【{Dortario.PB.EquipQuality.Normal1} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}

		tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Normal2);
		log += $"【{Dortario.PB.EquipQuality.Normal2} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}

		tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Rare1);
		log += $"【{Dortario.PB.EquipQuality.Rare1} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}

		tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Rare2);
		log += $"【{Dortario.PB.EquipQuality.Rare2} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}

		tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Epic1);
		log += $"【{Dortario.PB.EquipQuality.Epic1} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}

		tacTestArr = TacticalCfgHelper.GetTacsByQuality(Dortario.PB.EquipQuality.Epic2);
		log += $"【{Dortario.PB.EquipQuality.Epic2} 品质】\n";
		foreach (var key in tacTestArr)
		{
			if (data.TacWeightDic.ContainsKey(key))
			{
				log += $"[ID]={key}\t[权重]={data.TacWeightDic[key]}\n";
			}
		}
		UnityEngine.Debug.LogError(log);
	}

	public bool IsTacticalUnlock(int tacticalId)
	{
		// Uses TryGetValue, so unlike the getters below it never adds an entry.
		return data.TacticalEquipMap.TryGetValue(tacticalId, out var tacticalInfo) && tacticalInfo.Level > 0;
	}

	public TacticalInfo GetTacticalInfoById(int tacticalId)
	{
		var tacticalEquip = GetTacticalDataById(tacticalId);
		// A value copy: changing it does not update saved data.
		TacticalInfo result = new TacticalInfo(tacticalEquip);
		return result;
	}

	public TacticalInfo GetTacticalInfoByTacticalEquip(Dortario.PB.TacticalEquip tacticalEquip)
	{
		TacticalInfo result = new TacticalInfo(tacticalEquip);
		return result;
	}

	private Dortario.PB.TacticalEquip GetTacticalDataById(int tacticalId)
	{
		// Any id asked for gets an entry created with only Id set, so even GetTacticalCount and
		// GetTacticalLv grow TacticalEquipMap.
		if (!data.TacticalEquipMap.ContainsKey(tacticalId))
		{
			var tacticalEquip = new Dortario.PB.TacticalEquip { Id = tacticalId };
			data.TacticalEquipMap.Add(tacticalId, tacticalEquip);
		}

		return data.TacticalEquipMap[tacticalId];
	}

	public int GetTacticalCount(int tacticalId)
	{
		return GetTacticalDataById(tacticalId).Count;
	}

	public void AddTacticalCount(int tacticalId, int addCount)
	{
		GetTacticalDataById(tacticalId).Count += addCount;
	}

	public void SetTacticalCount(int tacticalId, int setCount)
	{
		GetTacticalDataById(tacticalId).Count = setCount;
	}

	public int GetTacticalLv(int tacticalId)
	{
		return GetTacticalDataById(tacticalId).Level;
	}

	public void SetTacticalLv(int tacticalId, int setLv)
	{
		GetTacticalDataById(tacticalId).Level = setLv;
	}

	public void AddTacticalLv(int tacticalId, int addCount = 1)
	{
		GetTacticalDataById(tacticalId).Level += addCount;
	}

	public int GetChestLv()
	{
		return data.ChestLv;
	}

	public void AddChestLv(int addCount)
	{
		data.ChestLv += addCount;
	}

	public int GetChestExp()
	{
		return data.ChestExp;
	}

	public void AddChestExp(int addCount)
	{
		data.ChestExp += addCount;
	}

	public void SetChestExp(int exp)
	{
		data.ChestExp = exp;
	}

	public int DailyWatchAdCount
	{
		get => data.DailyWatchAdCount;
		set
		{
			data.DailyWatchAdCount = value;
			GameEntity.EventCtrl.TriggerEvent("Tactical_DailyWatchAdCountChanged");
		}
	}

	public void ResetDailyWatchAdCount()
	{
		// Unlike the property setter, this reset sends no change event.
		data.DailyWatchAdCount = 0;
	}

	public System.DateTime GetGuaranteeLimitStartTime()
	{
		// Stored as a timestamp and read back as local time.
		return data.GuaranteeLimitStartTime.ToLocalDateTime();
	}

	public void SetGuaranteeLimitStartTime(System.DateTime startTime)
	{
		data.GuaranteeLimitStartTime = startTime.ToTimeStramp();
	}

	public int GetGuaranteeDrawCount()
	{
		return data.GuaranteeDrawCount;
	}

	public void AddGuaranteeDrawCount(int addCount)
	{
		data.GuaranteeDrawCount += addCount;
	}

	public void ResetGuaranteeLimitTimeData()
	{
		data.GuaranteeDrawCount = 0;
	}

	public int GetADLv()
	{
		return data.ADLv;
	}

	public void AddADLv(int addCount)
	{
		data.ADLv += addCount;
	}

	public int GetWatchedADCount()
	{
		return data.WatchedADCount;
	}

	public void AddWatchedADCount(int addCount)
	{
		data.WatchedADCount += addCount;
	}
}

public struct TacticalInfo
{
	public int TacticalId;
	public int Lv;
	public int Count;

	public TacticalInfo(int tacticalId)
	{
		this.TacticalId = tacticalId;
		// This constructor defaults to level 1 with one card.
		this.Lv = 1;
		this.Count = 1;
	}

	public TacticalInfo(int tacticalId, int lv, int count)
	{
		this.TacticalId = tacticalId;
		this.Lv = lv;
		this.Count = count;
	}

	public TacticalInfo(Dortario.PB.TacticalEquip data)
	{
		this.TacticalId = data.Id;
		this.Lv = data.Level;
		this.Count = data.Count;
	}
}

#endregion
