/*
 * Shows one pass level made of three sub-views: the free reward, the premium reward and the
 * progress marker. All three wake in OnAwake and are torn down in OnDestroy. InitView passes the
 * level config and the special flag to each part. It also dims the row when the level is above the
 * player's current level, except on the pinned special item. On the focus-big-prize event, the
 * level 1 row pulses its premium reward if it hasn't been claimed.
 */
using System;
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;

public class UIEasterPassItem : UIElement
{
    [UIViewBinding]
    private uiUIEasterPassItem ui = null;

    private readonly UIEasterPassItemProp freePassItemProp = new UIEasterPassItemProp();
    private readonly UIEasterPassItemProp premiumPassItemProp = new UIEasterPassItemProp();
    private readonly UIEasterPassItemProgress passItemProgress = new UIEasterPassItemProgress();
    private Data_EasterPass currentConfig;
    private bool isSpecial;
    
    protected override async ETTask OnAwake()
    {
        await passItemProgress.Awake(ui.UIEasterPassItemProgress.gameObject);
        await freePassItemProp.Awake(ui.UIEasterPassItemProp_Free.gameObject);
        await premiumPassItemProp.Awake(ui.UIEasterPassItemProp_Premium.gameObject);
    }

    protected override void OnDestroy()
    {
        freePassItemProp.Destroy();
        premiumPassItemProp.Destroy();
        passItemProgress.Destroy();
    }

    /// <summary>
    /// The same instance is reused for recycled rows, so all three parts are re-initialised on
    /// every call.
    /// </summary>
    public void InitView(Data_EasterPass passConfig, bool isSpecialItem)
    {
        currentConfig = passConfig;
        isSpecial = isSpecialItem;

        freePassItemProp.InitView(currentConfig, isSpecial, false);
        premiumPassItemProp.InitView(currentConfig, isSpecial, true);
        passItemProgress.InitView(currentConfig, isSpecial);
        RefreshView();
    }
    
    private void RefreshView()
    {
        // Locked levels are masked, but the pinned preview never is, even though it always shows a
        // future level.
        ui.Mask_Image.SetActive(currentConfig.Level > GameEntity.Easter.GetCurrentLevel() && !isSpecial);
    }

    [EventBinding("Easter_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        // Only the level 1 row reacts; a null config also returns.
        if(currentConfig is not { Level: 1}) return;
        if (GameEntity.Easter.HasClaimedReward(1, true)) return;
        var rect = ui.UIEasterPassItemProp_Premium.GetComponent<RectTransform>();
        // Kills any running tween and resets the scale, so repeated events never stack scaling.
        rect.DOKill();
        rect.localScale = Vector3.one;
        // Two yoyo loops grow the premium reward to 1.2 over 0.3 seconds and then shrink it back
        // to 1.
        rect.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }
}
