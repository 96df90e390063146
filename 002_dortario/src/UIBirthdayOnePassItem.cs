/*
 * Draws one pass row from three child elements: a free reward prop, a premium reward prop and a
 * progress segment. Each child is awoken in OnAwake and destroyed in OnDestroy. InitView hands the
 * same config and special flag to all three, then sets the lock mask.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;

public class UIBirthdayOnePassItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOnePassItem ui;
    private readonly UIBirthdayOnePassItemProp freePassItemProp = new UIBirthdayOnePassItemProp();
    private readonly UIBirthdayOnePassItemProp premiumPassItemProp = new UIBirthdayOnePassItemProp();
    private readonly UIBirthdayOnePassItemProgress passItemProgress = new UIBirthdayOnePassItemProgress();

    private Data_BirthdayOnePass currentConfig;
    /// <summary>
    /// True for the pinned preview item, which never shows the lock mask.
    /// </summary>
    private bool isSpecial = false;

    protected override async ETTask OnAwake()
    {
        await passItemProgress.Awake(ui.PassItemProgress.gameObject,null);
        await freePassItemProp.Awake(ui.FreePassItemProp.gameObject,null);
        await premiumPassItemProp.Awake(ui.PremiumPassItemProp.gameObject,null);
    }

    protected override void OnDestroy()
    {
        freePassItemProp.Destroy();
        premiumPassItemProp.Destroy();
        passItemProgress.Destroy();
    }

    public void InitView(Data_BirthdayOnePass config, bool isSpecialItem = false)
    {
        currentConfig = config;
        isSpecial = isSpecialItem;
        freePassItemProp.InitView(currentConfig, isSpecialItem, false);
        premiumPassItemProp.InitView(currentConfig, isSpecialItem, true);
        passItemProgress.InitView(currentConfig, isSpecialItem);
        RefreshView();
    }

    private void RefreshView()
    {
        // The mask covers levels above the current level, except on the special item.
        ui.Mask_Image.SetActive(currentConfig.Level > GameEntity.BirthdayOne.GetCurrentLevel() && !isSpecial);
    }
    #region EventHandler
    [EventBinding("BirthdayOne_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        // Only the level-1 row reacts, and only while its premium reward (second argument true) is
        // unclaimed; currentConfig is null until the first InitView.
        if (currentConfig is not null && currentConfig.Level == 1 &&
            !GameEntity.BirthdayOne.HasClaimedReward(1, true))
        {
            var rectTransform = ui.PremiumPassItemProp.GetComponent<UnityEngine.RectTransform>();
            // Killing old tweens and resetting the scale keeps repeated events from stacking; two
            // yoyo loops scale to 1.2 and back, 0.3 seconds each way.
            rectTransform.DOKill();
            rectTransform.localScale = UnityEngine.Vector3.one;
            rectTransform.DOScale(1.2f, 0.3f).SetLoops(2,LoopType.Yoyo);
        }
    }
    #endregion
}
