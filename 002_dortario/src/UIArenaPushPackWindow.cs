/*
 * Shows the arena pack offer, filling its reward row and price from the store config of the arena
 * pack product each time the window appears. The reward row grows by cloning its first child until
 * it has at least as many slots as configured rewards, and any slots beyond that are hidden rather
 * than destroyed. Clicking the purchase button starts the purchase and then closes the window. If
 * the config lookup returns null, neither the rewards nor the price change.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;
using DG.Tweening;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.UIArenaPushPackWindow)]
public class UIArenaPushPackWindow : UIWindow
{
    [UIViewBinding] private uiUIArenaPushPackWindow ui = null;

    protected override async ETTask OnAwake()
    {
        // OverrideListener routes the click through OnBtnClick, so the purchase and the window
        // close happen together.
        ui.Btn_PurchaseButton.OverrideListener(OnBtnClick);
        ui.CloseBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        RefreshUI();
    }

    public void RefreshUI()
    {
        RefreshRewards();
        RefreshPrice();
    }

    private void RefreshRewards()
    {
        var config = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Arena>(StoreProductEnum.ws_arenapack);
        if (config == null)
        {
            return;
        }
        // 配置表长度和rect中物体数量相差值
        int deltaIndex = config.RewardsId.Length - ui.RewardGroup.transform.childCount;
        // The group must already hold at least one child to act as the template, or GetChild(0)
        // throws.
        var prefab = ui.RewardGroup.transform.GetChild(0).gameObject;
        for (int i = 0; i < deltaIndex; i++)
        {
            GameObject.Instantiate(prefab, ui.RewardGroup.transform);
        }
        // 遍历设置
        for (int i = 0; i < ui.RewardGroup.transform.childCount; i++)
        {
            Transform child = ui.RewardGroup.transform.GetChild(i);
            child.gameObject.SetActive(i < config.RewardsId.Length);
            // RewardsCount must have at least as many entries as RewardsId, since both are read at
            // the same index.
            if (i < config.RewardsId.Length)
            {
                Image iconImage = child.Find("Icon").GetComponent<Image>();
                Text iconCountText = child.Find("Count").GetComponent<Text>();
                iconImage.SetPropSprite((PropsIdEnum)config.RewardsId[i]);
                iconCountText.SetCurrencyCountText(config.RewardsCount[i]);
            }
        }
        // 强刷layout 刷新背景图
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.RewardGroup.transform as RectTransform);
    }

    private void RefreshPrice()
    {
        var config = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Arena>(StoreProductEnum.ws_arenapack);
        if (config == null)
        {
            return;
        }
        // The price text comes from the IAP controller's localized price, not from the config;
        // only the value percentage comes from the config.
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_arenapack));
        ui.ValueRatio.SetText($"{config.valuePercent}%");
    }

    private void OnBtnClick()
    {
        // The purchase call runs before the window closes.
        ui.Btn_PurchaseButton.OnClickBtn();
        ToCloseWindow();
    }
}
