/*
 * Sets up and tears down a one-versus-one arena battle between the player's character and an
 * opponent whose role, equipment and pet come from the arena's enemy data. CreateBattleWorld loads
 * the field, offsets it and runs Init, which sets the background and camera and caches spawn
 * points in PosInfo. OnBeforeBattleStartAnim then builds both characters, their combat units and
 * any pets from those spawn points. OnStartBattle hands the two units to the battle helper.
 * ExitBattleWorld releases everything, destroys the field object and reopens the arena lobby
 * windows.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public  class ArenaBattleWorld : BattleWorld
    {
        public override BattleType BattleType => BattleType.Arena;
        protected override string _scene_battleWorldPath => "Assets/ResBundles/Prefabs/Battle/BattleField/Arena.prefab";

        private BattlePlayer _battlePlayer_self;
        private BattlePlayer _battlePlayer_enemy;
        private BattlePet _battlePet_self;
        private BattlePet _battlePet_enemy;
        private CombatUnitCharacter _combatUnit_self;
        private CombatUnitCharacter _combatUnit_enemy;
        
        private SpriteRenderer _sr_bg;
        public BattleFieldPosInfo PosInfo;
        
        public override async ETTask CreateBattleWorld()
        {
            await base.CreateBattleWorld();
            // Moves the field root up 200 units; InitPosInfo reads world positions of its children
            // afterwards, so the cached spawn points include this offset.
            _tf_battleWorld.localPosition = new Vector3(0, 200, 0);
            await Init();
        }

        private async ETTask Init()
        {
            SetBg();
            SetCamera();
            InitPosInfo();
        }
        
        /// <summary>
        /// Reads spawn and idle points from the prefab's RolePos and BossPos children; a renamed or
        /// missing child makes Find return null and the property access throw.
        /// </summary>
        private void InitPosInfo()
        {
            var tfRolePos = _tf_battleWorld.Find("RolePos");
            var tfEnemyPos = _tf_battleWorld.Find("BossPos");
            PosInfo = new BattleFieldPosInfo()
            {
                RoleBornPos = tfRolePos.Find("RoleBornPos").position,
                RoleIdlePos = tfRolePos.Find("RoleIdlePos").position,
                EnemyBornPos = tfEnemyPos.Find("BossBornPos").position,
                EnemyBattleIdlePos = tfEnemyPos.Find("BossBattleIdlePos").position,
            }; 
        }

        private void SetBg()
        {
            _sr_bg = _tf_battleWorld.Find("Bg").GetComponent<SpriteRenderer>();
            // The background sprite follows the current arena season's config rather than anything
            // baked into the prefab.
            _sr_bg.SetSpritePath(GameEntity.Arena.CurSeasonConfig.BgPath);
        }

        /// <summary>
        /// Uses PosInfo, which InitPosInfo fills during CreateBattleWorld, so that must have
        /// completed before this runs. The enemy equipment map is rebuilt just before the enemy
        /// character is created from it.
        /// </summary>
        private async ETTask CreateBattleUnit()
        {
            _battlePlayer_self = await BattleFactory.CreateBattlePlayer(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(),//玩家自己
                GameEntity.DataCtrl.Equip.GetAllDressedEquipIds(),
                this,
                PosInfo.RoleBornPos,
                CharacterDirection.Right);
            
            //竞技场后端对战对手数据
            SetEnemyBattlePlayerData();
            // Mathf.Max keeps the role id at least 1, so an opponent record with RoleId 0 or a
            // negative value is built as role 1.
            _battlePlayer_enemy = await BattleFactory.CreateBattlePlayer(Mathf.Max(1, GameEntity.Arena.EnemyRankData.RoleId),//竞技场配置的玩家所扮演的角色
                _enemyEquipDataMap,
                this,
                PosInfo.EnemyBornPos,
                CharacterDirection.Left);
            
            // Both combat units exist before any pet is attached, because SetPet is called on them
            // below.
            _combatUnit_self = GetCombatUnit<CombatUnitCharacter>(_battlePlayer_self, BattleCfgHelper.PlayerBattleInfo, true);
            _combatUnit_enemy = GetCombatUnit<CombatUnitCharacter>(_battlePlayer_enemy, GameEntity.Arena.EnemyBattleInfo, true);
            
            if (GameEntity.DataCtrl.Pet.IsUsingPet)
            {//玩家自己的宠物
                _battlePet_self = await BattleFactory.CreateBattlePet(GameEntity.DataCtrl.Pet.UsingPetCfgId, _battlePlayer_self);
                var combatUnitPet_self = GetCombatUnit<CombatUnitPet>(_battlePet_self, PetCfgHelper.GetCurrentPetCombatBattleInfo(), false);
                _combatUnit_self.SetPet(combatUnitPet_self);
            }
            
            var enemyPet = GameEntity.Arena.EnemyUserInfo.Detail.PetData;
            // An enemy pet is created only when the opponent data carries pet data with a positive
            // id; otherwise the enemy fights without one.
            if (enemyPet != null && enemyPet.Id > 0)
            {//竞技场后端对战对手数据的宠物
                _battlePet_enemy = await BattleFactory.CreateBattlePet(enemyPet.Id, _battlePlayer_enemy);
                var combatUnitPet_enemy = GetCombatUnit<CombatUnitPet>(_battlePet_enemy, PetCfgHelper.CalculatePetBattleInfo(enemyPet), true);
                _combatUnit_enemy.SetPet(combatUnitPet_enemy);
            }
            
        }
        
        /// <summary>
        /// Reused between battles instead of reallocated; keyed by slot, so two entries for the
        /// same slot leave only the last id.
        /// </summary>
        private Dictionary<EquipSlot,int> _enemyEquipDataMap = new Dictionary<EquipSlot,int>();
        
        //竞技场后端对战对手数据
        private void SetEnemyBattlePlayerData()
        {
            // Cleared first so equipment from a previous opponent cannot carry over into slots the
            // new opponent leaves empty.
            _enemyEquipDataMap.Clear();
            foreach (var kv in GameEntity.Arena.EnemyUserInfo.Detail.EquipData)
            {
                _enemyEquipDataMap[(EquipSlot)kv.Key] = kv.Value.Id;
            }
        }
        
        /// <summary>
        /// Units are created before the windows are swapped, so the arena battle window opens once
        /// both sides exist.
        /// </summary>
        protected override async ETTask OnBeforeBattleStartAnim()
        {
            await CreateBattleUnit();
            GameEntity.UICtrl.CloseAllWindow();
            GameEntity.UICtrl.OpenWindow<UIArenaBattleWindow>();
        }

        protected override async ETTask OnStartBattle()
        {
            // Uses the explore-and-arena turn cap from the normal config, so an arena fight ends
            // after that many turns even with both sides alive.
            _battleHelper.StartBattle_1V1_MaxTurnLimit(_combatUnit_self, _combatUnit_enemy,
                NormalCfgHelper.Data.ExploreAndArenaBattleMaxTurnLimit, 0);
        }

        /// <summary>
        /// Characters and combat units are released and their fields nulled before the field object
        /// is destroyed; the lobby windows and EnterArena then run without being awaited.
        /// </summary>
        public override void ExitBattleWorld()
        {
            base.ExitBattleWorld();
            GameEntity.UICtrl.CloseWindow<UIArenaBattleWindow>();
            ResetCamera();
            ReleaseCharacters();
            ReleaseBattleUnit();
            
            Object.Destroy(_obj_battleWorld);
            
            OpenUIAndEnterArena().Coroutine();
        }
        
        /// <summary>
        /// Static, so it can reopen the arena lobby without a battle world instance.
        /// </summary>
        internal static async ETTask OpenUIAndEnterArena()
        {
            GameEntity.UICtrl.OpenWindow<UIBottomWindow>();
            GameEntity.UICtrl.OpenWindow<UIDungeonEntranceWindow>();
            GameEntity.UICtrl.OpenWindow<UITopWindow>();
            await GameEntity.Arena.EnterArena();
        }

        private void ReleaseCharacters()
        {
            ReleaseCharacter(_battlePlayer_self);
            ReleaseCharacter(_battlePlayer_enemy);
            _battlePlayer_self = null;
            _battlePlayer_enemy = null;
        }

        private void ReleaseBattleUnit()
        {
            ReleaseCombatUnit(_combatUnit_self);
            ReleaseCombatUnit(_combatUnit_enemy);
            _combatUnit_self = null;
            _combatUnit_enemy = null;
        }
    }
}
