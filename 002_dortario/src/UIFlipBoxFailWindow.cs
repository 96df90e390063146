/*
 * Shows the rewards at stake when a flip-box round is lost and reports whether the player chose to
 * continue by watching a video. Slots are built as in the award window: grid children first,
 * prefabs added as needed, one slot per positive reward. Neither button grants anything. Each one
 * sets watchVideo and closes the window, and OnBeforeHide broadcasts FlipBox_ContinueGame carrying
 * that flag.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 	<para> 失败弹窗 页面脚本</para>
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIFlipBoxFailWindow)]
public class UIFlipBoxFailWindow : UIWindow
{
	//Just for code gen,Don't Change This!
	[UIViewBinding]
    uiUIFlipBoxFailWindow ui;
    /// <summary>
    /// True only after the rebirth button is pressed. Any other way of closing reports false.
    /// </summary>
    bool watchVideo;
    
    List<UIRewardItem> itemRewards = new List<UIRewardItem>();
    protected override async ETTask OnAwake()
    {
        ui.BtnGiveUp.onClick.AddListener(OnClickFail);
        ui.BtnRebirth.AddListener(OnClickVideo);
        //子节点，记下来
        for (int i = 0; i < ui.Rewards.transform.childCount; i++)
        {
            GameObject childObj = ui.Rewards.transform.GetChild(i).gameObject;
            UIRewardItem item = new UIRewardItem();
            await item.Awake(childObj);
            itemRewards.Add(item);
        }
    }

    protected override void OnDestroy()
    {
        foreach (var item in itemRewards)
        {
            item.Destroy();
        }
        itemRewards.Clear();
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("FlipBox_ContinueGame",watchVideo));
        // Cleared after sending, so a later close without a button press reports false.
        watchVideo = false;
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        GameEntity.AudioCtrl.PlayAudio2D(130);
    }
    
    public void InitView(FlipBoxRewardData data)
    {
        // Not awaited, so the slots fill in after any prefab loads finish.
        Init().Coroutine();
        async ETTask Init()
        {
            var sortDic = data.GetSortDataDic();
            for (int k = 0; k < sortDic.Count; k++)
            {
                if (k >= itemRewards.Count)
                {
                    var newItem = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.Rewards.transform,
                        "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab", null);
                    itemRewards.Add(newItem);
                }
            }
            //领了道具就隐藏,不然看广告时会闪一下
            for (int j = 0; j < itemRewards.Count; j++)
            {
                // Hides every slot, so leftovers from a longer earlier list stay hidden.
                itemRewards[j].SetActivatedState(false);
            }
            int i = 0;
            foreach (var v in sortDic)
            {
                // Only positive values take a slot, and i advances only then, so shown rewards are
                // packed from the first slot.
                if (v.Value > 0)
                {
                    itemRewards[i].SetActivatedState(true);
                    var item = BaseRewardItem.CreateByRewardId((int)v.Key,v.Value);
                    itemRewards[i].InitView(item);
                    i++;
                }
            }
            UpdateAllRewards();
        }
    }

    void UpdateAllRewards()
    {
        for (int i = 0; i < itemRewards.Count; i++)
        {
            var item = itemRewards[i];
            //动画控制
            if (item.gameObject == null)
            {
                return;
            }
            item.SetBgActiveState(true);
        }
    }
    
    /// <summary>
    /// 认输
    /// </summary>
    void OnClickFail()
    {
        watchVideo = false;
        ToCloseWindow();
    }
    /// <summary>
    /// 看广告
    /// </summary>
    void OnClickVideo()
    {
        watchVideo = true;
        ToCloseWindow();
    }
}
