/*
 * Shows a grid of rewards and, when the player confirms, passes each item reward to RewardGet.
 * Every InitView overload starts an async build without awaiting it. The build destroys the old
 * items, creates one hidden UIRewardItem per entry, then activates and fills each one before
 * UpdateAllRewards animates them. chestRewardItems is the shared list that the build, the
 * animation pass and the cleanup all use, while baseReward keeps only the item rewards for the
 * close step. The confirm button runs FlyAnimWhenClose and then closes; OnAfterHide destroys the
 * items.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UICommonRewardWindow)]
public class UICommonRewardWindow : UIWindow
{
    [UIViewBinding]
    private uiUICommonRewardWindow ui;
    
    /// <summary>
    /// 会用到的宝箱的列表
    /// </summary>
    private List<UIRewardItem> chestRewardItems = new List<UIRewardItem>();

    private int showCount = 0;
    //记录奖励
    private BaseRewardItem[] baseReward;

    protected override async ETTask OnAwake()
    {
        ui.BtnSure.AddListener(OnClickSure);
    }

    protected override void OnDestroy()
    {
    }
    
    /// <summary>
    /// 单物品奖励
    /// </summary>
    public void InitView(BaseRewardItem reward)
    {
        InitView(new []{reward});
    }

    /// <summary>
    /// 奖励列表
    /// </summary>
    public void InitView(BaseRewardItem[] rewards)
    {
        // Coroutine() starts the task without awaiting it, so InitView returns before the items
        // exist.
        InitRewardsSync(rewards).Coroutine();
    }

    /// <summary>
    /// 奖励列表 带一点信息的版本
    /// </summary>
    public void InitView(PrintInfoWithCount[] infoList,BaseRewardItem[] itemList)
    {
        InitRewardsWithTipSync(infoList,itemList).Coroutine();
    }

    private async ETTask InitRewardsSync(BaseRewardItem[] rewards)
    {
        baseReward = rewards;
        // A reward that arrives while the window is open replaces the items shown, so the loop
        // starts from an empty list.
        ClearRewardItems();
        showCount = rewards.Length;
        await CreateRewardItem(showCount);
        // After the clear and create steps, the list holds exactly rewards.Length items, so
        // rewards[i] stays in range.
        for (int i = 0; i < chestRewardItems.Count; i++)
        {
            chestRewardItems[i].SetActivatedState(true);
            chestRewardItems[i].InitView(rewards[i]);
        }
        UpdateAllRewards();
    }

    private async ETTask InitRewardsWithTipSync(PrintInfoWithCount[] infoList, BaseRewardItem[] itemList)
    {
        // Info entries come first, then item rewards, in one grid. Only item rewards fly away on
        // close.
        baseReward = itemList;
        ClearRewardItems();
        // For example, 2 info entries and 3 items give 5 cells: cells 0–1 show info, and cells 2–4
        // show itemList[0] to itemList[2].
        showCount = infoList.Length + itemList.Length;
        await CreateRewardItem(showCount);
        for (int i = 0; i < chestRewardItems.Count; i++)
        {
            chestRewardItems[i].SetActivatedState(true);
            if (i < infoList.Length)
            {
                chestRewardItems[i].InitView(infoList[i]);
            }
            else
            {
                chestRewardItems[i].InitView(itemList[i - infoList.Length]);
            }
        }
        UpdateAllRewards();
    }

    /// <summary>
    /// 创建奖励
    /// </summary>
    private async ETTask CreateRewardItem(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each element is awaited before the next, so list order matches grid order. Each
            // starts inactive so it does not show before it is filled.
            var rewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.ReawrdParent.transform,"Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
            chestRewardItems.Add(rewardItem);
            rewardItem.SetActivatedState(false);
        }
    }
    /// <summary>
    /// 刷新奖励
    /// </summary>
    private void UpdateAllRewards()
    {
       int maxNum = GetMaxDispNum();
        for (int i = 0; i < chestRewardItems.Count; i++)
        {
            UIRewardItem item = chestRewardItems[i];
            // Backgrounds are hidden first and turned back on when each item's animation starts.
            item.SetBgActiveState(false);
            if (i < maxNum)
            {
                // Items below maxNum start after i × 5 frame times, so they appear one after
                // another. With a 0.02 s frame, item 3 starts after 0.3 s.
                GameEntity.TimerCtrl.Delay(i * Time.deltaTime * 5, () =>
                {
                    // The callback runs later, so it skips the item if Unity's null check reports
                    // its object as gone by then.
                    if (item.gameObject == null)
                        return;
                    item.SetBgActiveState(true);
                    item.PlayAnim();
                }); 
            }
            else
            {
                // Items from index maxNum onward start at once, without a delay.
                if (item.gameObject == null)
                    return;
                item.SetBgActiveState(true);
                item.PlayAnim();
            }
        }
    }
    
    private int GetMaxDispNum()
    {
        // Counts rows of cell height plus spacing until they reach the scroll view's height, then
        // multiplies by 3. With H = 500 and 200 per row, i goes 1, 2, 3, and the result is 9.
        float H = ui.ScrollRect.GetComponent<RectTransform>().sizeDelta.y;
        var cellSizeH = ui.ReawrdParent.cellSize.y+ui.ReawrdParent.spacing.y;

        int i = 1;
        while (cellSizeH * i < H)
        {
            i++;
        }

        return  i * 3;
    }

    private void OnClickSure()
    {
        FlyAnimWhenClose();
        ToCloseWindow();
    }

    /// <summary>
    /// 关闭窗口时候播放的飞行动画
    /// </summary>
    private void FlyAnimWhenClose()
    {
        // Returns early when there are no item rewards, for example when the window showed only
        // info entries.
        if (baseReward == null || baseReward.Length == 0)
        {
            return;
        }
        foreach (var item in baseReward)
        {
            // Info entries are never passed here; only the stored item rewards are.
            item.RewardGet(true, 1, default, default, true);
        }
    }
    

    protected override async ETTask OnAfterHide()
    {
        // Items are destroyed after hiding, so the next show starts from an empty list.
        ClearRewardItems();
        await ETTask.CompletedTask;
    }

    private void ClearRewardItems()
    {
        // Each item is destroyed before the list is emptied, so no element outlives its entry.
        chestRewardItems.ForEach(item => { item.Destroy();});
        chestRewardItems.Clear();
    }
}
public class uiUICommonRewardWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.ScrollRect ScrollRect;
	public UnityEngine.UI.GridLayoutGroup ReawrdParent;
	public ButtonPress BtnSure;

	void Awake()
	{
		this.ScrollRect = transform.Find("#Node/ScrollRect").GetComponent<UnityEngine.UI.ScrollRect>();
		this.ReawrdParent = transform.Find("#Node/ScrollRect/#/ReawrdParent").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		this.BtnSure = transform.Find("#Node/BtnSure").GetComponent<ButtonPress>();
	}
}
