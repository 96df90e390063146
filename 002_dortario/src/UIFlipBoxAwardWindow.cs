/*
 * Shows the rewards won in a flip-box round and grants them when the window hides. OnAwake turns
 * the grid's existing children into reward slots; InitView adds prefab slots as needed, fills one
 * slot per positive reward and keeps the matching reward objects in propDetails, so slot i and
 * propDetails[i] describe the same reward. The claim buttons only set the multiplier in times and
 * close the window. OnBeforeHide then scales each reward and grants it from its slot's position.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 	<para> 领取奖励弹窗 页面脚本</para>
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIFlipBoxAwardWindow)]
public class UIFlipBoxAwardWindow : UIWindow
{
	//Just for code gen,Don't Change This!
	[UIViewBinding]
    uiUIFlipBoxAwardWindow ui;
    FlipBoxRewardData data;
    
    /// <summary>
    /// Reusable reward slots: first the grid's existing children, then prefab instances added by
    /// InitView. The list only grows until OnDestroy clears it.
    /// </summary>
    List<UIRewardItem> itemRewards = new List<UIRewardItem>();
    /// <summary>
    /// Rewards to grant on hide, in the same order as the visible slots they were bound to.
    /// </summary>
    List<BaseRewardItem> propDetails = new List<BaseRewardItem>();
    protected override async ETTask OnAwake()
    {
        // The plain claim and the OK button share one handler, so both grant at times = 1.
        ui.BtnGetReward.onClick.AddListener(OnClickGet);
        ui.BtnGetDouble.AddListener(OnClickVideoGet);
        ui.OkBtn.AddListener(OnClickGet);
        //子节点，记下来
        for (int i = 0; i < ui.Rewards.transform.childCount; i++)
        {
            GameObject childObj = ui.Rewards.transform.GetChild(i).gameObject;
            // Each child already in the grid becomes a slot, so the prefab is only loaded when a
            // reward list is longer than the layout's built-in children.
            UIRewardItem item = new UIRewardItem();
            await item.Awake(childObj);
            itemRewards.Add(item);
        }
    }

    protected override void OnDestroy()
    {
        // Tears down every slot wrapper, both the wrapped children and the created prefabs.
        foreach (var item in itemRewards)
        {
            item.Destroy();
        }
        itemRewards.Clear();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Resets the multiplier so a double claim from an earlier showing does not carry into this
        // one.
        times = 1;
        ui.BtnGetDouble.SetActive(!GameEntity.DataCtrl.StoreData.IsNoAd);
    }

    protected override async ETTask OnBeforeHide()
    {
        //发放奖励
        for (int i = 0; i < propDetails.Count; i++)
        {
            BaseRewardItem item = propDetails[i];
            Vector3 pos = Vector3.zero;
            // Applied before the diamond tracking and the grant, so both work on the scaled
            // reward.
            item.MultiplyCount(times);
            // Uses the slot at the same index as the start point. With no slot there, the reward
            // starts at the world origin.
            if (i < itemRewards.Count && itemRewards[i] != null)
            {
                pos = itemRewards[i].transform.position;
            }
            if (item.AwardPropId == (int)PropsIdEnum.Diamond)
            {
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get6, item.AwardPropCount);
            }
            item.RewardGet(true,1,pos);
        }
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
    }
    
    public void InitView(FlipBoxRewardData data,bool onlyShowOK = false)
    {
        // onlyShowOK switches between a single OK button and the claim/double pair.
        ui.OkBtn.SetActive(onlyShowOK);
        ui.BtnGetDouble.SetActive(!onlyShowOK);
        ui.BtnGetReward.SetActive(!onlyShowOK);
        // Init is not awaited, so InitView returns before any new slot prefab has loaded and the
        // slots fill in later.
        Init().Coroutine();
        async ETTask Init()
        {
            this.data = data;
            this.propDetails.Clear();
            var sortDic = data.GetSortDataDic();
            int i = 0;
            // Grows the slot list to at least the number of entries, counting zero-valued ones
            // too. For example, 5 entries with 3 grid children create 2 prefab instances.
            while (i < sortDic.Count)
            {
                if (i >= itemRewards.Count)
                {
                    var newItem = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.Rewards.transform,
                        "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab", null);
                    itemRewards.Add(newItem);
                }
                i++;
            }
            //领了道具就隐藏,不然看广告时会闪一下
            for (int j = 0; j < itemRewards.Count; j++)
            {
                // Hides every slot first, so slots left over from a longer earlier reward list do
                // not stay visible.
                itemRewards[j].gameObject.SetActive(false);
            }
            int index = 0;
            foreach (var v in sortDic)
            {
                // Non-positive entries are skipped and index only advances on a shown reward, so
                // visible slots are packed from the first one with no gaps.
                if (v.Value > 0)
                {
                    itemRewards[index].gameObject.SetActive(true);
                    var item = BaseRewardItem.CreateByRewardId((int)v.Key,v.Value);
                    this.propDetails.Add(item);
                    itemRewards[index].InitView(item);
                    index++;
                }
            }
            UpdateAllRewards();
        }
    }
    void UpdateAllRewards()
    {
        int count = itemRewards.Count;
        for (int i = 0; i < itemRewards.Count; i++)
        {
            var item = itemRewards[i];
            //动画控制
            item.SetBgActiveState(false);
            int index = i;
            if (index < count)
            {
                // Each slot's reveal is delayed by five times the current frame time per position.
                // At 60 fps (deltaTime about 0.0167), slot 3 starts after about 0.25 seconds.
                GameEntity.TimerCtrl.Delay(index * Time.deltaTime * 5, () =>
                {
                    // The window may be destroyed before the timer fires. Unity's null check on a
                    // destroyed object returns true, so the callback then does nothing.
                    if (item.gameObject == null)
                    {
                        return;
                    }
                    item.SetBgActiveState(true);
                    item.PlayAnim();
                });
            }
            else
            {
                if (item.gameObject == null)
                {
                    return;
                }
                item.SetBgActiveState(true);
                item.PlayAnim();
            }
        }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    void OnClickGet()
    {
        times = 1;
        ToCloseWindow();
    }
    /// <summary>
    /// 领取双倍
    /// </summary>
    void OnClickVideoGet()
    {
        // The doubling takes effect in OnBeforeHide, where each reward is multiplied by times.
        times = 2;
        ToCloseWindow();
    }

    /// <summary>
    /// Reward multiplier read by OnBeforeHide: 1 for a plain or OK claim, 2 for the double button.
    /// </summary>
    int times = 1;
}
