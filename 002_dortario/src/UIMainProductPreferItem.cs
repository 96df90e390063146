/*
 * Drives the main-screen product-preference entry, which is shown only while the ProductPrefer
 * system is unlocked. `CheShowSelf` sets visibility and, when unlocked, calls `InitView`.
 * `InitView` picks the background, icon and empty marker for the current state, and in Start or CD
 * it also draws the radial countdown. State-change and countdown events rerun `InitView` or
 * `UpdateCountDown` directly, and a click opens the preference window.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

public class UIMainProductPreferItem : UIElement
{
    [UIViewBinding] private uiUIMainProductPreferItem ui;

    protected override async ETTask OnAwake()
    {
        CheShowSelf();
        ui.btn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
        
    }

    private void CheShowSelf()
    {
        bool isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(Dortario.PB.SystemIDEnum.ProductPrefer);
        ui.SetActive(isSystemUnlock);

        // The visuals are built only when unlocked; a locked entry keeps whatever it showed
        // before.
        if (!isSystemUnlock)
        {
            return;
        }
        
        InitView();
    }

    private void InitView()
    {
        // 初始化状态显示View
        ProductPreferStateEnum state = GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum();
        // There is no default branch, so any other state value leaves the view unchanged.
        switch (state)
        {
            case ProductPreferStateEnum.NotStart:
                ui.iconBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Favor_1.png");
                ui.icon.SetActive(false);
                ui.imgEmpty.SetActive(false);
                ui.countDownImage.fillAmount = 1;
                break;
            case ProductPreferStateEnum.Start:
                ui.iconBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Favor_2.png");
                Device device = GameEntity.Device.GetDeviceById(GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId());
                ui.icon.SetActive(true);
                ui.imgEmpty.SetActive(false);
                // If no device matches the id, the icon stays active with its previous sprite.
                if (device != null)
                {
                    ui.icon.SetSpritePath(device.IconPath);
                }
                UpdateCountDown();
                break;
            case ProductPreferStateEnum.CD:
                ui.iconBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Favor_1.png");
                ui.icon.SetActive(false);
                ui.imgEmpty.SetActive(true);
                UpdateCountDown();
                break;
        }
    }

    private void UpdateCountDown()
    {
        bool isForPreferDuration = GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum() ==
                                  ProductPreferStateEnum.Start;
        // `mMax` is the remaining seconds divided by the full period in seconds, which is the
        // config minutes × 60. Start measures against the preference end time, and CD measures
        // against the CD end time.
        float mMax = (float) (((isForPreferDuration
            ? GameEntity.DataCtrl.ProductPrefer.GetPreferDurationTime()
            : GameEntity.DataCtrl.ProductPrefer.GetCDEndTime()) - GameEntity.DateTime.Now).TotalSeconds /
                     ((isForPreferDuration
                         ? NormalCfgHelper.Data.ProductPreferDurationTime
                         : NormalCfgHelper.Data.ProductPreferCDTime) * 60));
        // The fill is the elapsed fraction. For example, with a 30-minute duration and 450 s left,
        // 450/1800 = 0.25, giving a fill of 0.75. Once the end time passes, the ratio goes
        // negative and the clamp holds the fill at 1.
        ui.countDownImage.fillAmount = Mathf.Clamp01(1 - mMax);
    }
    
    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UIProductPreferWindow>(win =>
        {
            // `InitView` is called from the open callback so the window builds its content once it
            // exists.
            win.InitView();
        });
    }

    [SystemStatusEventBinding(Dortario.PB.SystemIDEnum.ProductPrefer)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        CheShowSelf();
    }

    [EventBinding("Event_ProductPrefer_StateChange")]
    private void OnStateChange(BaseEventArgs args)
    {
        // The state-change handler calls `InitView` directly and skips the unlock check in
        // `CheShowSelf`.
        InitView();
    }

    [EventBinding("Event_ProductPrefer_CountDown")]
    private void OnCountDown(BaseEventArgs args)
    {
        UpdateCountDown();
    }
}
