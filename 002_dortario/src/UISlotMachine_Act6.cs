/*
 * Runs a slot machine window with three multiplier buttons. On awake it loads the machine data,
 * wires the raffle, close and tip buttons, caches the reward positions and subscribes to Spine
 * animation events. A draw starts in OnClickRaffle and plays the down and light animations. The
 * Spine "get" event then plays the result, settles the reward and starts a keyed timer that calls
 * OnAfterGet to return to idle. isGetReward and isAmim are shared by these steps and by
 * OnBeforeHide, which settles a draw that has started but not finished.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBindingAttribute((int)UIWindowEnum.UISlotMachine_Act6)]
public class UISlotMachine_Act6 : UIWindow
{
    /// <summary>
    /// Key of the one post-result timer, so OnBeforeHide can cancel a pending OnAfterGet by name.
    /// </summary>
    const string UISlotMachine_Act6TimerKey = "UISlotMachine_Act6TimerKey";
    [UIViewBinding] private uiUISlotMachine_Act6 ui;
    private Data_SlotMachine cfg;
    /// <summary>
    /// Index i of this list lines up with cfg.Multiples[i] and cfg.CostPropNums[i]; CreateMulBtns
    /// fills it only once.
    /// </summary>
    private List<UISlotMachine_Act6_BtnItem> btnItems = new(3);
    /// <summary>
    /// -1 means nothing is selected yet, so the first OnClickChangeMultiple call always gets past
    /// its same-index guard.
    /// </summary>
    private int lastSelectBtnIndex = -1;
    private BtnStartRaffle btnStartRaffle; //抽奖按钮
    private List<Vector3> rewardPosList; //奖励位置列表
    /// <summary>
    /// Set when a draw starts and cleared by OnAfterGet; OnBeforeHide reads it to settle a reward
    /// whose animation was cut short.
    /// </summary>
    private bool isGetReward = false; // 是否获取过奖励
    /// <summary>
    /// Keeps OnGet from settling the same draw twice if the "get" event fires again while the
    /// result is showing.
    /// </summary>
    private bool isAmim = false; // 是否正在动画中
    protected override async ETTask OnAwake()
    {
        btnStartRaffle = new BtnStartRaffle();
        await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject);
        //老虎机数据
        cfg = GameEntity.SlotMachine.GetSlotMachineData();
        // Without data the window closes at once and never wires its buttons or subscribes to
        // animation events.
        if (cfg == null)
        {
            Debug.LogError("老虎机配置为空！");
            ToCloseWindow();
            return;
        }

        btnStartRaffle.Init(cfg, OnClickRaffle);
        ui.btnClose.AddListener(OnClickClose);
        ui.btnTip.AddListener(OnClickTip);

        // Must run before any draw, because GetReward receives this list.
        InitRewardPos();

        AddEvent();
    }

    protected override void OnDestroy()
    {
        rewardPosList.Clear();
        rewardPosList = null;
        btnStartRaffle.Destroy();
        btnItems.ForEach(x => x.Destroy());
        RemoveEvent();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        AddCanvas2TopBar();
        ui.slotMachine.SetActive(true);
        ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }

    protected override async ETTask OnBeforeHide()
    {
        TryRemoveCanvas();
        ui.clickerMask_Image.SetActive(false);
        // Cancel the pending callback first, so OnAfterGet cannot fire later against a hidden
        // window.
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachine_Act6TimerKey);
        isAmim = false;
        // A draw that started but has not finished is settled here, and its state is reset through
        // OnAfterGet.
        if (isGetReward)
        {
            GameEntity.SlotMachine.GetReward(rewardPosList);
            OnAfterGet();
        }

        ui.slotMachine.SetActive(false);
    }


    public void InitView()
    {
        ui.clickerMask_Canvas.SetActive(false);
        ui.rewardNode.SetActive(false);
        // Runs without being awaited, so the idle animation starts before the buttons may exist.
        InitBtns().Coroutine();
        PlayIdleAnim();
    }

    private void InitRewardPos()
    {
        int childCount = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(childCount);
        for (int i = 0; i < childCount; i++)
        {
            var rectTransform = ui.showRewardPosList.GetChild(i);
            rewardPosList.Add(rectTransform.position);
        }
    }

    private async ETTask InitBtns()
    {
        btnStartRaffle.UpdateWhishCoinCount();
        await CreateMulBtns();
        CheckMultipleBtnState();
        var mulIndex = CheckShowMultiple();
        // CheckShowMultiple returns -1 when no tier is affordable, and that falls back to the
        // first multiplier.
        OnClickChangeMultiple(mulIndex < 0 ? 0 : mulIndex);
    }

    private async ETTask CreateMulBtns()
    {
        // Buttons persist across shows, and later InitView calls only refresh their state and
        // selection.
        if (btnItems.Count != 0)
        {
            return;
        }

        const int needCreateCount = 3;
        for (int i = 0; i < needCreateCount; i++)
        {
            // Copy the loop index so that each closure captures its own button index.
            var index = i;
            var mulBtn = await GameEntity.UICtrl.CreateElement<UISlotMachine_Act6_BtnItem>(ui.multipleBtns.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act6/UISlotMachine_Act6_BtnItem.prefab");
            btnItems.Add(mulBtn);
            mulBtn.InitView(cfg.Multiples[i], () => { OnClickChangeMultiple(index); });
        }
    }

    private void CheckMultipleBtnState()
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            // A multiplier that is not in the unlock list has its button hidden.
            btnItems[i].SetActive(GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[i]));
        }
    }

    private void ChangeSelectBtn(int Index)
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            btnItems[i].SetSelect(Index == i);
        }

        lastSelectBtnIndex = Index;
    }

    /// <summary>
    /// 根据拥有的道具数量，切换到合适的倍数
    /// </summary>
    private int CheckShowMultiple()
    {
        // Total the player owns of the cost props, compared below against each tier's cost.
        double multipleCost = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds, true);
        int curSelectMultipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
        if (curSelectMultipleIndex == 0)
        {
            //1倍
            return curSelectMultipleIndex;
        }

        // Example: the index is 2, costs are {10, 30, 50} and 35 are owned. 35 < 50, so the loop
        // checks i = 1, finds 35 >= 30 and picks 1. With 5 owned, no tier fits and the result is
        // -1.
        int[] costNums = cfg.CostPropNums;
        if (multipleCost < costNums[curSelectMultipleIndex])
        {
            int index = -1;
            for (int i = curSelectMultipleIndex - 1; i >= 0; i--)
            {
                if (multipleCost >= costNums[i])
                {
                    index = i;
                    break;
                }
            }

            curSelectMultipleIndex = index;
        }

        // A locked third multiplier falls back to the second.
        if (curSelectMultipleIndex == 2)
        {
            curSelectMultipleIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
        }

        return curSelectMultipleIndex;
    }

    private void OnClickChangeMultiple(int index)
    {
        // Skips repeat clicks on the selected button, which also skips the refreshes below.
        if (index == lastSelectBtnIndex)
        {
            return;
        }

        ChangeSelectBtn(index);
        int realIndex = index;
        // The highlight stays on button 2, but SlotMachine gets index 1 while the third multiplier
        // is locked.
        if (realIndex == 2)
        {
            realIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
        }

        GameEntity.SlotMachine.ChangeMultiple(realIndex);
        btnStartRaffle.UpdateWhishCoinCount();
        btnStartRaffle.CheckDiscount();
        ui.mulTxt.SetText(string.Format("x{0}", GameEntity.SlotMachine.GetSlotMachineMultiple()));
        if (ui.extraReward.IsActive() == true)
        {
            var mul = GameEntity.SlotMachine.GetSlotMachineMultiple();
            var score = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            // Example: multiple 3 and 10 points per draw show "X30".
            ui.txtExtraRewardCount.SetText(string.Format("X{0}", mul * score));
        }
    }

    private void OnClickRaffle()
    {
        var startStatus = GameEntity.SlotMachine.StartRaffle();
        // A status of zero or less means the draw did not start, and no state or animation
        // changes.
        if (startStatus <= 0)
        {
            //不成功
            return;
        }

        isGetReward = true;
        btnStartRaffle.SetRaffleBtnState(true);
        // The mask blocks input until OnAfterGet hides it.
        ui.clickerMask_Canvas.SetActive(true);
        PlayReffleAnim();

        if (ui.extraReward.IsActive() == true)
        {
            var mul = GameEntity.SlotMachine.GetSlotMachineMultiple();
            var score = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            // The weekly rank score is added when the draw starts, not when the reward arrives.
            GameEntity.WeeklyRank.AddScore_Player(mul * score);
        }
    }

    /// <summary>
    /// 抽到结果
    /// </summary>
    private void GetReward()
    {
        GameEntity.SlotMachine.GetReward(rewardPosList);
        SetRewardNode();
    }

    private void SetRewardNode()
    {
        var reward = GameEntity.SlotMachine.RewardItem;
        if (reward == null)
        {
            ui.rewardNode.SetActive(false);
            return;
        }

        ui.rewardNode.SetActive(true);
        ui.rewardIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(reward.PropId));
        ui.rewardCountTxt.SetText(UnitUtils.ConvertCurrencyFormat(reward.AwardPropCount));
    }


    private void PlayReffleAnim()
    {
        ui.slotMachine.Play("down");
        // The light loop runs on track 1 next to down, so OnAfterGet can stop that track on its
        // own.
        ui.slotMachine.Play("light", 1, true);
    }

    private void PlayIdleAnim()
    {
        ui.slotMachine.Play("idle", isLoop: true);
    }

    private void AddEvent()
    {
        // Added in OnAwake and removed in OnDestroy; all reward timing hangs on this event.
        ui.slotMachine.AnimationState.Event += OnGet;
    }

    private void RemoveEvent()
    {
        ui.slotMachine.AnimationState.Event -= OnGet;
    }

    private void OnGet(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "get")
        {
            if (isAmim)
            {
                return;
            }

            isAmim = true;
            ui.slotMachine.Play("result", isLoop: true);
            GetReward();
            GameEntity.TimerCtrl.AddTimer(UISlotMachine_Act6TimerKey, 1, 1, OnAfterGet);
        }
    }

    private void OnAfterGet()
    {
        // Stops the track 1 light loop before idle takes over.
        ui.slotMachine.Stop(0f, 1);
        PlayIdleAnim();
        ui.clickerMask_Canvas.SetActive(false);
        btnStartRaffle.SetRaffleBtnState(false);
        isAmim = false;
        isGetReward = false;
    }

    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickTip()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>();
    }

    /// <summary>
    /// 在打开ui的第一层界面添加canvas，防止ui被挡住
    /// </summary>
    private void AddCanvas2TopBar()
    {
        // Gives the top open window its own Canvas with a fixed sorting order.
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = 110;
    }

    /// <summary>
    /// 移除界面打开时添加的Canvas
    /// </summary>
    private void TryRemoveCanvas()
    {
        // Removes a Canvas from whichever window is on top at hide time.
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();
        if (canvas != null)
        {
            Object.Destroy(canvas);
        }
    }
}
