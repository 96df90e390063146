/*
 * Drives one flag slot: the constructor starts Awake without waiting, OnAwake starts the stars
 * item under the child named #UIStarsItem#, and UpdateInfo shows the flag's quality background,
 * icon and stars or hides the slot.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIFlagBaseItem : UIElement
{
    [UIViewBinding] private uiUIFlagBaseItem ui;
    private UIStarsItem starsItem = new UIStarsItem();
    public UIFlagBaseItem(GameObject go)
    {
        Awake(go).Coroutine();
    }

    protected override async ETTask OnAwake()
    {
        Transform starRoot = transform.Find("#UIStarsItem#");
        starsItem.Awake(starRoot.gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        starsItem.Destroy();
    }

    public void UpdateInfo(PlayerUsingFlag data)
    {
        // A null flag or a UsingFlagId of 0 or less hides the whole slot.
        if (data != null && data.UsingFlagId > 0)
        {
            transform.SetActive(true);
            // Quality comes from the flag's Rank and sets both the background and the star count.
            EquipQuality quality = FlagCfgHelper.GetFlagQuality(data.Rank);
            ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(quality));
            ui.imgFlag.SetSpritePath(FlagCfgHelper.GetFlagIconPath(data.UsingFlagId));
            ui.imgFlag.SetAlpha(1);
            starsItem.SetStar(quality.GetStar());
        }
        else
        {
            transform.SetActive(false);
        }
    }
}
