/*
 * Runs the exploration battlefield: it places the prefab, fills a scrolling background with the
 * current chapter's art, reads anchor positions and spawns the player, the explore monster, the
 * boss and, if one is in use, a pet. GoLootAnim and LootOverBackAnim play the loot sequence,
 * driving the background scroll and the characters' movement with one shared speed. When a battle
 * starts, the boss walks in, then combat units are built and the helper runs a 1v1 battle with a
 * turn limit. Init subscribes five data-change events whose handlers change the characters in
 * place, and ExitBattleWorld unsubscribes them after releasing everything.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using DG.Tweening;
using ET;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Sirenix.Utilities;

namespace Dortario.Game.Battle
{
	public class ExploreBattleWorld : BattleWorld
	{
		/// <summary>
		/// One roller per child of BgParent; only the first one's SpeedX decides BgMoveDir.
		/// </summary>
		private SpriteRendererRoll_Shader[] bgRoll;
		private CombatUnitCharacter combatUnit_player;
		private CombatUnit combatUnit_boss;
		/// <summary>
		/// World positions captured from the prefab's anchors after the prefab has been moved, so
		/// moving the world later does not update them.
		/// </summary>
		private BattleFieldPosInfo PosInfo;
		private BattlePlayer player;
		private BattlePet pet;
		private BattleMonster monster;
		private BattleMonster boss;

		public async ETTask GoLootAnim()
        {
            // Shared by the local functions below; MonsterHitAnim sets it once the monster's hit
            // animation ends.
            bool isAnimFinish = false;

            // Passed to player.Attack as the hit callback; it starts the hit animation without
            // awaiting it.
            void MonsterHit()
            {
                MonsterHitAnim().Coroutine();
            }

            bool IsAnimFinish()
            {
                return isAnimFinish;
            }

            async ETTask MonsterHitAnim()
            {
                await monster.Hit();
                isAnimFinish = true;
            }

			// 角色快速移动到探索落点
			if (player.IsFireBullet == false)
				player.MoveByDuration(PosInfo.RoleExplorePos, LootConst.Duration_Move, true);
			else
				player.MoveByDuration(PosInfo.RoleIdlePos, LootConst.Duration_Move, true);

			// 怪物出现
			monster.ChangePos(PosInfo.ExploreBornPos);
			monster.Show();

            // 速度保持一致
            float speed = Vector3Extension.GetSpeed(PosInfo.ExploreBornPos, PosInfo.ExploreCapturedPos, LootConst.Duration_Move);
            // The same speed drives both the monster's move and the background scroll.
            monster.MoveBySpeed(PosInfo.ExploreCapturedPos, speed);
            BgSetSpeedWithSize(speed);

            await new WaitForSeconds(LootConst.Duration_Move);
            // Scrolling stops once Duration_Move has passed, when the monster should have arrived.
            BgSetSpeed(0);

            await new WaitForSeconds(LootConst.Duration_AttackDelay);
            // Reset right before the attack, so a true value from an earlier run cannot skip the
            // wait below.
            isAnimFinish = false;

            // Without a player the sequence ends with the monster standing at its captured
            // position, with no hit and no death.
            if (player != null)
            {
                await player.Attack(monster, MonsterHit);
                // The hit animation can outlast Attack, so the monster's death waits for the flag
                // rather than for the attack.
                await new WaitUntil(IsAnimFinish);

                GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.MonsterDeath);
                await monster.Die();
			}
		}

		public async ETTask LootOverBackAnim()
        {
            // Speed is taken from the explore spot to the idle spot over Duration_Back, even when
            // the player went straight to the idle spot in GoLootAnim.
            float speed = Vector3Extension.GetSpeed(PosInfo.RoleExplorePos, PosInfo.RoleIdlePos, LootConst.Duration_Back);

            BgSetSpeedWithSize(speed);
            await player.MoveBySpeed(PosInfo.RoleIdlePos, speed, true);
            // Default scrolling resumes only after the player has arrived back.
            BgSetDefaultSpeed();
        }

		protected override async ETTask BattleStartAnim()
		{
			player.ShowAttentionItem();

			// The attention item stays on the player during the whole boss entrance.
			boss.ChangePos(PosInfo.EnemyBornPos);
			boss.Show();

			// boss出现表演
			await new WaitForSeconds(CombatConst.Duration_Delay_BeforeBossApear);

			await boss.MoveByDuration(PosInfo.EnemyBattleIdlePos, CombatConst.Duration_BossApear);
			// The background stops only once the boss reaches its battle position.
			BgSetSpeed(0);

			player.HideAttentionItem();
		}

		protected override async ETTask OnStartBattle()
		{
			CreateCombatUnit();
			_battleHelper.StartBattle_1V1_MaxTurnLimit(combatUnit_player, combatUnit_boss, NormalCfgHelper.Data.ExploreAndArenaBattleMaxTurnLimit, 0);
		}

		public override async ETTask EndBattle(BattleResult result)
		{
			// Combat units are released before the end animation; BattleEndAnim uses only the
			// character objects.
			ReleaseCombatUnit();
			await base.EndBattle(result);
		}

		protected override async ETTask BattleEndAnim(BattleResult result)
		{
            // On a player win, the boss walks back to its birth position and the player is shown;
            // on any other result the boss stays, and the background resumes default scrolling in
            // both cases.
            await new WaitForSeconds(0.5f);

			// boss 退场
			if (result == BattleResult.PlayerWin)
			{
                await boss.MoveByDuration(PosInfo.EnemyBornPos, CombatConst.Duration_BossApear);
				player.Show();
			}

			BgSetDefaultSpeed();
		}

		public override BattleType BattleType
		{
			get { return BattleType.Explore; }
		}

		protected override string _scene_battleWorldPath
		{
			get { return "Assets/ResBundles/Prefabs/Battle/BattleField/BattleField_1.prefab"; }
		}

		public override MoveDir BgMoveDir
		{
			get
			{
                // A positive SpeedX reads as Left, a negative one as Right and zero as Still.
                if (bgRoll[0].SpeedX > 0)
                    return MoveDir.Left;
                else if (bgRoll[0].SpeedX < 0)
                    return MoveDir.Right;

                return MoveDir.Still;
            }
		}

		public override async ETTask CreateBattleWorld()
		{
			await base.CreateBattleWorld();

            // The world is raised 3.95 units above the configured camera position, with z zeroed;
            // e.g. a camera y of 0 puts the prefab at y 3.95.
            var pos = NormalCfgHelper.Data.BattleCameraPos;
            pos.z = 0;
            pos.y += 2.4f + 0.6f + 0.95f;
            _tf_battleWorld.position = pos;

			// Runs after positioning, so InitPosInfo captures the final world positions.
			await Init();
		}

		public override void ExitBattleWorld()
		{
			// The base stops the battle as Canceled before characters and units are released.
			base.ExitBattleWorld();
			ReleaseCharacters();
			ReleaseCombatUnit();

			GameEntity.EventCtrl.RemoveListener("Player_Role_Change", OnRoleChange);
			GameEntity.EventCtrl.RemoveListener("Player_Role_IsShowSkin_Change", OnShowSkinChange);
			GameEntity.EventCtrl.RemoveListener("Equip_SlotEquip_Change", OnEquipChange);
			GameEntity.EventCtrl.RemoveListener("Battle_Lv_Change", OnBattleLvChange);
			GameEntity.EventCtrl.RemoveListener("Pet_UsingPet_Change", OnPetChange);
		}

		public async ETTask Init()
		{
			// Background and positions come first because character creation reads PosInfo;
			// listeners are added last because their handlers dereference player and boss.
			InitBg();
			InitPosInfo();
			await InitCharacters();

			GameEntity.EventCtrl.AddListener("Player_Role_Change", OnRoleChange);
			GameEntity.EventCtrl.AddListener("Player_Role_IsShowSkin_Change", OnShowSkinChange);
			GameEntity.EventCtrl.AddListener("Equip_SlotEquip_Change", OnEquipChange);
			GameEntity.EventCtrl.AddListener("Battle_Lv_Change", OnBattleLvChange);
			GameEntity.EventCtrl.AddListener("Pet_UsingPet_Change", OnPetChange);
		}

		private void InitBg()
		{
			int chapter = TerrainCfgHelper.GetCurrentChapterId();

			Transform tf_bgParent = _tf_battleWorld.Find("BgParent");
			bgRoll = new SpriteRendererRoll_Shader[tf_bgParent.childCount];
			for (int i = 0; i < tf_bgParent.childCount; i++)
			{
				Transform child = tf_bgParent.GetChild(i);
				child.GetComponent<SpriteRenderer>().SetSpritePath(TerrainCfgHelper.GetChapterBattleFieldBgPath(chapter));
				// Reuses an existing roller on the child, else adds one; every child gets the
				// chapter sprite and the default speed.
				bgRoll[i] = child.GetOrAddComponent<SpriteRendererRoll_Shader>();
				bgRoll[i].SetSpeedX(NormalCfgHelper.Data.BattleBgRollSpeedDefault);
			}
		}

		private void InitPosInfo()
		{
            var roleParentTrans = _tf_battleWorld.Find("RolePos");
            var bossParenTrans = _tf_battleWorld.Find("BossPos");
            var exploreParenTrans = _tf_battleWorld.Find("ExplorePos");

            PosInfo = new BattleFieldPosInfo()
            {
				RoleIdlePos = roleParentTrans.Find("RoleIdlePos").position,
				RoleExplorePos = roleParentTrans.Find("RoleExplorePos").position,
				EnemyBornPos = bossParenTrans.Find("BossBornPos").position,
				EnemyBattleIdlePos = bossParenTrans.Find("BossBattleIdlePos").position,
				ExploreBornPos = exploreParenTrans.Find("ExploreBornPos").position,
				ExploreCapturedPos = exploreParenTrans.Find("ExploreCapturedPos").position
			};
		}

		private async ETTask InitCharacters()
		{
			// The player is created first because CreatePetAsync passes it to the pet factory.
			await CreatePlayerAsync();
			await CreateMonsterAsync();
			await CreateBossAsync();
			await CreatePetAsync();
		}

		private void ReleaseCharacters()
		{
			ReleaseCharacter(player);
            ReleaseCharacter(pet);
            ReleaseCharacter(monster);
            ReleaseCharacter(boss);

			// Nulled after release so later calls such as UpdateCharactersMoveAnim skip them.
			player = null;
			pet = null;
			monster = null;
			boss = null;
		}

		private async ETTask CreatePlayerAsync()
		{
			player = await BattleFactory.CreateBattlePlayer(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(),  GameEntity.DataCtrl.Equip.GetAllDressedEquipIds(), this, PosInfo.RoleIdlePos, CharacterDirection.Right);
		}

		private async ETTask CreatePetAsync()
		{
			// When no pet is in use, pet keeps its current value.
			if (GameEntity.DataCtrl.Pet.IsUsingPet == false)
				return;

			int monsterId = GameEntity.DataCtrl.Pet.UsingPetCfgId;
			pet = await BattleFactory.CreateBattlePet(monsterId, player);
		}

		private async ETTask CreateMonsterAsync()
		{
			int monsterId = TerrainCfgHelper.GetExploreMonsterId(GameEntity.DataCtrl.TerrainData.CurrentScene);
			monster = await BattleFactory.CreateBattleMonster(monsterId, this, PosInfo.ExploreBornPos, CharacterDirection.Left);
		}

		private async ETTask CreateBossAsync()
		{
			// The character is picked from the challenging boss, while CreateCombatUnit takes the
			// boss's battle stats from the challenging chapter and level.
			int challengingBossId = BossCfgHelper.GetChallengingBossId();
			int monsterId = BossCfgHelper.GetBossMonsterId(challengingBossId);

			boss = await BattleFactory.CreateBattleMonster(monsterId, this, PosInfo.EnemyBornPos, CharacterDirection.Left);
		}

		private void UpdateCharactersMoveAnim()
		{
            // The pet is not refreshed here.
            player?.UpdateMoveAnim();
            monster?.UpdateMoveAnim();
            boss?.UpdateMoveAnim();
        }

		private void BgSetDefaultSpeed()
		{
			BgSetSpeed(NormalCfgHelper.Data.BattleBgRollSpeedDefault);
		}

		private void BgSetSpeed(float speed)
		{
			foreach (var child in bgRoll)
			{
				child.SetSpeedX(speed);
			}

            // Characters' move animations are refreshed after every scroll change to match the new
            // speed.
            UpdateCharactersMoveAnim();
        }

		private void BgSetSpeedWithSize(float speedWithSize)
		{
			foreach (var child in bgRoll)
			{
				child.SetSpeedXWithSize(speedWithSize);
			}

			UpdateCharactersMoveAnim();
		}

		private void CreateCombatUnit()
		{
			// The chapter and level are recorded as the last challenged ones before the units are
			// built.
			var (chapter,lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
			GameEntity.DataCtrl.Battle.SetLastChallengingChapterAndLv(chapter,lv);

			combatUnit_player = GetCombatUnit<CombatUnitCharacter>(player,BattleCfgHelper.PlayerBattleInfo);
			if (player.IsOwnedPet)
            {
                // The pet's combat unit has no HP bar and is attached to the player's unit.
                CombatUnitPet combatUnitPet = GetCombatUnit<CombatUnitPet>(player.m_Pet,PetCfgHelper.GetCurrentPetCombatBattleInfo(), false);
				combatUnit_player.SetPet(combatUnitPet);
			}

			int bossId = BossCfgHelper.GetLvBossId(chapter, lv);
			BattleInfo bossInfo = BossCfgHelper.GetBossKeyAndBattleInfo(bossId).Item2;
			combatUnit_boss = GetCombatUnit<CombatUnit>(boss, bossInfo);
		}

		private void ReleaseCombatUnit()
		{
			ReleaseCombatUnit(combatUnit_player);
			ReleaseCombatUnit(combatUnit_boss);

			combatUnit_player = null;
			combatUnit_boss = null;
		}

		private void OnRoleChange(BaseEventArgs args)
		{
			// Any other argument type is ignored.
			if (args is EventArgsOne<int> eatop)
			{
                int id = eatop.param1;
                player.ChangeRole(id).Coroutine();
			}
		}

		private void OnShowSkinChange(BaseEventArgs args)
		{
			player.ReloadSkin().Coroutine();
		}

		private void OnEquipChange( BaseEventArgs args)
		{
			if (args is EventArgsOne<EquipSlot> eatop)
            {
				EquipSlot slot = eatop.param1;
				// Slots with no equip info are left as they are.
				if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(slot, out var info))
				{
					player.ChangeBaseEquip(slot, info.BaseEquipId);
				}
            }

        }

		private void OnBattleLvChange(BaseEventArgs args)
		{
			int boss = BossCfgHelper.GetChallengingBossId();
			// Swaps the existing boss character to the monster of the new challenging boss instead
			// of recreating it.
			this.boss.ChangeMonster(BossCfgHelper.GetBossMonsterId(boss)).Coroutine();
		}

		private void OnPetChange(BaseEventArgs args)
		{
			// With no pet yet, CreatePetAsync builds one, and it still does nothing when no pet is
			// in use; otherwise the existing pet changes to UsingPetCfgId.
			if (player.m_Pet == null)
			{
				CreatePetAsync().Coroutine();
				return;
			}

			int monsterId = GameEntity.DataCtrl.Pet.UsingPetCfgId;
			player.m_Pet.ChangeMonster(monsterId).Coroutine();
		}
	}
}
