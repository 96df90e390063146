/*
 * Drives the main-screen saving-pot entry, shown while the SavingPot system is unlocked. Before
 * the pot opens it shows the time left until opening, and once open it marks when the diamonds are
 * full. Every bound event, including a language change, reruns the full `RefreshUI`, which resets
 * the text, the countdown and the layout. A click opens the terrain-upgrade window while the pot
 * is open; otherwise it shows a tip containing the time until opening.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainSavingPotItem : UIElement
{
    [UIViewBinding] private uiUIMainSavingPotItem ui;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(OnBtnClick);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        
    }
    
    private void RefreshUI()
    {
        SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
        // The full marker requires the pot to be open, so a pot that is not yet open never shows
        // it.
        bool isFull = savingPotDataService.IsOpen() && savingPotDataService.IsDiamondFull();
        bool isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SavingPot);
        ui.gameObject.SetActive(isSystemUnlock);
        ui.imgIsFull.SetActive(isFull);
        // The text id is reapplied on each refresh, which is how `Event_Change_Language` updates
        // the bubble wording.
        ui.Desc_MyText.SetTextID("Common_62");
        RefreshCountDown();
        // 手动更新布局
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Desc_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bubble_Image.rectTransform);
    }

    /// <summary>
    /// 刷新倒计时
    /// </summary>
    private void RefreshCountDown()
    {
        SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
        long countDown = savingPotDataService.GetSavingPotOpenCountDown();
        bool isOpen = savingPotDataService.IsOpen();
        // The countdown area is shown only before the pot opens, and its text is written only
        // then.
        ui.CountDownArea.gameObject.SetActive(!isOpen);
        if (!isOpen)
            ui.CountDown.SetText(TimeFormatUtils.ToString(countDown));
    }

    private void OnBtnClick()
    {
        if (GameEntity.DataCtrl.SavingPot.IsOpen())
        {
            // The window receives the remaining upgrades for the current terrain as its single
            // open argument.
            GameEntity.UICtrl.OpenWindow<UITerrainUpgradesWindow>(new object[] { TerrainCfgHelper.GetRemainTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId) });
        }
        else
        {
            long countDown = GameEntity.DataCtrl.SavingPot.GetSavingPotOpenCountDown();
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("UISavingPotWindow_4", TimeFormatUtils.ToString(countDown)));
        }
    }

    [EventBinding("Event_SavingPot_OpenCountDown_Update")]
    [EventBinding("Event_SavingPot_Close")]
    [EventBinding("Event_SavingPot_Open")]
    [EventBinding("Event_SavingPot_AccumulateDiamon_Update")]
    [SystemStatusEventBinding(SystemIDEnum.SavingPot)]
    [EventBinding("Event_SavingPot_PurchaseSucc")]
    [EventBinding("Event_Change_Language")]
    private void OnUpdateUI(BaseEventArgs args)
    {
        RefreshUI();
    }
}
