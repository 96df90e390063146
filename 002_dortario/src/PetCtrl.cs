/*
 * Controls pets at the game level. It turns requests from the rest of the game (feeding, fusing,
 * choosing the active pet, locking, opening pet chests) into calls on GameEntity.DataCtrl.Pet,
 * then fires named events so UI and battle code refresh. It also runs the draw guarantee. InitCtrl
 * first clears null save entries, then catches the guarantee start time up for periods that passed
 * while offline, then starts a one-second timer that rolls the period forward and pushes countdown
 * events. Chest draws raise the guarantee counter before rolling, and the roll consumes the
 * counter once it reaches the configured threshold.
 */
using System;

using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

	public class PetCtrl : BaseCtrl
	{
		/// <summary>
		/// Timer key; the same name identifies the repeating timer added in CheckGuaranteeCDTimer.
		/// </summary>
		private const string Pet_GuaranteeCD_Timer = "Pet_GuaranteeCD_Timer";
		
		public override void InitCtrl()
		{
			
			// Order matters: null entries are purged before anything else reads the pet map, and
			// the catch-up runs before the timer so the first tick starts from a current period.
			GameEntity.DataCtrl.Pet.ProcessCompatibility_ClearNullPet();
			CalculationGuaranteeTime();
			CheckGuaranteeCDTimer();
		}

		/// <summary>
		/// 功能：
		/// 宠物保底抽卡计时开启状态下，可能已经存在多个时间间隔未重置，需要重新计算下次重置
		/// </summary>
		void CalculationGuaranteeTime()
        {
			var petData = GameEntity.DataCtrl.Pet;
			var startTime = petData.GetGuaranteeDrawStartTime();
			var nowTime = GameEntity.DateTime.Now;
			long guaranteeMin = PetCfgHelper.GetGuaranteeLimitMinutes();
			TimeSpan timeSpan = nowTime - startTime;
			// Counts whole elapsed periods, truncated. Example: start 10:00, now 13:30, period 60
			// minutes gives 210/60 = 3, so the counter is cleared and the start moves to 13:00,
			// keeping the countdown on the original schedule instead of restarting at now. If now
			// is before the start, the count is negative and nothing changes.
			var resetCount = (int)(timeSpan.TotalMinutes / guaranteeMin);
			if (resetCount > 0)
			{
				petData.ResetGuaranteeDrawCount();
				petData.SetGuaranteeDrawStartTime(startTime.AddMinutes(resetCount * guaranteeMin));
			}
		}
		
		public void CheckGuaranteeCDTimer()
		{
			// While the pet system is locked no timer is started; PetEventCenter calls this again
			// when the system unlocks.
			if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet))
				return;
			
			//开启一秒定时器，用于推送倒计时更新事件
			GameEntity.TimerCtrl.AddTimer(Pet_GuaranteeCD_Timer, 1, -1, OnUpdateGuaranteeTimer, destroyOnSceneChange: false);
		}
		
		private void OnUpdateGuaranteeTimer()
		{
			var petData = GameEntity.DataCtrl.Pet;
			// Seconds left in the current period; zero or below means the period has ended.
			var jg = petData.GetGuaranteeDrawCountDownTimeSpan().TotalSeconds;
			if (jg <= 0)
			{
				// Only one period is advanced per tick, since longer gaps are handled at init by
				// CalculationGuaranteeTime; if one step still leaves the end in the past, the next
				// tick advances again.
				var star = petData.GetGuaranteeDrawStartTime();
				var end = star.AddMinutes(PetCfgHelper.GetGuaranteeLimitMinutes());
				petData.ResetGuaranteeDrawCount();
				petData.SetGuaranteeDrawStartTime(end);
			}
			// Fired on every tick, whether or not the period rolled, so countdown displays update
			// each second.
			GameEntity.EventCtrl.TriggerEvent("Pet_GuaranteeCountDown_Change");
		}
		
		public void FeedAndTryUpgrade(int petOnlyId,int boneCount)
		{
			// Experience is added first so TryUpgrade judges the new total.
			Feed(petOnlyId,boneCount);
			TryUpgrade(petOnlyId);
		}
		
		/// <summary>
		/// 投喂宠物
		/// </summary>
		private void Feed(int petOnlyId,int boneCount)
		{
			GameEntity.DataCtrl.Pet.AddExp(petOnlyId, boneCount);
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_Exp_Change", petOnlyId));
		}

		/// <summary>
		/// 尝试升级，如果当前宠物不满足升级条件则升级失败
		/// 前端提示，当宠物升级条件不满足，长按投喂按钮时，将不会触发任何事件（无消耗、经验增减、特殊表现）
		/// 当宠物升级条件满足后，长按投喂按钮，立即触发消耗、升级和升级表现
		/// </summary>
		/// <param name="petOnlyId">宠物唯一ID</param>
		public void TryUpgrade(int petOnlyId)
		{
			// When the pet cannot upgrade nothing happens: no cost and no event. Otherwise the
			// helper returns how many levels to gain and the bones they consume, and AddLevel adds
			// the levels and subtracts that cost from the pet's experience.
			if (!PetCfgHelper.IsCanUpgrade(GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId)))
				return;
			(int lvUpdateCount,int lvUpBoneCount) = PetCfgHelper.GetPetUpgradeLvAndCostBoneCount(GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId));
			GameEntity.DataCtrl.Pet.AddLevel(petOnlyId, lvUpdateCount, lvUpBoneCount);
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_Lv_Change", petOnlyId));
		}

        /// <summary>
        /// 融合消除宠物，由参与消除的宠物决定最终宠物的等级与品质
        /// </summary>
        /// <param name="mainPetOnlyId">作为最终的以上宠物id</param>
        /// <param name="fusePetOnlyId1">被消融宠物1</param>
        /// <param name="fusePetOnlyId2">被消融宠物2</param>
        public void Fuse(int mainPetOnlyId, int fusePetOnlyId1, int fusePetOnlyId2)
		{
			var petData = GameEntity.DataCtrl.Pet;
			Pet mainPetInfo = petData.GetPetByUid(mainPetOnlyId);
			Pet pet2 = petData.GetPetByUid(fusePetOnlyId1);
			Pet pet3 = petData.GetPetByUid(fusePetOnlyId2);
			// Any missing pet aborts before anything changes; no lock, battle or quality checks
			// are made here, those live in IsCanFuse.
			if(mainPetInfo==null||pet2==null||pet3==null)return;
			
			// The result keeps the highest level of the three and the fuse quality derived from
			// the main pet's own quality. The object is the one stored in the map, so these edits
			// are already in the save before FusePet removes the other two.
			mainPetInfo.Level = Mathf.Max(mainPetInfo.Level,pet2.Level,pet3.Level);
			mainPetInfo.Quality = PetCfgHelper.GetPetFuseQuality(mainPetInfo.Quality);
			
			GameEntity.DataCtrl.Pet.FusePet(mainPetInfo, fusePetOnlyId1, fusePetOnlyId2);
			
			// Uses the pre-fuse active uid: if the active pet was consumed, the surviving main pet
			// becomes active so the active uid is moved off the removed pet.
			if (petData.PetIsUsing(fusePetOnlyId1) || petData.PetIsUsing(fusePetOnlyId2))
			{
				//选中的主宠
				petData.UsePet(mainPetOnlyId);
				
				//触发事件，使用的宠物有变化，移除了老使用宠物，刷新界面，更新数据
				GameEntity.EventCtrl.TriggerEvent("Pet_UsingPet_Change");
			}

			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_Quality_Change", mainPetOnlyId));
			GameEntity.EventCtrl.TriggerEvent("Pet_OwnedCount_Change");
			
			// Reports the quality after fusing.
			GameEntity.EventTrackCtrl.Event_pet_fuse(mainPetOnlyId,mainPetInfo.Quality);
		}

		/// <summary>
		/// 修改出袭的宠物
		/// </summary>
		/// <param name="petOnlyId"></param>
		public void ChangeUsingPet(int petOnlyId)
		{
			//战斗中不允许更换宠物
			if (GameEntity.Battle.IsInBattle)
				return;
			
			//修改出击的宠物数据中的UID
			GameEntity.DataCtrl.Pet.UsePet(petOnlyId);
			//触发事件，战斗出袭的宠物更换表现
			GameEntity.EventCtrl.TriggerEvent("Pet_UsingPet_Change");
		}


		/// <summary>
		/// 切换宠物锁定状态，阻止后续任何对该宠物的消融
		/// </summary>
		/// <param name="petOnlyId">宠物唯一ID</param>
		public void ChangePetLockState(int petOnlyId)
		{
			GameEntity.DataCtrl.Pet.ChangePetLockState(petOnlyId);
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_LockState_Change", petOnlyId));
		}

		/// <summary>
		/// 给定宠物id，判断当前宠物是否满足融合
		/// </summary>
		/// <param name="petOnlyId">宠物唯一id</param>
		/// <returns>是否可融合</returns>
		public bool IsCanFuse(int petOnlyId)
		{
			var petData = GameEntity.DataCtrl.Pet;
			if (GameEntity.Battle.IsInBattle)
				return false;
			var pet = petData.GetPetByUid(petOnlyId);
			// A pet that is missing returns null here and is rejected before pet.IsLock is read.
			if (petOnlyId <= 0||pet == null||pet.IsLock)
				return false;
			//当前已是最高品质，无法进行融合
			if (PetCfgHelper.IsHighestQuality(pet.Quality))
				return false;
			
			// Candidates are other unlocked pets of the same quality, excluding the active pet.
			// Example: four unlocked same-quality pets including this one and the active one leave
			// 4 - 1 - 1 = 2, which is enough; three would leave 1 and fail.
			var unlockUidList= petData.GetPetUidListByQualityAndNotLock(pet.Quality);
			unlockUidList.Remove(petOnlyId);
			//验证当前出击的宠物id是否在中，是的话移出，排除掉这个id，留下其它可融合品质的宠物
			if (unlockUidList.Contains(petData.UsingPetUid))
			{
				unlockUidList.Remove(petData.UsingPetUid);
			}
			//需要与最少2个以上的未锁定且为同品阶的宠物进行融合
			if (unlockUidList==null||unlockUidList.Count < 2)
				return false;
			return true;
		}
		
		
		/// <summary>
		/// 随机宠物，返回新增宠物的唯一id
		/// </summary>
		public int RandomPet(int chestId)
		{
			var petData = GameEntity.DataCtrl.Pet;
			(int,EquipQuality) pair;
			// The first chest of id 1 opened with an empty bag always gives pet id 1 at Normal1
			// quality and does not advance the guarantee counter.
			if (chestId == 1 && petData.PetUidList.Length == 0)
			{
				//第一只宠物需要判定，无视权重、无视保底机制
				pair.Item1 = 1;
				pair.Item2 = EquipQuality.Normal1;
			}
			else
			{
				// The counter is raised before rolling, so the draw that reaches the threshold is
				// the one that gets the guarantee. Example: with a threshold of 10, the tenth draw
				// makes the count 10, GetRandomPetInfo sees 10 >= 10, clears it and lifts the
				// quality.
				petData.AddGuaranteeDrawCount();
				pair = GetRandomPetInfo(chestId);
			}
			// The returned value is the new pet's uid from PetDataService.AddPet.
			int index = AddPet(pair.Item1, pair.Item2);
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_Chest_Open", chestId));
			return index;
		}
		
		public void GetPetBoxChestReward(PetChestPropDetail petBoxChestPropDetail)
		{
			// Each reward item is granted in turn; those with prop id 302 also send a gem tracking
			// event with their count before being granted.
			var petBoxChestReward = petBoxChestPropDetail.GetRewardItem();
			foreach (var item in petBoxChestReward)
			{
				if (item is GamePropsRewardItem rewardItem&&rewardItem.AwardPropId==302)
				{
					GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get3, item.AwardPropCount);
				}
				item.RewardGet(false,1,new Vector3(),new Vector3());
			}
		}
		
		
		/// <summary>
		/// 根据宠物箱-->概率档次的指向，获得一套随机结果
		/// </summary>
		/// <param name="chestId"></param>
		/// <returns>(宠物id，品质)</returns>
		public (int, EquipQuality) GetRandomPetInfo(int chestId,bool addDrawCount = true)
        {
	        var equipQuality = EquipQuality.None;
	        var chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
	        var petData = GameEntity.DataCtrl.Pet;
	        // A missing chest config returns id -1 with quality None and does not touch the
	        // counter in this method.
	        if (chestCfg == null)
	        {
		        Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
		        return (-1, equipQuality);
	        }
	        //使用宠物箱的概率档次获取一个装备品质
	        equipQuality = chestCfg.GetRandomQuality();
	        
	        if (petData.GetGuaranteeDrawCount() >= PetCfgHelper.GetGuaranteeNeedDrawCount())
	        {
		        //计数器达标，则重置保底计时器
		        petData.ResetGuaranteeDrawCount();
		        //判断概率抽取的宠物品质和保底品质哪个品质更高，取更高的
		        var guaranteeQuality =  PetCfgHelper.GetGuaranteeQuality();
		        // EquipQuality values are compared as ordered numbers, so the guarantee can only
		        // raise a roll, never lower it; the pet id is chosen separately from the quality.
		        if (equipQuality < guaranteeQuality)
			        equipQuality = guaranteeQuality;
	        }
	        //随机捞出一只宠物id
	        var petId = PetCfgHelper.GetRandomPetId();
	        return (petId, equipQuality);
        }

        /// <summary>
        /// 追加宠物
        /// </summary>
        /// <param name="petId"></param>
        /// <param name="quality"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public int AddPet(int petId, EquipQuality quality, int level = 1)
        {
	        // Unlike AddPetInfos, this path fires the owned-count event and a tracking event for
	        // each pet.
	        int index = GameEntity.DataCtrl.Pet.AddPet(petId, quality, level);
	        GameEntity.EventCtrl.TriggerEvent("Pet_OwnedCount_Change");
	        //获得宠物 触发ui更新事件
	        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_GetNew", index));
	        
	        GameEntity.EventTrackCtrl.Event_pet_get(petId, quality);
	        return index;
        }
        
        public void AddPetInfos(System.Collections.Generic.List<PetInfo> infos)
        {
	        // All pets are added before one Pet_GetNew event with no arguments; no owned-count or
	        // tracking events are fired here.
	        foreach (var info in infos)
	        {
		        GameEntity.DataCtrl.Pet.AddPetInfo(info);
	        }
	        //获得宠物 触发ui更新事件
	        GameEntity.EventCtrl.TriggerEvent("Pet_GetNew");
        }
	}
