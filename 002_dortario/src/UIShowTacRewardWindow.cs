/*
 * Displays tactical rewards with repeated ids merged into counts, and runs a callback once the
 * window has hidden. InitView stores the callback, tallies the ids, then starts an un-awaited
 * coroutine. The coroutine grows the item list as needed, fills one item per distinct id, staggers
 * their show animations and hides the leftovers. The item list persists across InitView calls, so
 * later calls reuse earlier elements and create only the shortfall.
 */
using ET;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIShowTacRewardWindow)]
public class UIShowTacRewardWindow : UIWindow
{
    [UIViewBinding] private uiUIShowTacRewardWindow ui;

    private List<UITacticalRewardItem> rewardItems = new List<UITacticalRewardItem>();

    //合并后的战术物品ID 对应个数
    private Dictionary<int, int> tacIdCountDic;
    //显示动画
    private CanvasGroup canvasGroup;
    //关闭时的回调
    private Action closeCallBack;

    protected override async ETTask OnAwake()
    {
        ui.ConfirmBtn.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        rewardItems.ForEach(item =>
        {
            item.Destroy();
        });
        rewardItems.Clear();
    }

    protected override async ETTask OnAfterHide()
    {
        // Runs after the hide completes, so the caller continues only once the window is gone.
        closeCallBack?.Invoke();
    }

    public void InitView(int[] tacIds, Action closeCallBack)
    {
        this.closeCallBack = closeCallBack;
        SetTacCountDic(tacIds);
        ShowRewardItems();
    }

    private void SetTacCountDic(int[] tacIds)
    {
        // Rebuilt on each call; for example, ids {5, 5, 9} give {5: 2, 9: 1}.
        tacIdCountDic = new Dictionary<int, int>();
        foreach (var id in tacIds)
        {
            if (tacIdCountDic.TryGetValue(id, out var count))
                tacIdCountDic[id] = count + 1;
            else
                tacIdCountDic[id] = 1;
        }
    }

    private void ShowRewardItems()
    {
        ShowRewardItemsAsync().Coroutine();
    }

    private async ETTask ShowRewardItemsAsync()
    {
        // Only the shortfall is created. With 3 distinct ids and 1 existing item, 2 more are made;
        // a zero or negative result skips the loop.
        var maxCount = tacIdCountDic.Count - rewardItems.Count;
        for (int i = 0; i < maxCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UITacticalRewardItem>(ui.RewardParent.transform, UIWindowPath.UITacticalRewardItem);
            rewardItems.Add(item);
        }

        #region Show Anim

        var index  = 0;
        foreach (var kv in tacIdCountDic)
        {
            var item = rewardItems[index];
            item.SetActivatedState(true);
            item.InitView(kv.Key, kv.Value, true);
            index++;
            // The delay grows with position because index is already incremented. The first item
            // waits 1 × deltaTime × 2 and the second 2 × deltaTime × 2, giving a staggered
            // cascade.
            GameEntity.TimerCtrl.Delay(index * Time.deltaTime * 2, () =>
            {
                item.PlayShowAnim();
            }, true);
        }

        // Surplus items left from an earlier, larger reward set are hidden rather than destroyed.
        for (var i = index; i < rewardItems.Count; i++)
        {
            rewardItems[i].SetActivatedState(false);
        }

        #endregion
    }
}
