/*
 * Runs a dungeon battle where the player fights a configured sequence of monsters one after
 * another on a scrolling background. CreateBattleWorld loads the prefab, reads the background and
 * position markers, and spawns the player, boss and pet before opening the multi-enemy window. The
 * start overrides prepare that window, reset to the first monster and build the combat units for a
 * turn-limited 1v1 fight. Each win before the last monster pushes in the next one by reconfiguring
 * the same monster model and combat unit and restarting with the cached turn count. The final win
 * or any loss releases the combat units and defers to the base EndBattle.
 */
using ET;
using Dortario.Framework;
using DarkRoom.Game;
using Dortario.Game.Battle;
using UnityEngine;

public class Dungeon2BattleWorld : BattleWorld
{
    private SpriteRendererRoll bgRoll;
    private CombatUnitCharacter combatUnit_player;
    private CombatUnit combatUnit_monster;
    private BattleFieldPosInfo PosInfo;
    private BattlePlayer player;
    private BattlePet pet;
    private BattleMonster monster;
    private int _curMonsterIndex;
    private int monsterNum;

    public override BattleType BattleType => BattleType.Dungeon2;
    protected override string _scene_battleWorldPath => "Assets/ResBundles/Prefabs/Battle/BattleField/Dungeon2.prefab";
    /// <summary>
    /// Derived only from the sign of the roll's horizontal speed: positive reports Left, negative
    /// Right, zero Still.
    /// </summary>
    public override MoveDir BgMoveDir
    {
        get
        {
            if (bgRoll.SpeedX>0)
                return MoveDir.Left;
            if (bgRoll.SpeedX<0)
                return MoveDir.Right;
            return MoveDir.Still;
        }
    }
    /// <summary>
    /// The setter raises the index-change event only when the value actually differs; writing
    /// _curMonsterIndex directly, as BattleStartAnim does, raises no event.
    /// </summary>
    public int CurMonsterIndex
    {
        get => _curMonsterIndex;
        set
        {
            if (_curMonsterIndex != value)
            {
                _curMonsterIndex = value;
                GameEntity.EventCtrl.TriggerEvent(
                    EventArgsPool.Args1("Dungeon2_CurMonsterIndex_Change",
                        _curMonsterIndex));
            }
        }
    }

    private int CurChallengeLv => GameEntity.Dungeon.Dungeon2CombatInfo.curChallengeLv;

    #region 主流程

    public override async ETTask CreateBattleWorld()
    {
        await base.CreateBattleWorld();
        _tf_battleWorld.localPosition = new Vector3(0, 400, 0);
        await Init();
    }

    /// <summary>
    /// Characters and combat units are released before the prefab instance is destroyed; the lobby
    /// windows are then reopened.
    /// </summary>
    public override void ExitBattleWorld()
    {
        base.ExitBattleWorld();
        GameEntity.UICtrl.CloseWindow<UIBattleMultiEnemiesWindow>();
        ResetCamera();
        ReleaseCharacters();
        ReleaseCombatUnit();
        GameObject.Destroy(_obj_battleWorld);
        GameEntity.UICtrl.OpenWindow<UITopWindow>();
        GameEntity.UICtrl.OpenWindow<UIBottomWindow>();
        GameEntity.UICtrl.OpenWindow<UIDungeonEntranceWindow>();
    }
    #endregion

    #region 初始化
    /// <summary>
    /// Background and position markers must be read before InitCharacters, because the characters
    /// are spawned at PosInfo positions. All windows are closed only after the characters finish
    /// loading.
    /// </summary>
    public async ETTask Init()
    {
        InitBg();
        InitPosInfo();
        SetCamera();
        await InitCharacters();
        GameEntity.UICtrl.CloseAllWindow();
        await GameEntity.UICtrl.OpenWindowAsync<UIBattleMultiEnemiesWindow>();
    }
    #endregion

    #region 背景

    void InitBg()
    {
        Transform bgParentT = _tf_battleWorld.Find("BgParent");
        bgRoll = bgParentT.GetComponent<SpriteRendererRoll>();
    }

    //设置带动画的背景速度
    void BgSetDefaultSpeed()
    {
        BgSetSpeed(DungeonCfgHelper.Const.Dungeon2BgRollSpeed);
    }

