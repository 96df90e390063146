/*
 * Drives the growth-pack flow in the current activity terrain: it decides when to pop up the pack
 * window, tracks whether any pack has a claimable reward, claims rewards and records a purchase.
 * Pop-ups come from two triggers, entering the terrain and the running count of ads watched there,
 * and both are blocked during scene loading, guides or after purchase. The claimable flag starts
 * false and raises a change event only when a fresh check gives a different value. Rewards are
 * claimed only after the purchase flag is set, and every claim is written to ActivityTerrain so
 * that the config helper's checks see it at once.
 */
using EasyPoolKit;
using Dortario.Framework;
using UnityEngine;

public class ActGrowthPackCtrl : BaseCtrl
{
    public bool IsAnyAvailableGrowthPackReward { get; private set; } //运营沙盘任意一个成长礼包是否有奖励可领取
    public bool HaveShowGrowthPackWindow { get; private set; } //这个版本内，进入运营沙盘后，弹过一次成长礼包界面
    
    /// <summary>
    /// The ad count at the last ad-driven pop-up. It starts at 0 and is updated only when the
    /// window actually opens.
    /// </summary>
    int lastShowWindowADCount;


    /// <summary>
    /// Since the flag starts false, this first check raises the change event only when a reward is
    /// already claimable.
    /// </summary>
    public override void InitCtrl()
    {
        CheckAnyAvailableGrowthPackReward();
    }

    /// <summary>
    /// 进入运营沙盘后，尝试弹出成长礼包界面 
    /// 进入后的1秒后执行
    /// </summary>
    public void CheckShowGrowthPackWindowAboutEnterActTerrain()
    {
        if (GameEntity.GameSceneCtrl.IsLoadingScene) return;
        if (GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack) return; //已购买成长礼包
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
        if (GameEntity.DataCtrl.TerrainData.CurrentActivityScene <= 0) return;
        // The flag is set below and never cleared in this class, so the entry pop-up shows at most
        // once for each controller instance.
        if (HaveShowGrowthPackWindow) return;
        if (GameEntity.GuideCtrl.IsGuiding) return; //引导时不弹
        if (GameEntity.Terrain.IsFirstEnter) return;

        GameEntity.UICtrl.OpenWindow<UIGrowthPackWindow>();
        HaveShowGrowthPackWindow = true;
    }

    /// <summary>
    /// 检查是否该弹出成长礼包界面
    /// </summary>
    public void CheckShowGrowthPackWindowAboutADCount()
    {
        if (GameEntity.GameSceneCtrl.IsLoadingScene) return;
        if (GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack) return; //已购买成长礼包
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
        if (GameEntity.DataCtrl.TerrainData.CurrentActivityScene <= 0) return;
        if (GameEntity.GuideCtrl.IsGuiding) return;
        // When another window is open, the check returns early without updating
        // lastShowWindowADCount, so the pop-up can still show on a later call.
        if (GameEntity.UICtrl.HasOpenWindow()) return;

        int count = GameEntity.ActivityTerrain.ActivityTerrainADCount;
        // Example: count 1 with last 0 opens the window and sets last to 1. Counts 2 and 3 give a
        // difference below 3, and count 4 opens it again. A jump straight from 0 to 3 also opens
        // it, through the difference rule.
        int dif = count - lastShowWindowADCount;
        //侧面广告弹出第一次弹框 或 后续广告观看达到三次弹出
        if ((count == 1 && lastShowWindowADCount == 0) || dif >= 3)
        {
            lastShowWindowADCount = count;
            GameEntity.UICtrl.OpenWindow<UIGrowthPackWindow>();
        }
    }

    /// <summary>
    /// 是否有沙盘可领取
    /// </summary>
    public void CheckAnyAvailableGrowthPackReward()
    {
        bool isAnyAvailableReward = ActGrowthPackCfgHelper.IsAnyGrowthPackCanReceiveRewards(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // Raising the event only on a change keeps listeners from refreshing when nothing has
        // changed.
        if (isAnyAvailableReward != IsAnyAvailableGrowthPackReward)
        {
            IsAnyAvailableGrowthPackReward = isAnyAvailableReward;
            GameEntity.EventCtrl.TriggerEvent(nameof(GameEventDefines.ActGrowthPack_IsAnyAvailableReward_Change));
        }
    }

    /// <summary>
    /// 领取所有成长礼包奖励
    /// </summary>
    public void GetAllAvailableGrowthPackRewards()
    {
        // Only a bought pack can be claimed, so before purchase this does nothing.
        if (!GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack) return; //未购买成长礼包
        int terrainID = GameEntity.DataCtrl.TerrainData.CurrentScene;

        int[] ids = ActGrowthPackCfgHelper.GetAllGrowthPackIDsByTerrianID(terrainID);
        bool isAnyReward = false;
        foreach (int id in ids)
        {
            // Skips claimed IDs before the fuller check, which would also reject them.
            if (GameEntity.DataCtrl.ActivityTerrain.IsClaimedGrowthPack(id)) continue;
            if (ActGrowthPackCfgHelper.IsGrowthPackCanReceiveRewards(terrainID, id))
            {
                GetAvailableGrowthPackReward(terrainID, id);
                isAnyReward = true;
            }
        }

        if (isAnyReward)
        {
            // Raises the top activity window above the main UI for 0.6 seconds while the reward
            // icons fly, then removes the added Canvas. This step needs UIActTopWindow to be open.
            Canvas canvas = GameEntity.UICtrl.GetOpenWindow<UIActTopWindow>().transform.GetOrAddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = 401; //主界面之上，一级界面之下
            GameEntity.TimerCtrl.Delay(0.6f, () => { Object.Destroy(canvas); }); //等奖励图标飞完
            GameEntity.EventCtrl.TriggerEvent(nameof(GameEventDefines.ActGrowthPack_RewardClaimed));
        }
    }
    /// <summary>
    /// Grants every reward item, then records the pack as claimed, so the pack is not offered
    /// again.
    /// </summary>
    void GetAvailableGrowthPackReward(int terrainID, int id)
    {
        foreach (var item in ActGrowthPackCfgHelper.GetGrowthPackRewardItems(terrainID, id))
        {
            item.RewardGet(true, 1, Vector3.zero, Vector3.zero, false);
        }
        GameEntity.DataCtrl.ActivityTerrain.AddClaimedGrowthPack(id);//记录
    }

    /// <summary>
    /// 购买成长礼包
    /// </summary>
    public void BuyGrowthPack(StoreProductEnum productKey)
    {
        if (GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack) return;
        // The purchase flag and the success event come before the store confirmation window. A
        // second call returns at the guard above.
        GameEntity.DataCtrl.ActivityTerrain.SetBuyGrowthPack(true);//先修改为已购买成长礼包
        GameEntity.EventCtrl.TriggerEvent(nameof(GameEventDefines.ActGrowthPack_BuySuccess));//先触发事件
        GameEntity.Store.PopCommonConfirmWindow(true, productKey, null);
    }
}
