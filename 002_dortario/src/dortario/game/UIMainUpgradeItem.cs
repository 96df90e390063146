/*
 * The main-screen Upgrades button. It is shown only when the TerrainUpgradeItems system is
 * unlocked, and a press opens the upgrades window with the IDs of the current terrain's remaining
 * upgrades. Its red dot is enabled while any upgrade remains and is given the lowest coin cost
 * among them. The red dot is recomputed on awake, in OnBeforeShow, and on each
 * Event_OnTerrainUpgradeAdded. The unlock event re-reads the unlock state.
 */
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class UIMainUpgradeItem : UIElement
    {
        [UIViewBinding]
        uiUIMainUpgradeItem ui;
        
        protected override async ETTask OnAwake()
        {
            ui.Upgrades_Button.onClick.AddListener(OnClickUpgrades);
            UpdateShowStatus();
        }

        public async ETTask OnBeforeShow()
        {
            UpdateRedDot();
        }
        
        protected override void OnDestroy()
        {
        }

        void UpdateRedDot()
        {
            // Starting at double.MaxValue guarantees the first config replaces it. For remaining
            // costs 500, 120 and 300, the result is 120.
            var minCost = double.MaxValue;

            // 如果没有升级项，则隐藏所有的红点
            var remainUpgrade = TerrainCfgHelper.GetRemainTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId);
            if (remainUpgrade.Count == 0)
            {
                // Only the enable flag changes here. UpdateCost is skipped, and the refresh at the
                // end still runs.
                ui.RedDot.EnableRedDot = false;
            }
            else
            {
                ui.RedDot.EnableRedDot = true; // 有升级项，刷新红点数值
                foreach (var upgradeId in remainUpgrade)
                {
                    var config = TerrainCfgHelper.GetTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId, upgradeId);
                    if (minCost > config.NeedCoin)
                    {
                        minCost = config.NeedCoin;
                    }
                }
                ui.RedDot.UpdateCost(CurrencyEnum.Coin, minCost);
            }
            // Runs in both branches, so the red dot re-evaluates the coin balance against the cost
            // it holds.
            ui.RedDot.UpdateRedDot(CurrencyEnum.Coin); // 通知刷新货币和消耗
        }
        
        void UpdateShowStatus()
        {
            SetActivatedState(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.TerrainUpgradeItems));
        }

        void OnClickUpgrades()
        {
            var terrain = GameEntity.Terrain;
            var upgradeIds = TerrainCfgHelper.GetRemainTerrainUpgrades(terrain.CurrentTerrainId);
            // The remaining ID list is passed as the window's single argument, wrapped in an
            // object array.
            GameEntity.UICtrl.OpenWindow<UITerrainUpgradesWindow>(new object[] { upgradeIds });
        }
        
        [EventBinding("Event_OnTerrainUpgradeAdded")]
        void OnTerrainUpgradeAdded(BaseEventArgs args)
        {
            UpdateRedDot();
        }
        
        [SystemStatusEventBinding(SystemIDEnum.TerrainUpgradeItems)]
        void OnSystemUnlock(BaseEventArgs args)
        {
            // Re-reads the unlock state rather than forcing the entry on.
            UpdateShowStatus();
        }
    }
}
