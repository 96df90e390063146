/*
 * Drives the idle-income entry button on the main screen. Awake hides it, binds the click to open
 * the income window, shows it only if the system is unlocked, and fills it once by calling the
 * event handler directly. The unlock event and the income, claim and level-change events re-run
 * those same steps. The button animation, level label and income text are all recomputed from
 * shared game state; the button keeps no state of its own.
 */
using ET;
using Google.Protobuf.Collections;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using Spine.Unity;

public class UIAFKIncomeBtn : UIElement
{
    [UIViewBinding]
    private uiUIAFKIncomeBtn ui;

    protected override async ETTask OnAwake()
    {
        // Hidden first so the button never appears before the unlock check below sets its real
        // visibility.
        ui.SetActive(false);
        ui.btn_ButtonPress.AddListener(OnClickBtn);
        CheckShow();
        // A null argument runs the same full refresh the bound events trigger, so the animation
        // and both texts are filled on awake without waiting for an event.
        OnAFKIncomeChange(null);
    }

    protected override void OnDestroy()
    {
        
    }
    private void CheckShow()
    {
        bool isOpen = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Afkincome);
        ui.SetActive(isOpen);
    }

    private void UpdateBtn()
    {
        bool isFull = GameEntity.BattleAFKIncome.IsFull();
        bool canGet = GameEntity.BattleAFKIncome.CanGetReward();

        // Full wins over claimable: a full store plays action_03 whatever canGet is, otherwise
        // action_02 when claimable and action_01 when not. The red point follows only the full
        // state.
        if (isFull)
        {
            ui.btn_SkeletonGraphic.Play("action_03");
        }
        else
        {
            ui.btn_SkeletonGraphic.Play(canGet ? "action_02": "action_01");
        }
        ui.redPoint.SetActive(isFull);
    }

    private void UpdateLevel()
    {
        var (chapter, levelId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        // With chapter 3 and level 12 passed, the argument is "3-12".
        ui.curLevel.SetTextID("UIIdleWindow_5", $"{chapter}-{levelId}");
    }

    private void UpdateIncome()
    {
        var (chapter, levelId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        var afkFixedProp = BattleAFKIncomeCfgHelper.GetAFKFixedProp(chapter, levelId);
        double[] coinReward = afkFixedProp.Item2;

        // Only the first coin entry is shown, and a null array shows 0. For example, an entry of
        // 1500 with an AFK time of 60 reads as the formatted 1500 followed by "/60min".
        ui.incomeTxt.SetText($"{UnitUtils.ConvertCurrencyFormatDynamic(coinReward?[0] ?? 0, false, false)}/{BattleAFKIncomeCfgHelper.GetAFKTime()}min");
    }

    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UIAFKIncomeWindow>();
    }

    [SystemStatusEventBinding(SystemIDEnum.Afkincome)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        // Visibility is checked again on status change, so the button can appear while the screen
        // stays open.
        CheckShow();
    }

    [EventBinding(GameEventDefines.Event_AFKIncome_OnPropAdd)]
    [EventBinding(GameEventDefines.Event_AFKIncome_OnPropGet)]
    [EventBinding(GameEventDefines.Battle_Lv_Change)]
    private void OnAFKIncomeChange(BaseEventArgs args)
    {
        UpdateBtn();
        UpdateLevel();
        UpdateIncome();
    }

    [EventBinding(GameEventDefines.Battle_Click_FightBtn)]
    private void OnBattleStart(BaseEventArgs args)
    {
    }

    [EventBinding(GameEventDefines.Battle_End)]
    private void OnBattleEnd(BaseEventArgs args)
    {
    }
}
