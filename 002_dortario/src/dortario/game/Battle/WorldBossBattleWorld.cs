/*
 * Runs a world-boss fight inside the shared battle framework. CreateBattleWorld loads the prefab
 * scene and raises it to local y 500. It reads the boss id and turn limit for the current
 * activity, builds background, positions, camera, characters and the HP-bar window, then
 * subscribes to the "WorldBoos_ADBuff_Watch" event. The fight begins only when that event arrives
 * with a bool: combat units are built, scaled when it is true, and StartBattle walks the player in
 * and starts a 1v1 battle capped at the turn limit. EndBattle stores the damage dealt to the boss,
 * and ExitBattleWorld tears everything down and reopens the main windows.
 */
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using System;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public class WorldBossBattleWorld : BattleWorld
    {
        /// <summary>
        /// Boss monster id and maximum turn count for the current activity, both read in Init
        /// before any character or window uses them.
        /// </summary>
        private int monsterId;
        private int turnLimit;

        /// <summary>
        /// Combat units built by CreateCombatUnit when the buff event fires; null before that and
        /// after ReleaseCombatUnit, so EndBattle relies on a battle having started.
        /// </summary>
        private CombatUnitCharacter combatUnit_player;
        private CombatUnitWorldBoss combatUnit_monster;


        public override BattleType BattleType => BattleType.WorldBoss;
        public BattlePlayer player { get; private set; }
        public BattlePet pet { get; private set; }
        public BattleMonster monster { get; private set; }
        public BattleFieldPosInfo PosInfo { get; private set; }
        protected override string _scene_battleWorldPath => "Assets/ResBundles/Prefabs/Battle/BattleField/WorldBoss.prefab";

        public override async ETTask CreateBattleWorld()
        {
            await base.CreateBattleWorld();
            _tf_battleWorld.localPosition = new Vector3(0, 500, 0);

            // Init looks up children of _tf_battleWorld, so it waits for the base creation to
            // finish.
            await Init();

            //事件
            GameEntity.EventCtrl.AddListener("WorldBoos_ADBuff_Watch", OnADBuffWatch);
        }

        public override void ExitBattleWorld()
        {
            base.ExitBattleWorld();

            //界面
            GameEntity.UICtrl.CloseWindow<UIBattleHPBarWindow>();

            //资源
            ResetCamera();
            // Characters are released before their combat units, and both release methods null
            // their references afterwards.
            ReleaseCharacters();
            ReleaseCombatUnit();
            UnityEngine.GameObject.Destroy(_obj_battleWorld);

            //音频
            GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.ArenaBattleBGM, MainTabEnum.Terrain);

            //事件
            GameEntity.EventCtrl.RemoveListener("WorldBoos_ADBuff_Watch", OnADBuffWatch);

            // Fire-and-forget: the main windows open in sequence without blocking the exit.
            OpenMainWindowsAsync().Coroutine();
        }

        public async ETTask Init()
        {
            // 读cnf表
            monsterId = WorldBossCfgHelper.GetActivityMonsterId(GameEntity.DataCtrl.WorldBoss.CurActivityId);
            turnLimit = WorldBossCfgHelper.GetActivityTurnLimit(GameEntity.DataCtrl.WorldBoss.CurActivityId);

            // 初始化场景
            SetBg();
            // InitPosInfo must precede InitCharacters, since player and boss spawn at PosInfo
            // positions.
            InitPosInfo();
            SetCamera();
            await InitCharacters();

            // 生成界面

            GameEntity.UICtrl.CloseAllWindow();
            (await GameEntity.UICtrl.OpenWindowAsync<UIBattleHPBarWindow>()).SetName(MonsterCfgHelper.GetMonsterName(this.monsterId)).SetTurnLimit(this.turnLimit).ShowChest(true).ShowSkipBtn(false, BattleType.WorldBoss);
        }

        void SetBg()
        {
            var bg = _tf_battleWorld.Find("Bg");
            foreach (var item in bg.GetComponentsInChildren<SpriteRenderer>())
            {
                item.SetSpritePath(WorldBossCfgHelper.GetActivityBattleBgPath(GameEntity.DataCtrl.WorldBoss.CurActivityId));
            }

            var tf_bgSpine = bg.Find("BgSpine");
            var sk_bgSpine = tf_bgSpine.GetComponent<SkeletonAnimation>();
            var dataAsset = WorldBossCfgHelper.GetActivityBattleBgSpinePath(GameEntity.DataCtrl.WorldBoss.CurActivityId);
            // An activity without a spine background gives a null or empty path, which hides the
            // BgSpine object and skips loading and playing its animation.
            if (string.IsNullOrEmpty(dataAsset))
            {
                sk_bgSpine.gameObject.SetActive(false);
                return;
            }
            sk_bgSpine.SetDataAsset(dataAsset, "default");
            sk_bgSpine.Play("idle", 0, true);
        }


        void InitPosInfo()
        {
            var tf_rolepos = _tf_battleWorld.Find("RolePos");
            var tf_bosspos = _tf_battleWorld.Find("BossPos");
            // Only four of the seven BattleFieldPosInfo fields are filled; the three explore
            // positions stay Vector3.zero. Transform.Find returns null for a missing child, which
            // would throw here.
            PosInfo = new BattleFieldPosInfo()
            {
                RoleBornPos = tf_rolepos.Find("RoleBornPos").position,
                RoleIdlePos = tf_rolepos.Find("RoleIdlePos").position,
                EnemyBornPos = tf_bosspos.Find("BossBornPos").position,
                EnemyBattleIdlePos = tf_bosspos.Find("BossBattleIdlePos").position,
            };
        }

        void CreateCombatUnit(bool isADBuff)
        {
            //玩家
            BattleInfo playerInfo = BattleCfgHelper.PlayerBattleInfo;
            // With the ad buff, HP and ATK are multiplied by configured factors; e.g. Hp 1000 with
            // an HPFactor of 1.5 becomes 1500.
            if(isADBuff)
            {
                playerInfo.SetValueByAttribute(BattleAttributeEnum.HP, playerInfo.Hp * WorldBossCfgHelper.Const.HPFactor);
                playerInfo.SetValueByAttribute(BattleAttributeEnum.ATK, playerInfo.Atk * WorldBossCfgHelper.Const.ATKFactor);
            }
            this.combatUnit_player = GetCombatUnit<CombatUnitCharacter>(player, playerInfo, true);
            // The pet combat unit is built only when the player owns a pet, and is attached to the
            // player unit rather than stored in a field.
            if (player.IsOwnedPet)
            {
                var combatUnit_pet = GetCombatUnit<CombatUnitPet>(player.m_Pet, PetCfgHelper.GetCurrentPetCombatBattleInfo(), false);
                this.combatUnit_player.SetPet(combatUnit_pet);
            }
            //怪物
            BattleInfo monsterInfo = WorldBossCfgHelper.GetBossBattleInfo(GameEntity.DataCtrl.WorldBoss.CurActivityId, 1);
            this.combatUnit_monster = GetCombatUnit<CombatUnitWorldBoss>(monster, monsterInfo, false);
        }

        void ReleaseCombatUnit()
        {
            ReleaseCombatUnit(this.combatUnit_player);
            ReleaseCombatUnit(this.combatUnit_monster);
            this.combatUnit_player = null;
            this.combatUnit_monster = null;
        }

        void ResetCombatUnit()
        {
            this.combatUnit_player.ResetCombatData();
            this.combatUnit_monster.ResetCombatData();
        }

        async ETTask InitCharacters()
        {
            // Order matters: CreatePetAsync passes this.player, so the player must exist first.
            await CreatePlayerAsync();
            await CreateBossAsync();
            await CreatePetAsync();
        }

        async ETTask CreatePlayerAsync()
        {
            this.player = await BattleFactory.CreateBattlePlayer(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(), GameEntity.DataCtrl.Equip.GetAllDressedEquipIds()
                , this, PosInfo.RoleBornPos, CharacterDirection.Right);
        }

        async ETTask CreatePetAsync()
        {
            //如果拥有宠物且出战
            if (!GameEntity.DataCtrl.Pet.IsUsingPet)
            {
                // With no pet in use, pet stays null.
                return;
            }
            this.pet = await BattleFactory.CreateBattlePet(GameEntity.DataCtrl.Pet.UsingPetCfgId, this.player);
        }

        async ETTask CreateBossAsync()
        {
            // Monster 1002 gets direction -1 and every other monster 1; monster 1003 is also
            // scaled to 0.7 on x and y.
            CharacterDirection direction = (CharacterDirection)(this.monsterId == 1002 ? -1 : 1);
            this.monster = await BattleFactory.CreateBattleMonster(this.monsterId, this, PosInfo.EnemyBattleIdlePos, direction);
            if (this.monsterId == 1003)
            {
                monster.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            }
        }

        void ReleaseCharacters()
        {
            this.ReleaseCharacter(player);
            this.ReleaseCharacter(pet);
            this.ReleaseCharacter(monster);
            player = null;
            pet = null;
            monster = null;
        }

        protected override async ETTask OnBeforeBattleStartAnim()
        {
            GameEntity.UICtrl.GetOpenWindow<UIBattleHPBarWindow>().ResetUI();
            GameEntity.UICtrl.OpenWindow<UIWorldBossBuffWindow>();
        }

        /// <summary>
        /// The start animation and start hook do nothing here; the fight is started by the buff
        /// event through StartBattle.
        /// </summary>
        protected override async ETTask BattleStartAnim()
        {
        }

        protected override async ETTask OnStartBattle()
        {
        }
        public override async ETTask EndBattle(BattleResult result)
        {
            // Records damage as the lost HP fraction: a boss left at 0.25 stores 0.75. The
            // incoming result is ignored and base always receives PlayerWin.
            GameEntity.WorldBoss.SetBossCombatInfo(combatUnit_monster.HPBarID, 1 - combatUnit_monster.CurrentHPPrecent, this._battleHelper.CurrentTurn);
            await base.EndBattle(BattleResult.PlayerWin);
        }

        private void OnADBuffWatch(BaseEventArgs args)
        {
            EventArgsOne<bool> args_temp = args as EventArgsOne<bool>;
            // Arguments of any other type are ignored, so no battle starts.
            if (args_temp != null)
            {
                bool isADBuff = args_temp.param1;
                CreateCombatUnit(isADBuff);

                StartBattle().Coroutine();
            }
        }

        async ETTask StartBattle()
        {
            this.monster.Show();
            this.monster.UpdateMoveAnim();
            this.player.Show();
            this.player.ChangePos(PosInfo.RoleBornPos);
            // The player appears at RoleBornPos and walks to RoleIdlePos over
            // CombatConst.Duration_PlayerApear before turns begin.
            await player.MoveByDuration(PosInfo.RoleIdlePos, CombatConst.Duration_PlayerApear, true);
            this._battleHelper.StartBattle_1V1_MaxTurnLimit(combatUnit_player, combatUnit_monster, turnLimit, 0);
        }

        internal static async ETTask OpenMainWindowsAsync()
        {
            // Each window is awaited, so they open strictly in this order.
            await GameEntity.UICtrl.OpenWindowAsync<UITopWindow>();
            await GameEntity.UICtrl.OpenWindowAsync<UIBottomWindow>();
            await GameEntity.UICtrl.OpenWindowAsync<MainWindow>();
            await GameEntity.UICtrl.OpenWindowAsync<UIAdBubbleWindow>();
            await GameEntity.UICtrl.OpenWindowAsync<UIWorldBossMainWindow>();
        }
    }
}