    /// <summary>
    /// The requested speed is scaled by the battle speed, e.g. 2 at battle speed 1.5 sets 3.
    /// Character move animations are then refreshed to match the new background state.
    /// </summary>
    void BgSetSpeed(float speed)
    {
        speed *= GameEntity.Battle.BattleSpeed;
        bgRoll.SetSpeedX(speed);
        UpdateCharactersMoveAnim();
    }
    
    void BgSetSpeedWithSize(float speedWithSize)
    {
        speedWithSize *= GameEntity.Battle.BattleSpeed;
        bgRoll.SetSpeedXWithSize(speedWithSize);
        UpdateCharactersMoveAnim();
    }

    /// <summary>
    /// Null-conditional calls let this run before characters exist or after they are released.
    /// </summary>
    void UpdateCharactersMoveAnim()
    {
        player?.UpdateMoveAnim();
        monster?.UpdateMoveAnim();
    }

    #endregion

    #region 相机
    void InitPosInfo()
    {
        Transform tfRolePos = _tf_battleWorld.Find("RolePos");
        Transform tfBossPos = _tf_battleWorld.Find("BossPos");
        PosInfo = new BattleFieldPosInfo();
        PosInfo.RoleBornPos = tfRolePos.Find("RoleBornPos").position;
        PosInfo.RoleIdlePos = tfRolePos.Find("RoleIdlePos").position;
        PosInfo.EnemyBornPos = tfBossPos.Find("BossBornPos").position;
        PosInfo.EnemyBattleIdlePos = tfBossPos.Find("BossBattleIdlePos").position;
    }
    #endregion

    #region 战斗单位
    /// <summary>
    /// The pet's combat unit is attached to the player's unit rather than held in a field here. The
    /// monster's battle info is keyed by challenge level and current monster index.
    /// </summary>
    void CreateBattleUnit()
    {
        combatUnit_player = GetCombatUnit<CombatUnitCharacter>(player, BattleCfgHelper.PlayerBattleInfo);
        if (player.IsOwnedPet)
        {
            CombatUnitPet combatUnit_Pet = GetCombatUnit<CombatUnitPet>(player.m_Pet, PetCfgHelper.GetCurrentPetCombatBattleInfo(),false);
            combatUnit_player.SetPet(combatUnit_Pet);
        }
        combatUnit_monster = GetCombatUnit<CombatUnit>(monster, DungeonCfgHelper.GetDungeon2BossBattleInfo(CurChallengeLv,_curMonsterIndex));
    }

    void ReleaseCombatUnit()
    {
        ReleaseCombatUnit(combatUnit_player);
        ReleaseCombatUnit(combatUnit_monster);
        combatUnit_player = null;
        combatUnit_monster = null;
    }
    #endregion
    
    #region 单位
    
    /// <summary>
    /// The player is created first because CreatePetAsync passes it as the pet's owner. The boss
    /// spawns directly at its battle idle position.
    /// </summary>
    async ETTask InitCharacters()
    {
        await CreatePlayerAsync();
        await CreateBossAsync();
        await CreatePetAsync();
    }
    void ReleaseCharacters()
    {
        ReleaseCharacter(player);
        ReleaseCharacter(pet);
        ReleaseCharacter(monster);
        player = null;
        pet = null;
        monster = null;
    }
    async ETTask CreatePlayerAsync()
    {
        player = await BattleFactory.CreateBattlePlayer(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(),
            GameEntity.DataCtrl.Equip.GetAllDressedEquipIds(), this, PosInfo.RoleBornPos, CharacterDirection.Right);
    }
    
    async ETTask CreatePetAsync()
    {
        if (!GameEntity.DataCtrl.Pet.IsUsingPet)
            return;
        pet = await BattleFactory.CreateBattlePet(GameEntity.DataCtrl.Pet.UsingPetCfgId, player);
    }
    
    async ETTask CreateBossAsync()
    {
        monster = await BattleFactory.CreateBattleMonster(DungeonCfgHelper.GetDungeon2BossMonsterID(CurChallengeLv,_curMonsterIndex), this,
            PosInfo.EnemyBattleIdlePos, CharacterDirection.Left);
    }
    #endregion

    #region 战斗

