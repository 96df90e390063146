/*
 * Drives the boss health-bar overlay shown during a battle, together with its turn counter, skip
 * button, speed button and text effects. OnAwake awaits each child item in turn and OnDestroy
 * destroys them. Public setters return the window so callers can chain them. Health changes arrive
 * through the Battle_BossHP_Change event, which updates a two-slider bar, where the top slider
 * jumps and the bottom one trails, plus the bar-count and chest texts.
 */
using ET;
using Dortario.PB;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game.Battle
{
    [UIWindowConfigBinding(149)]
    public class UIBattleHPBarWindow : UIWindow
    {
        [UIViewBinding] private uiUIBattleHPBarWindow ui;
        private UIBattleTextEffectItem uiUIBattleTextEffectItem = new UIBattleTextEffectItem();
        private UIBattleTurnItem turnItem = new UIBattleTurnItem();
        private UIBattleBtnSkipItem skipBtnItem = new UIBattleBtnSkipItem();
        private UIBattleBtnSpeedx2Item speedx2BtnItem = new UIBattleBtnSpeedx2Item();
        private int lastHpBarID;

        protected override async ETTask OnAwake()
        {
            await uiUIBattleTextEffectItem.Awake(ui.BattleTextEffectParent.gameObject);
            await turnItem.Awake(ui.UIBattleTurnItem.gameObject);
            await skipBtnItem.Awake(ui.UIBattleBtnSkipItem.gameObject);
            await speedx2BtnItem.Awake(ui.UIBattleBtnSpeedx2Item.gameObject);
        }

        protected override void OnDestroy()
        {
            uiUIBattleTextEffectItem.Destroy();
            turnItem.Destroy();
            skipBtnItem.Destroy();
            speedx2BtnItem.Destroy();
        }

        /// <summary>
        /// Puts the bar back to one full bar with no animation, which also sets lastHpBarID to 1,
        /// so the next event compares against that.
        /// </summary>
        public UIBattleHPBarWindow ResetUI()
        {
            UpdateHPBar(1, 1, false);
            UpdateChestCount(1);
            turnItem.ResetUI();
            speedx2BtnItem.UpdateUI();
            return this;
        }

        public UIBattleHPBarWindow SetTurnLimit(int turnLimit)
        {
            turnItem.SetTurnLimit(turnLimit);
            return this;
        }

        public UIBattleHPBarWindow ShowSkipBtn(bool isShow, BattleType battleType)
        {
            skipBtnItem.SetActivatedState(isShow);
            skipBtnItem.SetData(battleType);
            return this;
        }

        public UIBattleHPBarWindow SetName(string name)
        {
            ui.txtName.SetText(name);
            return this;
        }

        public UIBattleHPBarWindow ShowChest(bool isShow)
        {
            ui.ChestNode.SetActive(isShow);
            return this;
        }

        /// <summary>
        /// hpBarID is the number of bars shown as "x{n}"; hpPercent is the fill of the current bar,
        /// used as a 0 to 1 slider value.
        /// </summary>
        private void UpdateHPBar(int hpBarID, double hpPercent, bool showAnim = false)
        {
            ui.txtHPBarID.SetText($"x{hpBarID}");
            
            if (!showAnim)
            {
                ui.SliderBottom.SetValue((float)hpPercent);
                ui.SliderTop.SetValue((float)hpPercent);
            }
            else
            {
                // The top slider always jumps straight to the new value; only the bottom one
                // animates, leaving a trailing strip for the lost health.
                ui.SliderTop.SetValue((float)hpPercent);
                // 如果血条数量和上次刷新不一致了 那么message一定是0
                // 但是问题是还存在意外情况 动画不会播放一致
                if (hpBarID != lastHpBarID)
                {
                    // When the bar count changed, the bottom slider restarts from full so the
                    // trail shows damage on the new bar instead of sliding from the old bar's
                    // level.
                    ui.SliderBottom.SetValue(1);
                }
                // The tween length shrinks with battle speed: at speed 2 it lasts 0.5 / 2 = 0.25
                // seconds.
                ui.SliderBottom.DOValue((float)hpPercent, 0.5f / GameEntity.Battle.BattleSpeed);
            }
            lastHpBarID = hpBarID;
        }
        
        private void UpdateChestCount(int count)
        {
            ui.txtChestCount.SetText($"{count}");
        }

        [EventBinding("Battle_BossHP_Change")]
        private void OnBossHPChange(BaseEventArgs args)
        {
            // Events whose arguments are not an int and a double pair are ignored.
            if (args is EventArgsTwo<int, double> ea)
            {
                var hpBarID = ea.param1;
                var hpPercent = ea.param2;
                UpdateHPBar(hpBarID, hpPercent, true);
                // The chest count shown is the same number as the remaining bar count.
                UpdateChestCount(hpBarID);
            }
        }
    }
}
