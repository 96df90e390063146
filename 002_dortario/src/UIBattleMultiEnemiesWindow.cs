/*
 * Battle window for fights against several enemies in the Dungeon2 dungeon type. OnAwake awaits
 * four child elements on their bound nodes and sets the dungeon name. InitUI fills the difficulty,
 * turn counter, progress and speed label from the current challenge level. OnDestroy destroys the
 * same four elements.
 */
using ET;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;

    /// <summary>
    /// 多怪战斗界面
    /// </summary>
    [UIWindowConfigBinding((int)UIWindowEnum.BattleMultiEnemiesWindow)]
    public class UIBattleMultiEnemiesWindow:UIWindow
    {
        [UIViewBinding]
        private uiUIBattleMultiEnemiesWindow ui;

        /// <summary>
        /// Created with the window; each is tied to its node only in OnAwake.
        /// </summary>
        private UIBattleTextEffectItem uiUIBattleTextEffectItem = new UIBattleTextEffectItem();
        private UIBattleTurnItem turnItem = new UIBattleTurnItem();
        private UIBattleBtnSpeedx2Item speedx2BtnItem = new UIBattleBtnSpeedx2Item();
        private UIBattleProgressItem progressItem = new UIBattleProgressItem();
        protected override async ETTask OnAwake()
        {
            await uiUIBattleTextEffectItem.Awake(ui.BattleTextEffectParent.gameObject);
            await turnItem.Awake(ui.UIDungeonTurnItem.gameObject);
            await speedx2BtnItem.Awake(ui.UIBattleBtnSpeedx2Item.gameObject);
            await progressItem.Awake(ui.UIBattleProgressItem.gameObject);

            ui.txtName.SetText(DungeonCfgHelper.GetDungeonName((int)DungeonTypeEnum.Dungeon2));
        }

        protected override void OnDestroy()
        {
            uiUIBattleTextEffectItem.Destroy();
            turnItem.Destroy();
            speedx2BtnItem.Destroy();
            progressItem.Destroy();
        }

        public void InitUI()
        {
            var lv = GameEntity.Dungeon.Dungeon2CombatInfo.curChallengeLv;
            ui.txtDifficulty.SetTextID("Lvl", lv);
            // The turn counter starts at 1 out of the level's turn limit.
            turnItem.UpdateUI(1, DungeonCfgHelper.GetDungeon2MaxTurnLimit(lv));
            int count = DungeonCfgHelper.GetDungeon2MonsterNum(lv);
            // Progress starts at 0 out of the level's monster count.
            progressItem.InitUI(0, count);
            speedx2BtnItem.UpdateUI();
        }
    }
