/*
 * Ranking window for slot machine activity 1. Showing it fills an embedded finish-reward panel and
 * builds rank rows from SlotMachinecfgHelper.RankDisorder. It then plays staggered row animations,
 * writes the countdown text and fits the layout to the screen height. Rows are pooled in itemList,
 * reused across shows, and any extra rows are hidden. A timer under UISlotMachineRankAct1TimerKey
 * drives the row animations and is removed before hiding, while the countdown text is refreshed by
 * the Event_OnSlotMachineRank_CountDown event as well as once at show time.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎机活动1排行榜
/// </summary>
[UIWindowConfigBinding((int) UIWindowEnum.UISlotMachineRank_Act1)]
public class UISlotMachineRank_Act1 : UIWindow
{
    [UIViewBinding] private uiUISlotMachineRank_Act1 ui;
    private UISlotMachineFinishRankReward            uiUISlotMachineFinishRankReward = new UISlotMachineFinishRankReward();

    protected override async ETTask OnAwake()
    {
        ui.btnColse.AddListener(ToCloseWindow);
        // The panel is bound to a child found by path and started without awaiting, so OnAwake
        // returns before the panel's own Awake finishes.
        uiUISlotMachineFinishRankReward.Awake(ui.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(item => item.Destroy());
        uiUISlotMachineFinishRankReward.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // InitView runs as a detached task, so the window can appear while rows are still being
        // created.
        InitView().Coroutine();
    }

    protected override async ETTask OnBeforeHide()
    {
        // Stops the staggered animation timer so its callback no longer runs while hidden; the
        // next show registers a new one.
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRankAct1TimerKey);
        itemList.ForEach(x => x.OnHide());
    }

    #region 排行榜数据

    private List<UISlotMachineRankItem_Act1> itemList            = new List<UISlotMachineRankItem_Act1>();
    private string UISlotMachineRankAct1TimerKey = "UISlotMachineRankAct1TimerKey";

    /// <summary>
    /// Passed unchanged to every row's PlayAnim together with that row's index.
    /// </summary>
    private float[] times = {3, 3.5f, 3.9f, 4.4f, 4.88f, 5f};

    public async ETTask InitView()
    {
        uiUISlotMachineFinishRankReward.InitView(ToCloseWindow);

        // Awaited so itemList is fully populated before PlayRoleAnim reads its count.
        await CreateItem();
        PlayRoleAnim();

        OnRankCountDown();
        AdjustUIForResolution();
    }

    /// <summary>
    /// 老虎机活动1排行奖励创建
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
                // Row i shows entry i of the shuffled list; calling InitView on a reused row
                // replaces what the previous show set.
                item.InitView(sortList[i], SlotMachineWindowType.Activity1);
                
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
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act1>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Act1/UISlotMachineRankItem_Act1.prefab");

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
        // The callback is registered with interval 0.1 and a repeat count equal to the pool size.
        // The captured index advances on each call, so row 0 animates first, then row 1 and so on.
        // The count includes rows that CreateItem deactivated.
        GameEntity.TimerCtrl.AddTimer(UISlotMachineRankAct1TimerKey, 0.1f, totalCount, () =>
        {
            itemList[index].PlayAnim(index, times);
            index++;
        });
    }

    /// <summary>
    /// 适配
    /// </summary>
    private void AdjustUIForResolution()
    {
        float targetAspect = 2.1666667f;//最大比例
        // Height over width, so a portrait screen gives a value above 1.
        float deviceAspect = (float)Screen.height / Screen.width;
        float minY = -160f;
        float maxY = 0f;
        float minAspect = 0.82f;
        float maxAspect = 1.0f;

        // The closer the device ratio is to targetAspect, the higher the top edge. At 2.1666667
        // the clamp gives 1.0 and the result is 0. At 2.0 it gives about 0.833, so
        // (0.833-0.82)/0.18*160-160 is about -148. At 1.5 the clamp floors at 0.82 and the result
        // is -160. Ratios above the target are reduced the same way as ratios below it.
        float newOffsetMaxY = (Mathf.Clamp(maxAspect - Mathf.Abs(targetAspect - deviceAspect), minAspect, maxAspect) - minAspect) / (maxAspect - minAspect) * (maxY - minY) + minY;

        ui.contentNode.offsetMax = new Vector2(0f, newOffsetMaxY);
    }

    [EventBinding("Event_OnSlotMachineRank_CountDown")]
    private void OnRankCountDown(BaseEventArgs args = null)
    {
        // The default null args let InitView call this directly, so the text is filled before the
        // first event arrives.
        ui.duringTimeTxt.SetTextID("BattlePass_2",TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond()));
    }

    #endregion
}

public class uiUISlotMachineRank_Act1 : MonoBehaviour
{
    public RectTransform contentNode;
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

    private void Awake()
    {
        // Paths must match the prefab hierarchy; a missing child makes Find return null and the
        // GetComponent call throw.
        contentNode = transform.Find("contentNode").GetComponent<RectTransform>();
        btnColse = transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("contentNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
