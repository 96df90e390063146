/*
 * Ranking window for slot machine activity 3, with the same show flow as activity 1. Showing it
 * fills the finish-reward panel, awaits creation of pooled rank rows from
 * SlotMachinecfgHelper.RankDisorder, then starts a staggered animation timer and writes the
 * countdown. Unlike activity 1, screen fitting changes the vertical spacing between rows instead
 * of the top offset. Rows pass only their index to PlayAnim. The timer under
 * UISlotMachineRankAct3TimerKey is removed before hiding, and the countdown text also follows
 * Event_OnSlotMachineRank_CountDown.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎机活动3排行榜
/// </summary>
[UIWindowConfigBinding((int) UIWindowEnum.UISlotMachineRank_Act3)]
public class UISlotMachineRank_Act3 : UIWindow
{
    [UIViewBinding] private uiUISlotMachineRank_Act3 ui;
    private UISlotMachineFinishRankReward            uiUISlotMachineFinishRankReward = new UISlotMachineFinishRankReward();

    protected override async ETTask OnAwake()
    {
        ui.btnColse.AddListener(ToCloseWindow);
        // Here the panel sits under a child named "#" rather than under contentNode, matching the
        // paths used by uiUISlotMachineRank_Act3.
        uiUISlotMachineFinishRankReward.Awake(ui.transform.Find("#/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(item => item.Destroy());
        uiUISlotMachineFinishRankReward.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Detached, so the window shows while the rows are still being created.
        InitView().Coroutine();
    }

    protected override async ETTask OnBeforeHide()
    {
        // Removing the key stops the row animation callbacks; a later show registers the timer
        // again from index 0.
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRankAct3TimerKey);
        itemList.ForEach(x => x.OnHide());
    }

    #region 排行榜数据

    private List<UISlotMachineRankItem_Act3> itemList            = new List<UISlotMachineRankItem_Act3>();
    private string UISlotMachineRankAct3TimerKey = "UISlotMachineRankAct3TimerKey";

    /// <summary>
    /// 老虎机活动3排行榜
    /// </summary>
    public async ETTask InitView()
    {
        uiUISlotMachineFinishRankReward.InitView(ToCloseWindow);

        // Awaited so the animation timer's repeat count covers every pooled row.
        await CreateItem();
        PlayRoleAnim();

        OnRankCountDown();
        AdjustUIForResolution();
    }

    /// <summary>
    /// 老虎机活动3排行奖励创建
    /// </summary>
    private async ETTask CreateItem()
    {
        //排序是打乱的
        var sortList = SlotMachinecfgHelper.RankDisorder();

        var count = sortList.Count;

        if (count > itemList.Count)
        {
            var createCount = count - itemList.Count; //需要创建的数目
            await CreateRankItems(createCount);
        }

        //设置激活状态
        for (var i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < count)
            {
                // Activity 3 rows take only the rank entry; a reused row is overwritten by it.
                item.InitView(sortList[i]);
                
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateRankItems(int needCount)
    {
        for (var i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act3>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachineRankItem_Act3.prefab");

            itemList.Add(item);
        }
    }

    /// <summary>
    /// 播放角色
    /// </summary>
    private void PlayRoleAnim()
    {
        var totalCount = itemList.Count;
        var index = 0;
        // Same stagger as activity 1 but at 0.2 intervals. The captured index runs from 0 up to
        // the pool size minus one, hidden rows included.
        GameEntity.TimerCtrl.AddTimer(UISlotMachineRankAct3TimerKey, 0.2f, totalCount, () =>
        {
            itemList[index].PlayAnim(index);
            index++;
        });
    }

    /// <summary>
    /// 适配
    /// </summary>
    private void AdjustUIForResolution()
    {
        float targetAspect = 2.1666667f;//最大比例
        float deviceAspect = (float)Screen.height / Screen.width;
        
        float minSpacing = -44.5f;
        float maxSpacing = -10.5f;
        float minAspect = 0.8f; // 最小界面比例
        float maxAspect = 1.0f; // 最大界面比例
        // The clamp maps the ratio's closeness to the target onto [-44.5, -10.5]. At a device
        // ratio of 2.1666667 the result is -10.5. At 2.0 it is (0.833-0.8)/0.2*34-44.5, about
        // -38.8. At 1.5 or below the clamp floors at 0.8 and the result is -44.5.
        float newSpacing = (Mathf.Clamp(maxAspect - Mathf.Abs(targetAspect - deviceAspect), minAspect, maxAspect) - minAspect) 
                           / (maxAspect - minAspect) * (maxSpacing - minSpacing) + minSpacing;
        // The inner clamp already bounds the ratio to [0, 1], so this outer clamp only matters if
        // the constants change.
        ui.content.GetComponent<VerticalLayoutGroup>().spacing = Mathf.Clamp(newSpacing, minSpacing, maxSpacing);
    }

    [EventBinding("Event_OnSlotMachineRank_CountDown")]
    private void OnRankCountDown(BaseEventArgs args = null)
    {
        // Called directly from InitView with null args for the first fill, then again on each
        // countdown event.
        ui.duringTimeTxt.SetTextID("BattlePass_2",TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond()));
    }

    #endregion
}

public class uiUISlotMachineRank_Act3 : MonoBehaviour
{
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

    private void Awake()
    {
        // Every path goes through the child named "#"; if one is missing, Find returns null and
        // GetComponent throws.
        btnColse = transform.Find("#/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = transform.Find("#/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = transform.Find("#/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("#/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
