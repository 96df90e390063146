/*
 * Wraps the saved PetData. Pets live in PetMap keyed by uid, and UsingPetUid names the active pet,
 * with 0 meaning none. Removed uids go into CacheUidStack and are handed out again before
 * UidIncreaser grows. It also stores the draw guarantee state: a draw count and a period start
 * kept as a timestamp and exposed as a local DateTime. PetCtrl reads and changes pets through it
 * and then fires its own events; none of these methods fire events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;

	/// <summary>
	/// 宠物数据门面类
	/// </summary>
	public class PetDataService
	{
		private PetData data;
		
		public PetDataService(PetData d)
		{
			data = d;
		}
		
		
		/// <summary>
		/// 当前正在使用的宠物唯一id(背包唯一，轮回保留，随机值)
		/// </summary>
		public int UsingPetUid
		{
			get { return this.data.UsingPetUid; }
		}
		
		/// <summary>
		/// 当前使用的宠物配置id(设计id)
		/// </summary>
		public int UsingPetCfgId
		{
			// With no active pet the uid is 0, so GetPetByUid logs an error and returns null, and
			// the result is 0.
			get { return GetPetByUid(UsingPetUid)?.Id ?? 0; }
		}
		
		/// <summary>
		/// 当前正在使用的宠物
		/// </summary>
		public bool IsUsingPet
		{
			get { return UsingPetUid > 0; }
		}
		
		/// <summary>
		/// 当前玩家是否拥有宠物 
		/// </summary>
		public bool UserPossessPet
		{
			get { return this.data.PetMap.Count>0; }
		}
		
		/// <summary>
		/// 根据唯一id获取宠物数据
		/// </summary>
		/// <param name="uid"></param>
		public Pet GetPetByUid(int uid)
		{
			// A missing uid logs an error and returns null, so callers must null-check, and
			// probing an unknown uid always produces a log entry.
			if (this.data.PetMap.TryGetValue(uid, out var pet))
			{
				return pet;
			}
			Debug.LogError($"[{nameof(PetDataService)}] GetPetByUid,不存在唯一id为{uid}的宠物数据");
			return null;
		}
		
		/// <summary>
		/// 角色背包中存在的宠物唯一id列表
		/// </summary>
		public int[] PetUidList => this.data.PetMap.Keys.ToArray();
        
		/// <summary>
		/// 清理旧存档中的无主宠物数据
		/// </summary>
        public void ProcessCompatibility_ClearNullPet()
        {
	        // Keys are collected first because removing from a Dictionary while enumerating it
	        // throws; the freed uids are cached so they can be reused.
	        List<int> deleteUid = new List<int>();
	        foreach (var petInfo in data.PetMap)
	        {
		        if (petInfo.Value == null)
		        {
			        deleteUid.Add(petInfo.Key);
		        }
	        }

	        foreach (var errorUid in deleteUid)
	        {
		        data.PetMap.Remove(errorUid);
		        data.CacheUidStack.Add(errorUid);
	        }
        }
        
		/// <summary>
		/// 获取玩家拥有的宠物中，最高等级是多少
		/// </summary>
		public int GetCurrentMaxLvPet()
		{
			// Starts at 1, so an empty bag reports 1, while GetOwnedPetsMaxLv reports 0 for the
			// same case.
			int maxLv = 1;
			foreach (var pet in data.PetMap.Values)
			{
				if (pet.Level > maxLv)
					maxLv = pet.Level;
			}
			return maxLv;
		}

		/// <summary>
		/// 获取背包中指定品质且未上锁的宠物的唯一id合集
		/// </summary>
		/// <returns></returns>
		public List<int> GetPetUidListByQualityAndNotLock(EquipQuality quality)
		{
			//筛选指定品质的宠物
			return data.PetMap.Values.Where(pet => pet.Quality == quality&&!pet.IsLock).Select(d => d.Uid).ToList();
		}

		/// <summary>
		/// 获取持有的某个品质的宠物数量
		/// </summary>
		/// <param name="quality"></param>
		/// <returns></returns>
		public int GetPetCountWithQuality(EquipQuality quality)
		{
			var petList = data.PetMap.Values.Where(d => d.Quality == quality).ToList();
			return petList.Count;
		}
		
		/// <summary>
		/// 获取持有的大于等于某个品质的宠物数量
		/// </summary>
		/// <param name="quality"></param>
		/// <returns></returns>
		public int GetPetCountWithQualityOrHigher(EquipQuality quality)
		{
			return data.PetMap.Values.Where(d => d.Quality >= quality).Count();
		}

		/// <summary>
		/// 宠物是否正在出战
		/// </summary>
		/// <param name="uid">宠物唯一id</param>
		/// <returns></returns>
		public bool PetIsUsing(int uid)
		{
			// A uid of 0 matches when no pet is active.
			return data.UsingPetUid == uid;
		}


		public int AddPet(int cfgId,EquipQuality quality,int level)
		{
			// The uid comes from the free-uid cache when possible, otherwise from the counter;
			// Dictionary.Add throws if that uid is already present.
			int uid = GetUnusedUid();
			Pet pet = CreatePet(uid, cfgId, quality, level);
			data.PetMap.Add(uid, pet);
			return uid;
		}

		/// <summary>
		/// 新增一只宠物
		/// </summary>
		/// <returns></returns>
		Pet CreatePet(int uid,int cfgId,EquipQuality quality,int level)
		{
			var pet =new Pet()
			{
				Uid = uid,
				Id = cfgId,
				Level = level,
				Quality = quality,
			};		
			return pet;
		}


		/// <summary>
		/// 宠物获得一个有效未使用的UID值
		/// </summary>
		/// <returns></returns>
		int GetUnusedUid()
		{
			//查询是否有废弃的UID值可以复用
			if (data.CacheUidStack.Count > 0)
			{
				// Reuses the most recently cached uid first. Otherwise the counter is raised
				// before returning, so on a fresh save the first uid is 1, leaving 0 to mean no
				// active pet.
				int uid = data.CacheUidStack[data.CacheUidStack.Count - 1];
				data.CacheUidStack.Remove(uid);

				//返回废弃的UID值
				return uid;
			}
			else
			{
				data.UidIncreaser++;
				return data.UidIncreaser;
			}
		}

		/// <summary>
		/// 融合宠物，同时删除掉两只旧宠物（在外部调用之前检查mainPetOnlyId是否正确，否则会导致宠物数组更新后出现问题！）
		/// </summary>
		public void FusePet(Pet fusePetInfo, int resolvePet1Uid, int resolvePet2Uid)
		{
			// Only the surviving pet is checked. Its already-edited object stays in the map, the
			// two fused uids are removed, and both are pushed to the cache.
			if (!data.PetMap.ContainsKey(fusePetInfo.Uid))
			{
				Debug.LogError($"[{nameof(PetDataService)}] FusePet,不存在唯一id为{fusePetInfo.Uid}的宠物数据");
				return;
			}

			//删掉原本的2只宠物
			data.PetMap.Remove(resolvePet1Uid);
			data.PetMap.Remove(resolvePet2Uid);

			data.CacheUidStack.Add(resolvePet1Uid);
			data.CacheUidStack.Add(resolvePet2Uid);
		}

		/// <summary>
		/// 将指定唯一id的宠物设置为出击宠物
		/// </summary>
		/// <param name="uid"></param>
		public void UsePet(int uid)
		{
			// No existence check is made; the caller must pass an owned uid.
			data.UsingPetUid = uid;
		}

		public void AddExp(int uid, int exp)
		{
			if (!data.PetMap.ContainsKey(uid))
			{
				Debug.LogError($"[{nameof(PetDataService)}] AddExp,不存在唯一id为{uid}的宠物数据");
				return;
			}

			// Experience accumulates here and is consumed only by AddLevel.
			data.PetMap[uid].Exp += exp;
		}

		/// <summary>
		/// 宠物进行一次升级
		/// </summary>
		/// <param name="uid"></param>
		public void AddLevel(int uid,int lv,int needCostBones)
		{
			if (!data.PetMap.ContainsKey(uid))
			{
				Debug.LogError($"[{nameof(PetDataService)}] AddLevel,不存在唯一id为{uid}的宠物数据");
				return;
			}

			Pet pet = data.PetMap[uid];
			// Adds the levels and subtracts their bone cost from accumulated experience, so
			// leftover experience carries over to the next upgrade.
			pet.Level += lv;
			pet.Exp -= needCostBones;
		}

		/// <summary>
		/// 获取玩家拥有的宠物中最高等级
		/// </summary>
		/// <returns></returns>
		public int GetOwnedPetsMaxLv()
		{
			if (data.PetMap.Count <= 0) return 0;
			return data.PetMap.Values.Select(p => p.Level).Max();
		}

		/// <summary>
		/// 切换宠物锁定状态
		/// </summary>
		/// <param name="uid"></param>
		public void ChangePetLockState(int uid)
		{
			if (!data.PetMap.ContainsKey(uid))
			{
				Debug.LogError($"[{nameof(PetDataService)}] LockPet,不存在唯一id为{uid}的宠物数据");
				return;
			}

			Pet pet = data.PetMap[uid];
			pet.IsLock =!pet.IsLock;
		}


		/// <summary>
		/// 清空宠物数据，轮回时使用
		/// </summary>
		public void ClearPetData()
		{
			// Resets the save to a fresh state: after this the next new uid is 1 again and the
			// guarantee period restarts from now.
			data.PetMap.Clear();
			data.UsingPetUid = 0;
			data.CacheUidStack.Clear();
			data.UidIncreaser = 0;
			//重置抽卡保底机制计时器
			data.GuaranteeLimitDrawCount = 0;
			data.GuaranteeLimitStartTime = GameEntity.DateTime.Now.ToTimeStramp();
		}


		#region 宠物保底机制
		
		/// <summary>
		/// 设置保底机制计时器开始时间(全局)
		/// </summary>
		/// <param name="startTime"></param>
		public void SetGuaranteeDrawStartTime(DateTime startTime)
		{
			data.GuaranteeLimitStartTime= startTime.ToTimeStramp();
		}
		/// <summary>
		/// 查询保底机制计时器开始时间(全局)
		/// </summary>
		public DateTime GetGuaranteeDrawStartTime()
		{
			return data.GuaranteeLimitStartTime.ToLocalDateTime();
		}

		/// <summary>
		/// 重置保底机制计数器抽卡计数器为默认值（不会触发实际保底机制本身，只会重置计数器）
		/// </summary> 
		public void ResetGuaranteeDrawCount()
		{
			data.GuaranteeLimitDrawCount= 0;
		}
		/// <summary>
		/// 查询保底机制计数器当前进度
		/// </summary>
		public int GetGuaranteeDrawCount()
		{
			// The stored count is narrowed to int on read.
			return (int)data.GuaranteeLimitDrawCount;
		}
		/// <summary>
		/// 增加保底机制计数器抽卡计数器（不会触发实际保底机制本身，只会推进计数器）
		/// </summary>
		public void AddGuaranteeDrawCount(int count=1)
		{
			data.GuaranteeLimitDrawCount+= count;
		}
		
		/// <summary>
		/// 获取保底机制CD倒计时
		/// </summary>
		public TimeSpan GetGuaranteeDrawCountDownTimeSpan()
		{ 
			int cdTime = PetCfgHelper.GetGuaranteeLimitMinutes();
			var startTime = data.GuaranteeLimitStartTime.ToLocalDateTime();
			var nextTime=startTime.AddMinutes(cdTime);
			// Negative once the period has passed. Example: start 12:00, period 30 minutes, now
			// 12:40 gives 12:30 - 12:40 = -10 minutes.
			return nextTime-GameEntity.DateTime.Now;
		}
		#endregion

		/// <summary>
		/// 按宠物信息追加一只宠物，返回新宠物的唯一id
		/// </summary>
		public int AddPetInfo(PetInfo info)
		{
			// Only PetId, Quality and Lv are used; the info's uid, experience and lock flag are
			// not copied, and a new uid is assigned.
			return AddPet(info.PetId, info.Quality, info.Lv);
		}
	}
