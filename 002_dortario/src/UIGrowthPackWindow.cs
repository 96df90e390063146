/*
 * Lists the growth pack tiers for the current scene's terrain and offers the pack for sale. On
 * each show it compares the current scene with the terrain it last built for. If they differ it
 * creates or reuses reward items and initialises them; otherwise it only refreshes them. Purchase
 * and claim events refresh the items while the window is open, and the buy button stays visible
 * only until the pack is bought.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;

[UIWindowConfigBinding(506)]
public class UIGrowthPackWindow : UIWindow
{
    [UIViewBinding] private uiUIGrowthPackWindow ui;

    /// <summary>
    /// Starts at 0, so the first show rebuilds unless the current scene is also 0.
    /// </summary>
    private int terrainID;
    /// <summary>
    /// This pool of items only grows. Items beyond the current terrain's tier count are
    /// deactivated, not destroyed, until OnDestroy.
    /// </summary>
    private List<UIGrowthPackRewardItem> rewardItems = new List<UIGrowthPackRewardItem>();

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        ui.BtnBuy.AddListener(BtnBuy);
        ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_growthpack_1));
    }

    protected override void OnDestroy()
    {
        rewardItems.ForEach(item => { item.Destroy(); });
        rewardItems.Clear();
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        // For example, if scene 3 was built and the player now shows the window in scene 4, the
        // items are rebuilt for 4. Showing it again in scene 4 only refreshes them.
        if (GameEntity.DataCtrl.TerrainData.CurrentScene != terrainID)
        {
            terrainID = GameEntity.DataCtrl.TerrainData.CurrentScene;

            // Runs without being awaited, so OnAfterShow returns before the reward items finish
            // loading.
            InitUI().Coroutine();
        }
        else
        {
            UpdateUI();
        }
    }

    #region UI

    private async ETTask InitUI()
    {
        // Item creation is not awaited, so the buy button is set before the rewards appear.
        InitRewardItems().Coroutine();

        // 买没买成长礼包，没买的话显示buy按钮
        ui.BtnBuy.SetActive(!GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack);
    }

    private async ETTask InitRewardItems()
    {
        var ids = ActGrowthPackCfgHelper.GetAllGrowthPackIDsByTerrianID(terrainID);
        // Only the shortfall is created. With 5 ids and 3 pooled items, 2 are made; with 3 ids and
        // 4 items the count is negative and nothing is created.
        var needCreateCount = ids.Length - rewardItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            var rewardItem = await GameEntity.UICtrl.CreateElement<UIGrowthPackRewardItem>(ui.Content.transform,
                "Assets/ResBundles/Prefabs/UI/ActGrowthPack/UIGrowthPackRewardItem.prefab");
            rewardItems.Add(rewardItem);
        }

        // Each of the first ids.Length items is activated and bound to the id at its index, and
        // the rest are hidden.
        for (int i = 0; i < rewardItems.Count; i++)
        {
            var rewardItem = rewardItems[i];
            if (i < ids.Length)
            {
                rewardItem.SetActivatedState(true);
                rewardItems[i].Init(terrainID, ids[i]);
            }
            else
            {
                rewardItem.SetActivatedState(false);
            }
        }
    }

    private void UpdateUI()
    {
        UpdateAllRewardItems();

        ui.BtnBuy.SetActive(!GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack);
    }

    private void UpdateAllRewardItems()
    {
        foreach (UIGrowthPackRewardItem rewardItem in rewardItems)
        {
            rewardItem.UpdateUI();
        }
    }

    private void JumpToLastClaimedReward()
    {
        // A negative index means nothing has been claimed, and the content is left where it is.
        var lastClaimeIndex =
            ActGrowthPackCfgHelper.GetLastClaimedRewardIndex(GameEntity.DataCtrl.TerrainData.CurrentScene);
        if (lastClaimeIndex < 0)
        {
            return;
        }

        var itemPosY = rewardItems[lastClaimeIndex].transform.localPosition.y;
        // Moves Content by the negated local y of that item, so the item lines up with the
        // content's origin in the scroll view.
        ui.Content.transform.SetLocalPositionY(-itemPosY);
    }

    #endregion

    private void BtnBuy()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_growthpack_1);
    }

    #region 事件

    /// <summary>
    /// After a purchase the items redraw their claim buttons and red dots, and the buy button
    /// hides.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.ActGrowthPack_BuySuccess))]
    private void OnBuySuccess(BaseEventArgs args)
    {
        UpdateAllRewardItems();
        ui.BtnBuy.SetActive(!GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack);
    }
    
    /// <summary>
    /// After a claim only the items change; the buy button stays as it is.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.ActGrowthPack_RewardClaimed))]
    private void OnRewardClaimed(BaseEventArgs args)
    {
        UpdateAllRewardItems();
    }

    #endregion
}
