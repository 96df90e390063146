/*
 * Battle speed toggle: a click switches between double speed and the reset speed, and the label
 * shows the current speed, such as x2. Whether double speed is open is decided once in OnAwake by
 * comparing progress with a configured unlock chapter and level.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

    public class UIBattleBtnSpeedx2Item : UIElement
    {
        [UIViewBinding]
        private uiUIBattleBtnSpeedx2Item ui;

        private bool isUnlockSpeedx2;
        private int unlockSpeedx2Chapter;
        private int unlockSpeedx2Lv;
        protected override async ETTask OnAwake()
        {
            ui.btn.AddListener(OnClick);
            InitIsUnlockSpeedx2();
        }

        protected override void OnDestroy()
        {

        }
        public void UpdateUI()
        {
            ui.txt.SetText("x"+GameEntity.Battle.BattleSpeed);
        }

        private void InitIsUnlockSpeedx2()
        {
            int maxID = TerrainCfgHelper.GetMaxUnlockedMainTerrainId();
            // Config array holds the chapter at index 0 and the level at index 1.
            int[] terrain = NormalCfgHelper.Data.DungeonSpeedx2UnlockTerrain;
            unlockSpeedx2Chapter = terrain[0];
            unlockSpeedx2Lv = terrain[1];
            int currentID = TerrainCfgHelper.GetTerrainIdByChaperAndLv(unlockSpeedx2Chapter, unlockSpeedx2Lv);
            // Unlocked when the highest unlocked main terrain id is at least the id of the
            // configured terrain.
            isUnlockSpeedx2 = maxID >= currentID;
        }
        private void OnClick()
        {
            // Resetting works even when locked; only the move to double speed is checked, with a
            // lock tip naming the chapter and level.
            if (GameEntity.Battle.BattleSpeed == 2)
            {
                GameEntity.Battle.ResetBattleSpeed();
            }

            else
            {
                if (!isUnlockSpeedx2)
                {
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("locktips_2", unlockSpeedx2Chapter, unlockSpeedx2Lv), 600f, 700f, 1f, false);
                    return;
                }
                GameEntity.Battle.SetBattleSpeed(2);
            }
            UpdateUI();
        }
    }
