/*
 * Shows rewards two per row. InitView stores the rewards and an optional close callback, then
 * starts RefreshUI without awaiting it. RefreshUI creates one pair-item prefab under the view's
 * vertical layout group for every two rewards and fills each item in order. The stored callback
 * runs just before the window hides. OnDestroy destroys every pair item that was created. The
 * MonoBehaviour half only finds the layout group in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using System;

using System.Runtime.CompilerServices;

public class uiUIArriveNewTerrainRewardWindow : MonoBehaviour
{
	public VerticalLayoutGroup RewardGroup;

	private void Awake()
	{
		RewardGroup = transform.Find("#CenterPin/RewardGroup").GetComponent<VerticalLayoutGroup>();
	}

}
		
[UIWindowConfigBinding((int)UIWindowEnum.UIArriveNewTerrainRewardWindow)]
public class UIArriveNewTerrainRewardWindow : UIWindow
{
    [UIViewBinding] private uiUIArriveNewTerrainRewardWindow ui;

    #region 生命周期相关

    // 当界面第一次被打开，在OnBeforeShow前调用，一般情况下用于初始化界面
    protected override async ETTask OnAwake()
    {

    }

    //当界面销毁时调用
    protected override void OnDestroy()
    {
        foreach (var pairItem in rewardPairItems)
        {
            pairItem.Destroy();
        }
    }

    protected override async ETTask OnBeforeHide()
    {
        closeCallBack?.Invoke();
    }

    #endregion

    #region 相关操作

    private BaseRewardItem[] rewardItems;
    private Action closeCallBack;
    public void InitView(BaseRewardItem[] rewards, Action closeCallBack = null)
    {
        rewardItems = rewards;
        this.closeCallBack = closeCallBack;
        RefreshUI().Coroutine();
    }

    private List<UICommonRewardPairItem> rewardPairItems = new List<UICommonRewardPairItem>();
    private async ETTask RefreshUI()
    {
        // Rounds up: 5 rewards give 3 pair items holding (0,1), (2,3) and (4). An empty array
        // creates none, and a null array throws here.
        int createCount = (rewardItems.Length + 1) / 2;
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UICommonRewardPairItem>(ui.RewardGroup.transform, "Assets/ResBundles/Prefabs/UI/Common/UICommonRewardPairItem.prefab");
            rewardPairItems.Add(item);
        }
        
        for (int i = 0; i < rewardPairItems.Count; ++i)
        {
            // Pair items beyond the needed count are hidden, not destroyed.
            if (i >= createCount)
            {
                rewardPairItems[i].SetActivatedState(false);
            }
            else
            {
                var rewardList = new List<BaseRewardItem>();
                rewardList.Add(rewardItems[2 * i]);
                if (2 * i + 1 < rewardItems.Length)
                {
                    rewardList.Add(rewardItems[2 * i + 1]);
                }
                await rewardPairItems[i].Init(rewardList);
            }
        }
    }

    #endregion
}
