/*
 * Popup describing one ad reward. The caller opens it and then passes the ad type to RefreshUI, as
 * UIAdBubbleItem does. RefreshUI fills the title and description from the config and loads the
 * skeleton and its material, closing the window if either fails to load. It then shows either a
 * duration text for speed and employee ads or a prop icon and count for the others. The reward
 * button asks GameEntity.ADReward to play the ad for that type and closes the window.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
[UIWindowConfigBinding(26)]
public class UIAdvertisementWindow : UIWindow
{
    [UIViewBinding]
    private uiUIAdvertisementWindow ui;
    private UIPrivilegeBannerItem bannerItem;
    private ETVideoType adType;

    protected override async ETTask OnAwake()
    {
        bannerItem = new UIPrivilegeBannerItem();
        await bannerItem.Awake(ui.UIPrivilegeBannerItem.gameObject);

        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.GetRewardBtn.AddListener(OnGetRewardBtnClick);
    }

    protected override void OnDestroy()
    {
        bannerItem.Destroy();
    }

    public async ETTask RefreshUI(ETVideoType adType)
    {
        // The button gets the type before the config check, so it is set even when the config is
        // missing.
        ui.GetRewardBtn.SetVideoType(adType);
        this.adType = adType;
        Data_Ads adCfg = AdsCfgHelper.GetAdCfg(adType);
        if (adCfg == null)
        {
            Debug.LogError($"[{nameof(UIAdvertisementWindow)}] 没有{adType}类型的广告配置");
            return;
        }
        ui.Title.SetTextID(adCfg.Title);
        ui.Desc_MyText.SetTextID(adCfg.Desc);
        await ui.Animation.SetDataAssetAsync(adCfg.SkeletonPath, "default");
        // A missing skeleton or material after loading closes the window instead of showing an
        // empty animation.
        if (ui.Animation.SkeletonData == null)
        {
            ToCloseWindow();
            return;
        }
        await ui.Animation.SetMaterialPathAsync(adCfg.MaterialPath);
        if (ui.Animation.material == null)
        {
            ToCloseWindow();
            return;
        }
        ui.Animation.Play(adCfg.AnimName, 0, true);
        // Speed and employee rewards are shown as a duration; every other type is shown as a prop
        // with a count.
        bool useTime = adType == ETVideoType.speed || adType == ETVideoType.employee;
        ui.DurationArea.gameObject.SetActive(useTime);
        ui.PropArea.gameObject.SetActive(!useTime);
        
        if (useTime)
        {
            ui.Time.SetText(AdsCfgHelper.GetAdRewardCountStr(adType));
        }
        else
        {
            // The first RewardParam entry is read as the prop id for the icon.
            ui.PropIcon.SetPropSprite((PropsIdEnum)adCfg.RewardParam[0]);
            ui.PropCount_MyText.SetText(AdsCfgHelper.GetAdRewardCountStr(adType));
        }
        // The description is rebuilt before the background, so the background's layout sees the
        // description's new size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Desc_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
    }

    private void OnCloseBtnClick()
    {
        ToCloseWindow();
    }

    private void OnGetRewardBtnClick()
    {
        // The button's world position is passed along with the type so the reward flow has an
        // on-screen origin.
        GameEntity.ADReward.WatchAdAndGetReward(adType, ui.GetRewardBtn.transform.position);
        ToCloseWindow();
    }

    /* uiEnd */
}