    /// <summary>
    /// monsterNum is read per challenge level; with 3, indices 0, 1 and 2 are fought, the last
    /// counting as the boss. The index is reset through the field, so no change event fires here.
    /// </summary>
    protected override async ETTask BattleStartAnim()
    {
        monsterNum = DungeonCfgHelper.GetDungeon2MonsterNum(CurChallengeLv);
        _curMonsterIndex = 0;
        await monster.ChangeMonster(DungeonCfgHelper.GetDungeon2BossMonsterID(CurChallengeLv,_curMonsterIndex));
        monster.ChangePos(PosInfo.EnemyBattleIdlePos);
        monster.Show();
        monster.UpdateMoveAnim();

        player.ChangePos(PosInfo.RoleBornPos);
        await player.MoveByDuration(PosInfo.RoleIdlePos, CombatConst.Duration_PlayerApear,true);
    }

    /// <summary>
    /// Relies on Init having already awaited the opening of this window.
    /// </summary>
    protected override async ETTask OnBeforeBattleStartAnim()
    {
        GameEntity.UICtrl.GetOpenWindow<UIBattleMultiEnemiesWindow>().InitUI();
    }
    
    protected override async ETTask OnStartBattle()
    {
        CreateBattleUnit();
        int turnLimit = DungeonCfgHelper.GetDungeon2MaxTurnLimit(CurChallengeLv);
        _battleHelper.StartBattle_1V1_MaxTurnLimit(combatUnit_player, combatUnit_monster,turnLimit);
    }

    /// <summary>
    /// With monsterNum 3, a win at index 2 ends the battle, while wins at 0 or 1 push the next
    /// monster. A monsterNum of 0 or 1 ends the battle on the first win.
    /// </summary>
    public override async ETTask EndBattle(BattleResult result)
    {
        if (result == BattleResult.PlayerWin)
        {
            if (_curMonsterIndex >= monsterNum - 1)
            {
                ReleaseCombatUnit();
                await base.EndBattle(result);
            }
            else
            {
                await PushAndStartBattle();
            }
        }
        else
        {
            ReleaseCombatUnit();
            await base.EndBattle(result);
        }
    }

    private async ETTask PushAndStartBattle()
    {
        //保存当前回合数
        int cachedTurn = _battleHelper.CurrentTurn;
        // The same turn limit is passed to the restart along with cachedTurn.
        int turnLimit = DungeonCfgHelper.GetDungeon2MaxTurnLimit(CurChallengeLv);
        // Incremented through the property so the index-change event is raised.
        CurMonsterIndex++;
        // True only for the last index in the sequence.
        bool isBoss = _curMonsterIndex == monsterNum-1;
        //先把老的monster的战斗数据清掉
        combatUnit_monster.ChangeBattleInfo(DungeonCfgHelper.GetDungeon2BossBattleInfo(CurChallengeLv,_curMonsterIndex));
        // The same combat unit object is reused for the new monster; the player's unit is left as
        // it is.
        combatUnit_monster.ResetCombatData();
        // 跳过战斗 只改变怪物的信息 并设置模型位置
        if (IsSkipBattle)
        {
            await monster.ChangeMonster(DungeonCfgHelper.GetDungeon2BossMonsterID(CurChallengeLv,_curMonsterIndex));
            // In skip mode the model stays at the born position, with no push movement or
            // background scroll.
            monster.ChangePos(PosInfo.EnemyBornPos);
            monster.Show();
        }
        else
        {
            await monster.ChangeMonster(DungeonCfgHelper.GetDungeon2BossMonsterID(CurChallengeLv,_curMonsterIndex));
            monster.ChangePos(PosInfo.EnemyBornPos);
            monster.Show();
            // The background scrolls while the monster approaches and is stopped at zero once it
            // reaches its idle position.
            BgSetDefaultSpeed();
            if (isBoss)
            {
                // The boss gets this window, which is not awaited, instead of the fixed delay used
                // for other monsters.
                GameEntity.UICtrl.OpenWindow<UIDungeonBossComingWindow>();
            }
            else
            {
                //2025.2.17 默认怪物间隔都一样，如果之后调整的话再将时长表现为配置
                await new WaitForSeconds(CombatConst.Duration_Delay_BeforeBossApear);
            }

            await monster.MoveByDuration(PosInfo.EnemyBattleIdlePos,
                CombatConst.Duration_Dungeon2_Push);
            BgSetSpeed(0);
        }
        // Restarts the 1v1 fight from the cached turn instead of a fresh count.
        _battleHelper.StartBattle_1V1_MaxTurnLimit(combatUnit_player, combatUnit_monster,turnLimit,cachedTurn);
    }
    #endregion
}
