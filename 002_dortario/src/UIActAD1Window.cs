/*
 * Shows a popup for the upgrade-prop ad, with the current ad level, the reward count and the
 * progress toward the next level. It offers three ways out: close, pay to skip, or watch a video.
 * OnAwake wires the buttons once, and OnBeforeShow calls RefreshUI every time the window is shown.
 * The level, times and config values are expression-bodied properties, so each read fetches live
 * ad data instead of a cached copy. Paying closes the window only when the purchase succeeds,
 * while the video path always applies the ad result and then closes.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(123)]
public class UIActAD1Window : UIWindow
{
    [UIViewBinding] private uiUIActAD1Window ui;

    /// <summary>
    /// Each of these is evaluated again on every access, so RefreshUI always sees the data as it is
    /// at that moment.
    /// </summary>
    private int curLv => GameEntity.DataCtrl.AdData.CurUpgradePropAdLv;
    private int CurTimes => GameEntity.DataCtrl.AdData.CurUpgradePropTimes;
    private int MaxLv => AdsCfgHelper.GetUpgradePropMaxLv();
    private int LvMaxTimes => AdsCfgHelper.GetLvMaxTimes(curLv);

    int curPropId = ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentScene);
    /// <summary>
    /// Looked up from the current ad level on every access, so the reward and cost shown follow the
    /// level after it changes.
    /// </summary>
    private Data_Ads_UpgradeProp cfg => AdsCfgHelper.GetUpgradePropCfg(GameEntity.DataCtrl.AdData.CurUpgradePropAdLv);

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        ui.BtnInfo.AddListener(OnClickInfo);
        ui.BtnPay.AddListener(OnClickBtnPay);
        ui.VideoButton.SetVideoType(ETVideoType.invest_props_1);
        ui.VideoButton.AddListener(OnClickADButton);
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }

    public void ChangeBigIcon(string path)
    {
        ui.imgBigIcon.SetSpritePath(path);
    }

    private void RefreshUI()
    {
        int upgradePropId = ActivityTerrainCfgHelper.GetCurUpgradePropId();
        ui.upgradePropIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(upgradePropId));
        ui.LvText.SetTextID("Lvl", curLv);
        ui.PickaxeNum.SetText($"{cfg.CurRewardNum}");
        RefreshProgressNode();
        ui.CostText_MyText.SetTextID($"{cfg.Cost2Skip}");

        // The cost text has just changed, so the parent layout is rebuilt at once; otherwise the
        // button keeps its old size until the next layout pass.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.CostText_MyText.transform.parent
            .GetComponent<RectTransform>());
    }

    private void RefreshProgressNode()
    {
        // Below the max level the bar shows count over target, for example 3 of 5 displays "3/5"
        // and fills 0.6. At the max level it shows "max" with a full bar.
        if (curLv < MaxLv)
        {
            ui.ProgressText.SetText($"{CurTimes}/{LvMaxTimes}");
            SetProgress(Mathf.Clamp01((float)CurTimes / LvMaxTimes));
        }
        else
        {
            ui.ProgressText.SetText($"max");
            SetProgress(1);
        }
    }

    private void SetProgress(float ratio)
    {
        // The usable width is the parent width minus a 10-unit margin, for example a parent of 410
        // with ratio 0.6 gives a bar width of 240. The ratio is clamped again so any caller's
        // value stays within 0 to 1.
        float maxWidth = ui.ProgressBar.transform.parent.GetComponent<RectTransform>().sizeDelta.x - 10;
        ratio = Mathf.Clamp01(ratio);

        var rt = ui.ProgressBar.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(maxWidth * ratio, rt.sizeDelta.y);
    }
    
    // 点击信息
    private void OnClickInfo()
    {
        GameEntity.UICtrl.OpenWindow<UIManagerProfitWindow>((win) =>
        {
            win.RefreshUI4UpgradePropAd();
        });
    }

    // 点击购买按钮
    private void OnClickBtnPay()
    {
        // If the purchase fails, the method returns early and the window stays open.
        var suc = GameEntity.AdsCtrl.TryBuy2SkipUpgradePropAd();
        if (!suc)
        {
            return;
        }
        ToCloseWindow();
    }

    // 广告按钮
    private void OnClickADButton()
    {
        // The ad result is applied before the window closes.
        GameEntity.AdsCtrl.AfterUpgradePropAD();
        ToCloseWindow();
    }
}
