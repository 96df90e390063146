/*
 * Runs a slot machine window. On awake it wires the raffle, close and tip buttons and caches the
 * positions rewards fly to; InitView then builds one item per slot and three multiplier buttons. A
 * raffle asks GameEntity.SlotMachine for a result, masks input and lights the slots in turn
 * through three chained coroutines (fast, steady, then slowing), so the last slot lit is the won
 * one. That slot's get animation calls GetReward. The coroutine field holds whichever stage is
 * running, so hiding mid-spin can stop it and grant the reward at once.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[UIWindowConfigBinding(158)]
public partial class UISlotMachine_Act1 : UIWindow
{
    [UIViewBinding]
    private uiUISlotMachine_Act1 ui;
    /// <summary>
    /// Slot machine data; Multiples and CostPropNums are read by index 0 to 2, matching the three
    /// multiplier buttons.
    /// </summary>
    private Data_SlotMachine cfg;
    private BtnStartRaffle btnStartRaffle;
    private List<SlotMachineItem_Act1> itemList = new List<SlotMachineItem_Act1>();
    private List<UISlotMachine_Act3_BtnItem> btnItems = new List<UISlotMachine_Act3_BtnItem>(3);
    /// <summary>
    /// Starts at -1 so the first OnClickChangeMultiple call never hits the same-index early return.
    /// </summary>
    private int lastSelectBtnIndex = -1;
    /// <summary>
    /// World positions of showRewardPosList's children, read once in InitRewardPos and handed to
    /// GetReward.
    /// </summary>
    private List<Vector3> rewardPosList;
    private SlotMachineRewardCfgBase rewardCfg;
    private SlotMachineRewardType resultId;
    /// <summary>
    /// Each stage replaces this with the next stage it starts, and it is cleared when the won slot
    /// is reached; non-null means a spin is still running.
    /// </summary>
    private Coroutine coroutine;

    //记录需要循环的个数
    private int needCircleCount;

    /// <summary>
    /// Reused by PlayStartCoroutine2 so each step does not allocate a new wait.
    /// </summary>
    private WaitForSeconds wait1 = new WaitForSeconds(0.05f);

    protected override async ETTask OnAwake()
    {
        btnStartRaffle = new BtnStartRaffle();
        await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject);
        cfg = GameEntity.SlotMachine.GetSlotMachineData();
        // Without config the window closes before any listener or reward position is set up.
        if (cfg == null)
        {
            Debug.LogError("老虎机配置为空！");
            ToCloseWindow();
            return;
        }

        btnStartRaffle.Init(cfg, StartRaffle);

        ui.btnClose.AddListener(OnClickClose);
        ui.btnTip.AddListener(OnClickTip);
        InitRewardPos();
    }

    protected override void OnDestroy()
    {
        rewardPosList.Clear();
        rewardPosList = null;
        btnStartRaffle.Destroy();
        itemList.ForEach(x => { x.Destroy(); });
        btnItems.ForEach(x => { x.Destroy(); });
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        AddCanvas2TopBar();
        ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }

    protected override async ETTask OnBeforeHide()
    {
        TryRemoveCanvas();
        ui.clickerMask_Image.SetActive(false);
        // If the window hides mid-spin with a result pending, the spin is cut short and the reward
        // granted now. The final stage nulls coroutine on reaching the won slot, so this does not
        // grant a second time.
        if (coroutine != null && resultId != SlotMachineRewardType.None)
        {
            GameEntity.EventCtrl.StopCoroutine(coroutine);
            coroutine = null;
            GetReward();
        }
    }


    private void InitRewardPos()
    {
        int count = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(count);
        for (int i = 0; i < count; i++)
        {
            rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
        }
    }


    public void InitView()
    {
        InitViewAsync().Coroutine();
    }

    /// <summary>
    /// Both builders return early once their items exist, so later InitView calls only reset the
    /// machine and refresh button state.
    /// </summary>
    private async ETTask InitViewAsync()
    {
        InitSlotMachine();
        await CreateSlotItem();
        await InitBtnAsync();
    }


    private void InitSlotMachine()
    {
        ui.slotMachine.Play("idle", 0, true);
        ui.rewardNode.SetActive(false);
    }

    private async ETTask InitBtnAsync()
    {
        btnStartRaffle.UpdateWhishCoinCount();
        //初始化倍率按钮
        await CreateMulBtns();
        CheckMultipleBtnState();
        int showIndex = CheckShowMultiple();
        OnClickChangeMultiple(showIndex < 0 ? 0 : showIndex);
    }


    private async ETTask CreateSlotItem()
    {
        rewardCfg = SlotMachinecfgHelper.GetRewardBaseCfg(cfg.Id);
        if (itemList.Count > 0) return;
        int count = ui.litemLists.childCount;
        // Slot i shows the i-th value. Keys and Values of the same unchanged dictionary enumerate
        // in matching order, so this lines up with the key index used in CalcResultCircleCount.
        var list = rewardCfg.rewardDic.Values.ToList();
        for (int i = 0; i < count; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<SlotMachineItem_Act1>(ui.litemLists.GetChild(i),
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Act1/SlotMachineItem_Act1.prefab");
            item.InitView(list[i]);
            itemList.Add(item);
        }
    }

    private async ETTask CreateMulBtns()
    {
        if (btnItems.Count != 0)
        {
            return;
        }

        int needCreateCount = 3;
        for (int i = 0; i < needCreateCount; i++)
        {
            // Copied per iteration so each click lambda captures its own index rather than the
            // shared loop variable.
            int index = i;
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachine_Act3_BtnItem>(ui.multipleBtns.transform,
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachine_Act3_BtnItem.prefab");
            btnItems.Add(item);
            item.InitView(cfg.Multiples[i], () => { OnClickChangeMultiple(index); });
        }
    }

    private void CheckMultipleBtnState()
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            // Buttons for multiples not yet unlocked are hidden.
            btnItems[i].SetActive(GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[i]));
        }
    }


    /// <summary>
    /// Index 0 is kept. For a higher index the player can't afford, it steps down to the highest
    /// lower index they can afford, or -1 if none. For example, with CostPropNums {1,5,10}, 7 props
    /// and index 2: 7&lt;10, then 7&gt;=5 gives 1.
    /// </summary>
    private int CheckShowMultiple()
    {
        var props = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds);
        int state = GameEntity.SlotMachine.CurMultipleIndex;
        if (state == 0)
        {
            return state;
        }

        int[] numArr = cfg.CostPropNums;
        if (props < numArr[state])
        {
            int targetIndex = -1;
            for (int i = state - 1; i >= 0; i--)
            {
                if (props >= numArr[i])
                {
                    targetIndex = i;
                    break;
                }
            }

            state = targetIndex;
        }

        //如果最终是最后一个，但有没解锁，则走前一个
        if (state == 2 && (!GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2])))
        {
            state = 1;
        }

        return state;
    }

    private void ChangeSelectBtn(int Index)
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            btnItems[i].SetSelect(Index == i);
        }

        lastSelectBtnIndex = Index;
    }

    //切换倍率
    private void OnClickChangeMultiple(int index)
    {
        // Clicking the already selected button does nothing.
        if (index == lastSelectBtnIndex) return;
        ChangeSelectBtn(index);
        int selectIndex = index;
        // The third button stays highlighted, but the applied multiple falls back to index 1 while
        // the third multiple is locked.
        if (selectIndex == 2)
        {
            selectIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
        }

        GameEntity.SlotMachine.ChangeMultiple(selectIndex);
        btnStartRaffle.UpdateWhishCoinCount();
        btnStartRaffle.CheckDiscount();
        //积分
        if (ui.extraReward.IsActive())
        {
            var multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            var pointCountEachDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            // Points per draw times the multiple; 10 per draw at multiple 3 shows X30.
            ui.txtExtraRewardCount.SetText($"X{pointCountEachDraw * multiple}");
        }
    }

    private void StartRaffle()
    {
        resultId = GameEntity.SlotMachine.StartRaffle();
        // A result at or below None stops here, with nothing locked or animated.
        if (resultId <= SlotMachineRewardType.None)
        {
            return;
        }

        btnStartRaffle.SetRaffleBtnState(true);
        // The mask stays on until GetReward, blocking clicks during the spin.
        ui.clickerMask_Image.SetActive(true);
        PlayStartAnim();
        ui.rewardNode.SetActive(false);
        //积分
        if (ui.extraReward.IsActive())
        {
            var multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            var pointCountEachDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            // Weekly rank score is added when the spin starts, not when the reward lands.
            GameEntity.WeeklyRank.AddScore_Player(multiple * pointCountEachDraw);
        }
    }

    private void PlayStartAnim()
    {
        ui.slotMachine.Play("start", 0, true);
        needCircleCount = CalcResultCircleCount();
        // The first stage lights two full laps at two frames per step.
        int tempCount = itemList.Count * 2;
        coroutine = GameEntity.EventCtrl.StartCoroutine(PlayStartCoroutine1(tempCount));
    }

    /// <summary>
    /// Slot i shows the i-th reward of rewardDic; the run lands on step (count - 1) % slots, so
    /// three laps plus the won slot's index plus one ends there.
    /// </summary>
    private int CalcResultCircleCount()
    {
        int resultIndex = rewardCfg.rewardDic.Keys.ToList().IndexOf(resultId);
        return itemList.Count * 3 + resultIndex + 1;
    }

    System.Collections.IEnumerator PlayStartCoroutine1(int count)
    {
        int tempCount = count;
        int index = 0;
        while (count > 0)
        {
            if (index >= itemList.Count)
            {
                index = 0;
            }

            itemList[index].PlayStartAnim();
            index++;
            count--;
            yield return null;
            yield return null;
        }

        // Stage two lights what is left of needCircleCount after the six slowing steps, starting
        // from index 0 because two full laps end there. For example, with 8 slots and resultIndex
        // 3: 28 in total, 16 here, 6 in stage two.
        coroutine = GameEntity.EventCtrl.StartCoroutine(PlayStartCoroutine2(needCircleCount - tempCount - 6));
    }

    System.Collections.IEnumerator PlayStartCoroutine2(int count)
    {
        int index = 0;
        while (count > 0)
        {
            if (index >= itemList.Count)
            {
                index = 0;
            }

            itemList[index].PlayStartAnim();
            index++;
            count--;
            yield return wait1;
        }

        // Stage three resumes where stage two stopped. Continuing the example, stage two lights 0
        // to 5, then stage three lights 6, 7, 0, 1 and 2 and stops on 3.
        coroutine = GameEntity.EventCtrl.StartCoroutine(PlayStartCoroutine3(6, index));
    }

    System.Collections.IEnumerator PlayStartCoroutine3(int count, int index)
    {
        while (count > 0)
        {
            if (index >= itemList.Count)
            {
                index = 0;
            }

            // The sixth step plays the get animation on the won slot, whose completion calls
            // GetReward. It also clears coroutine so OnBeforeHide won't grant again.
            if (count == 1)
            {
                itemList[index].PlayGetAnim(GetReward);
                GameEntity.EventCtrl.StopCoroutine(coroutine);
                coroutine = null;
                break;
            }

            itemList[index].PlayStartAnim();
            index++;
            count--;
            // The delay grows as count falls, from 0.1s to 0.3s over the five lit steps, so the
            // spin slows down.
            yield return new WaitForSeconds(0.05f + 0.05f * Mathf.Abs(count - 6));
        }
    }

    /// <summary>
    /// Called from the won slot's get animation or from OnBeforeHide. It undoes what StartRaffle
    /// set: mask off, button unlocked, machine back to idle.
    /// </summary>
    private void GetReward()
    {
        //先发出获得奖励
        GameEntity.SlotMachine.GetReward(rewardPosList);
        //展示奖励，并显示结算动画
        SetRewardNode();
        ui.slotMachine.Play("idle", 0, true);
        ui.clickerMask_Image.SetActive(false);
        btnStartRaffle.SetRaffleBtnState(false);
        btnStartRaffle.UpdateWhishCoinCount();
    }

    private void SetRewardNode()
    {
        var rewardItem = GameEntity.SlotMachine.RewardItem;
        if (rewardItem == null)
        {
            ui.rewardNode.SetActive(false);
            return;
        }

        ui.rewardNode.SetActive(true);
        ui.rewardIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(rewardItem.PropId));
        ui.rewardCountTxt.SetText(UnitUtils.ConvertCurrencyFormat(rewardItem.AwardPropCount));
        // Plays once on track 1, layered over the looping idle on track 0.
        ui.slotMachine.Play("refresh", 1, false);
    }

    #region 界面按钮事件

    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickTip()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>();
    }

    #endregion

    #region Private MOD

    private void AddCanvas2TopBar()
    {
        // Gives the top window its own canvas sorted at 110 while this window shows;
        // TryRemoveCanvas destroys it on hide.
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>("");
        canvas.overrideSorting = true;
        canvas.sortingOrder = 110;
    }

    private void TryRemoveCanvas()
    {
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();
        if (canvas != null) UnityEngine.Object.Destroy(canvas);
    }

    #endregion
}
