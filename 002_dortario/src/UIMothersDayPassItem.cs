/*
 * Shows one pass row made of a free reward cell, a premium reward cell and a level marker, each a
 * child element awaited in OnAwake before InitView can be used. InitView passes the config and the
 * special flag to all three, then shows a mask over the row when its level is above the player's,
 * unless it is the preview row.
 */
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class UIMothersDayPassItem : UIElement
{
    private readonly UIMothersDayPassItemProp freePassItemProp = new();
    private readonly UIMothersDayPassItemProp premiumPassItemProp = new();
    private readonly UIMothersDayPassItemProgress passItemProgress = new();
    [UIViewBinding] private uiUIMothersDayPassItem ui;
    private Data_MothersDayPass currentConfig;
    private bool isSpecial;

    protected override  async ETTask OnAwake()
    {
        await passItemProgress.Awake(ui.PassItemProgress.gameObject);
        await freePassItemProp.Awake(ui.FreePassItemProp.gameObject);
        await premiumPassItemProp.Awake(ui.PremiumPassItemProp.gameObject);
    }

    protected override void OnDestroy()
    {
        freePassItemProp.Destroy();
        premiumPassItemProp.Destroy();
        passItemProgress.Destroy();
    }

    public void InitView(Data_MothersDayPass config, bool isSpecialItem)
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
        ui.Mask_Image.SetActive(currentConfig.Level > GameEntity.MothersDay.GetCurrentLevel() && !isSpecial);
    }

    [EventBinding("MothersDay_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        // Only the level-1 row reacts, and only while HasClaimedReward(1, true) is false. DOKill
        // and the scale reset let a repeated event restart from normal size. The two yoyo loops
        // grow the cell to 1.2 and back over 0.6 seconds.
        var config = currentConfig;
        if (config == null || config.Level != 1 ||
            GameEntity.MothersDay.HasClaimedReward(1, true))
            return;
        var target = ui.PremiumPassItemProp.GetComponent<RectTransform>();
        target.DOKill();
        target.localScale = Vector3.one;
        target.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }
}
