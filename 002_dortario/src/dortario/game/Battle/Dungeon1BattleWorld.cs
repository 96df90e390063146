/*
 * Builds and tears down the Dungeon 1 boss fight. It instantiates the battlefield, reads spawn
 * positions from it, spawns the player, boss and optional pet, wraps them in combat units and
 * hands them to the turn helper with the dungeon's turn limit. When the fight ends, the boss's bar
 * and accumulated damage are saved to the dungeon data and the combat units are reset. Leaving the
 * battle releases everything and reopens the normal windows.
 */
using ET;
using Dortario.PB;
using System;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public class Dungeon1BattleWorld : BattleWorld
    {
        public override BattleType BattleType => BattleType.Dungeon1;
        protected override string _scene_battleWorldPath => "Assets/ResBundles/Prefabs/Battle/BattleField/Dungeon1.prefab";
        public BattlePlayer player { get; private set; }
        public BattlePet pet { get; private set; }
        public BattleMonster monster { get; private set; }
        public BattleFieldPosInfo PosInfo { get; private set; }

        private CombatUnitCharacter combatUnit_player;
        private CombatUnitDungeon1Boss combatUnit_monster;

        public override async ETTask CreateBattleWorld()
        {
            await base.CreateBattleWorld();

            //地上战斗位置
            _tf_battleWorld.localPosition = new Vector3(0, 300f, 0);

            await Init();
        }

        public override void ExitBattleWorld()
        {
            base.ExitBattleWorld();

            //关闭普通UI
            GameEntity.UICtrl.CloseWindow<UIBattleHPBarWindow>();
            ResetCamera();
            ReleaseCharacters();
            ReleaseCombatUnit();

            GameObject.Destroy(_obj_battleWorld);

            //打开普通UI
            GameEntity.UICtrl.OpenWindow<UITopWindow>();
            GameEntity.UICtrl.OpenWindow<UIBottomWindow>();
            GameEntity.UICtrl.OpenWindow<UIDungeonEntranceWindow>();
        }

        public async ETTask Init()
        {
            // Positions are read first because CreatePlayerAsync and CreateBossAsync spawn at
            // them. CreateCombatUnit must come after InitCharacters, which assigns the player and
            // monster it wraps.
            InitPosInfo();
            SetCamera();
            await InitCharacters();
            CreateCombatUnit();
            //关闭所有窗口
            GameEntity.UICtrl.CloseAllWindow();
            UIBattleHPBarWindow battleHPBar = await GameEntity.UICtrl.OpenWindowAsync<UIBattleHPBarWindow>();
            // The HP bar window shows the dungeon name and turn limit, with the chest and skip
            // button hidden for this fight.
            battleHPBar.SetName(DungeonCfgHelper.GetDungeonName(1)).SetTurnLimit(DungeonCfgHelper.Const.Dungeon1TurnLimit)
            .ShowChest(false).ShowSkipBtn(false, BattleType.Dungeon1);
        }

        private void InitPosInfo()
        {
            // Find returns null for a missing child, so the prefab must contain RolePos and
            // BossPos with the four named children read below.
            Transform tfRolePos = _tf_battleWorld.Find("RolePos");
            Transform tfBossPos = _tf_battleWorld.Find("BossPos");
            PosInfo = new BattleFieldPosInfo
            {
                RoleBornPos = tfRolePos.Find("RoleBornPos").position,
                RoleIdlePos = tfRolePos.Find("RoleIdlePos").position,
                EnemyBornPos = tfBossPos.Find("BossBornPos").position,
                EnemyBattleIdlePos = tfBossPos.Find("BossBattleIdlePos").position
            };
        }

        /// <summary>
        /// 创建战斗单位
        /// </summary>
        private void CreateCombatUnit()
        {
            //玩家
            combatUnit_player = GetCombatUnit<CombatUnitCharacter>(player, BattleCfgHelper.PlayerBattleInfo);
            //玩家携带的宠物
            if (player.IsOwnedPet)
            {
                // The pet's combat unit is made only when the player owns a pet. It is attached to
                // the player's unit, so it acts through the player's attacks rather than taking
                // turns of its own.
                CombatUnitPet combatUnit_pet = GetCombatUnit<CombatUnitPet>(player.m_Pet, PetCfgHelper.GetCurrentPetCombatBattleInfo());

                combatUnit_player.SetPet(combatUnit_pet);
            }
            //副本1Boss
            combatUnit_monster = GetCombatUnit<CombatUnitDungeon1Boss>(monster, DungeonCfgHelper.GetDungeon1BossBattleInfo(1));
        }

        /// <summary>
        /// 释放或暂存战斗单位
        /// </summary>
        private void ReleaseCombatUnit()
        {
            ReleaseCombatUnit(combatUnit_player);
            ReleaseCombatUnit(combatUnit_monster);

            combatUnit_player = null;
            combatUnit_monster = null;
        }

        private void ResetCombatUnit()
        {
            combatUnit_player.ResetCombatData();
            combatUnit_monster.ResetCombatData();
        }

        private async ETTask InitCharacters()
        {
            // The player must exist before the pet, because CreateBattlePet is given the player.
            await CreatePlayerAsync();
            await CreateBossAsync();
            await CreatePetAsync();
        }

        private async ETTask CreatePlayerAsync()
        {
            player = await BattleFactory.CreateBattlePlayer
            (
                GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(),
                GameEntity.DataCtrl.Equip.GetAllDressedEquipIds(),
                this,
                PosInfo.RoleBornPos,
                CharacterDirection.Right
            );
        }

        private async ETTask CreatePetAsync()
        {
            // With no pet in use, the pet stays null and no pet is spawned.
            if (!GameEntity.DataCtrl.Pet.IsUsingPet)
                return;

            pet = await BattleFactory.CreateBattlePet
            (
                GameEntity.DataCtrl.Pet.UsingPetCfgId,
                player
            );
        }

        private async ETTask CreateBossAsync()
        {
            // The boss is spawned straight at its battle idle position. The player spawns at its
            // born position and walks in during BattleStartAnim.
            monster = await BattleFactory.CreateBattleMonster
            (
                DungeonCfgHelper.Const.Dungeon1BossMonsterID,
                this,
                PosInfo.EnemyBattleIdlePos,
                CharacterDirection.Right
            );
        }

        private void ReleaseCharacters()
        {
            ReleaseCharacter(player);
            ReleaseCharacter(pet);
            ReleaseCharacter(monster);

            player = null;
            pet = null;
            monster = null;
        }

        protected override async ETTask OnBeforeBattleStartAnim()
        {
            //重置血条UI
            GameEntity.UICtrl.GetOpenWindow<UIBattleHPBarWindow>().ResetUI();
        }

        protected override async ETTask BattleStartAnim()
        {
            //显示Boss
            monster.Show();
            monster.UpdateMoveAnim();

            //人物出生的初始位置设定
            player.Show();
            player.ChangePos(PosInfo.RoleBornPos);
            await player.MoveByDuration(PosInfo.RoleIdlePos, CombatConst.Duration_PlayerApear, true);
        }

        protected override async ETTask OnStartBattle()
        {
            // Starting from turn 0 makes the helper's first turn start count as turn 1. The fight
            // ends once the turn count goes past the dungeon limit.
            _battleHelper.StartBattle_1V1_MaxTurnLimit(combatUnit_player, combatUnit_monster, DungeonCfgHelper.Const.Dungeon1TurnLimit, currentTurn: 0);
        }

        /// <summary>
        /// 结算
        /// </summary>
        public override async ETTask EndBattle(BattleResult result)
        {
            //记录副本1Boss的战斗状态
            GameEntity.Dungeon.SetDungeon1CombatInfo(combatUnit_monster.HPBarID, combatUnit_monster.TotalDamageReceived);

            //重置战斗单位，保存战斗状态，用于下次战斗
            ResetCombatUnit();

            //战斗胜利
            await base.EndBattle(BattleResult.PlayerWin);
        }
    }
}
