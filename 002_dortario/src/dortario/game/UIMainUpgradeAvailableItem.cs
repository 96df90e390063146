/*
 * A pop-up that suggests the cheapest remaining terrain upgrade for the current scene once the
 * player's coins cover it. Each Event_Money_Change runs ShowUpgradeItem, which picks that upgrade
 * and hides the widget if it is unaffordable. Otherwise, if the widget is hidden, it pops in with
 * a scale tween and InitView fills in the icon, title, description and cost. Pressing the button
 * spends the coins and adds the upgrade. The success event shrinks and hides the widget, then
 * fires Event_Money_Change again so the next cheapest upgrade can appear. A terrain load does the
 * same without the tween. Nothing shows until guide group 1 is complete or the guide was skipped,
 * or while on an activity terrain.
 */
using DG.Tweening;
using Dortario.PB;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class UIMainUpgradeAvailableItem : UIElement
    {
        [UIViewBinding]
        uiUIMainUpgradeAvailableItem ui;

        /// <summary>
        /// The upgrade currently offered. It is null before the first show and right after a
        /// purchase, so a second press before the hide finishes buys nothing.
        /// </summary>
        private Data_TerrainUpgrade upgradeItemConfig = null;

        /// <summary>
        /// Guide gate shared by the show and hide paths. If it is false, neither path touches the
        /// widget.
        /// </summary>
        private bool IsActive => GameEntity.DataCtrl.Guide.IsGroupComplete(1) ||
                                 GameEntity.GuideCtrl.IsJumpGuide;

        protected override async ETTask OnAwake()
        {
            ui.Button_ButtonPress.onClick.AddListener(OnClickUpgradeButton);
            // Starts hidden, so the first ShowUpgradeItem call below passes its activeSelf check
            // and can pop in. The null args are fine because the handler never reads them.
            gameObject.SetActive(false);
            ShowUpgradeItem(null);
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// 初始化展示界面
        /// </summary>
        /// <param name="upgradeItemConfig"></param>
        public void InitView(Data_TerrainUpgrade upgradeItemConfig)
        {
            this.upgradeItemConfig = upgradeItemConfig;

            // A null config only clears the stored field. The labels and icons keep whatever they
            // showed last.
            if (upgradeItemConfig == null)
            {
                return;
            }

            // 左侧图标
            ui.UpgradeIcon.SetSpritePath(TerrainCfgHelper.GetTerrainUpgradeIconPath(upgradeItemConfig.UpgradeId));
            // 右下角图标
            ui.UpgradeSubIcon.SetSpritePath(TerrainCfgHelper.GetTerrainUpgradeType(upgradeItemConfig.Type).SubIconPath);
            // 名字
            if (upgradeItemConfig.Type != TerrainUpgradeType.HireNewEmployee)
            {
                ui.TitleText.SetTextID(upgradeItemConfig.Name);
            }
            else
            {
                // For hiring upgrades, Params_1 holds the employee ID (cast to int). The
                // employee's name is shown as plain text instead of the config's Name text ID.
                var empName = EmployeeCfgHelper.GetEmployeeName((int)upgradeItemConfig.Params_1);
                ui.TitleText.SetText(empName);
            }
            // 描述
            ui.DetailText.SetText(upgradeItemConfig.GetDesc());
            // 解锁花费
            ui.CurrencyCount.SetCurrencyCountText(upgradeItemConfig.NeedCoin);
        }

        /// <summary>
        /// 升级按钮
        /// </summary>
        private void OnClickUpgradeButton()
        {
            // Copied to a local so the field can be cleared before AddUpgrade while the ID is
            // still available.
            var config = upgradeItemConfig;
            if (config == null)
            {
                return;
            }

            // If CostProps returns false, nothing is spent and the config stays set, so the player
            // can press again once they have enough coins.
            if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin, config.NeedCoin))
            {
                return;
            }

            // Cleared before adding the upgrade so that any further presses during the hide tween
            // return early at the null check.
            upgradeItemConfig = null;
            GameEntity.Terrain.AddUpgrade(config.UpgradeId);
        }
        
        /// <summary>
        /// 选择展示提醒ICON
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("Event_Money_Change")]
        void ShowUpgradeItem(BaseEventArgs args)
        {
            // With the guide incomplete or on an activity terrain, the widget is left exactly as
            // it is.
            if (!IsActive ||
                GameEntity.Terrain.IsActivityTerrain)
            {
                return;
            }

            var currSceneId = GameEntity.DataCtrl.TerrainData.CurrentScene;
            var needMinCostId = TerrainCfgHelper.GetRemainMinCostTerrainUpgradeId(currSceneId);
            // A negative ID means the scene has no remaining upgrade. The widget keeps its current
            // visibility.
            if (needMinCostId < 0)
            {
                return;
            }

            var upgradeConfig = TerrainCfgHelper.GetTerrainUpgrade(currSceneId, needMinCostId);
            // Unaffordable means an instant hide with no tween. For example, holding 90 coins
            // against a cheapest cost of 120 hides it.
            if (!GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, upgradeConfig.NeedCoin))
            {
                gameObject.SetActive(false);
                return;
            }

            // Once visible, later money changes return here, so the pop-in plays only once and the
            // shown config is not replaced until the widget is hidden again.
            if (gameObject.activeSelf)
            {
                return;
            }
            gameObject.SetActive(true);

            // Scale restarts from zero, then grows to full size over 0.3 seconds with OutBack
            // easing, which briefly overshoots before settling.
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
            InitView(upgradeConfig);
        }

        /// <summary>
        /// 隐藏出现升级提醒
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("Event_OnTerrainUpgradeAdded_Succ")]
        void HideUpgradeItem(BaseEventArgs args)
        {
            if (!IsActive ||
                GameEntity.Terrain.IsActivityTerrain)
            {
                return;
            }
            // Shrinks over 0.3 seconds. Only after the tween completes is the widget deactivated
            // and Event_Money_Change fired. Deactivating first lets the re-check pass the
            // activeSelf test and offer the next upgrade.
            transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack).OnComplete(() => 
            {
                gameObject.SetActive(false);
                GameEntity.EventCtrl.TriggerEvent("Event_Money_Change");
            });
        }
        
        /// <summary>
        /// 当场景发生变化的时候，隐藏升级提示
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("LoadTerrain_OnLoadDone")]
        void OnTerrainChange(BaseEventArgs args)
        {
            // Hides at once without a tween. The money-change re-trigger then evaluates the newly
            // loaded scene's upgrades.
            gameObject.SetActive(false);
            GameEntity.EventCtrl.TriggerEvent("Event_Money_Change");
        }
    }
}
