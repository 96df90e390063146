/*
 * Runs a three-reel slot machine draw window. OnAwake reads the config, wires the buttons and
 * records the world positions of the reward markers. Each show subscribes to Spine animation
 * events, and each hide removes them. A raffle click asks GameEntity.SlotMachine for a result and
 * fills every reel with random icons. It then writes the result icons into the middle cell and
 * staggers spin and stop animations with timers. When the third reel stops, the reward is
 * collected at once, or after a "special" animation whose "glow" event collects it. A click mask
 * blocks input from the start of the spin until the reward is collected.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;

[UIWindowConfigBinding(153)]
public class UISlotMachine_Act3 : UIWindow
{
    [UIViewBinding] private uiUISlotMachine_Act3 ui;
    private Data_SlotMachine cfg;
    /// <summary>
    /// Filled once by CreateMulBtns. Position i matches cfg.Multiples[i] and cfg.CostPropNums[i].
    /// </summary>
    private List<UISlotMachine_Act3_BtnItem> btnItems = new List<UISlotMachine_Act3_BtnItem>(3);
    private BtnStartRaffle btnStartRaffle;
    /// <summary>
    /// Seconds the reels spin, counted from the start of the draw, before the first reel starts its
    /// finish animation.
    /// </summary>
    private const float AnimLoopTime = 2f;

    private const string UISlotMachine_Act3TimerKey = "UISlotMachine_Act3TimerKey";
    /// <summary>
    /// Set on every draw by CheckIsSpecial and read in OnAnimFinish to pick the reward path.
    /// </summary>
    private bool isSpecial;
    private int[] rewardDesigns;
    /// <summary>
    /// Starts at -1 so the first OnClickChangeMultiple call, which always gets an index of 0 or
    /// more, is never skipped.
    /// </summary>
    private int lastSelectBtnIndex = -1;
    /// <summary>
    /// World positions of showRewardPosList's children, in child order, captured once and passed to
    /// SlotMachine.GetReward.
    /// </summary>
    private List<Vector3> rewardPosList;

    /// <summary>
    /// btnStartRaffle is awaited before the config check. If the config is null, the window closes
    /// and returns before any listener is added or any reward position is read.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        btnStartRaffle = new BtnStartRaffle();
        await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject);
        cfg = GameEntity.SlotMachine.GetSlotMachineData();
        if (cfg == null)
        {
            Debug.LogError("老虎机配置为空！");
            ToCloseWindow();
            return;
        }

        btnStartRaffle.Init(cfg, OnClickRaffle);
        ui.btnClose.AddListener(OnClickClose);
        ui.btnTip.AddListener(OnClickTip);
        InitRewardPos();
    }

    protected override void OnDestroy()
    {
        rewardPosList.Clear();
        rewardPosList = null;
        btnStartRaffle.Destroy();
        btnItems.ForEach(x => { x.Destroy(); });
    }

    /// <summary>
    /// AddEvent here and RemoveEvent in OnBeforeHide keep subscriptions balanced across repeated
    /// show and hide. extraReward is shown only while the weekly rank activity runs, and its active
    /// state later decides whether draws add weekly score.
    /// </summary>
    protected override async ETTask OnBeforeShow(params object[] args)
    {
        AddCanvas2TopBar();
        AddEvent();
        ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }
    protected override async ETTask OnBeforeHide()
    {
        TryRemoveCanvas();
        RemoveEvent();
        // Hiding the mask here means a window hidden mid-spin does not open next time with input
        // blocked.
        ui.clickerMask_Image.SetActive(false);
    }

    private void InitRewardPos()
    {
        int childCount = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(childCount);
        for (int i = 0; i < childCount; i++)
        {
            rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
        }
    }


    /// <summary>
    /// 界面UI初始化
    /// </summary>
    public void InitView()
    {
        InitSlotMachine();
        InitBtns().Coroutine();
        ui.rewardNode.SetActive(false);
    }

    private void InitSlotMachine()
    {
        ui.slotMachine.Play("idle", 0, true);
        InitSlot().Coroutine();
    }

    private async ETTask InitSlot()
    {
        await SetSlotTexture(ui.slot1);
        await SetSlotTexture(ui.slot2);
        await SetSlotTexture(ui.slot3);
    }

    /// <summary>
    /// Order matters. The buttons must exist before locked ones are hidden, and a tier is picked
    /// only after that. A -1 from CheckShowMultiple (nothing affordable) falls back to index 0.
    /// </summary>
    private async ETTask InitBtns()
    {
        btnStartRaffle.UpdateWhishCoinCount();
        await CreateMulBtns();
        CheckMultipleBtnState();
        int canShowMultipleIndex = CheckShowMultiple();
        OnClickChangeMultiple(canShowMultipleIndex < 0 ? 0 : canShowMultipleIndex);
    }

    private async ETTask CreateMulBtns()
    {
        // Reopening the window keeps the existing three buttons instead of creating three more.
        if (btnItems.Count != 0) return;
        int needCreateCount = 3;
        for (int i = 0; i < needCreateCount; i++)
        {
            // Copying i is needed because a lambda capturing the for variable itself would see its
            // final value, 3, on every button.
            int index = i;
            var btn1 = await GameEntity.UICtrl.CreateElement<UISlotMachine_Act3_BtnItem>(
                ui.multipleBtns.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachine_Act3_BtnItem.prefab");
            btnItems.Add(btn1);
            // Needs cfg.Multiples to have at least three entries.
            btn1.InitView(cfg.Multiples[i], () => { OnClickChangeMultiple(index); });
        }
    }

    /// <summary>
    /// 检查倍率按键的显示状态
    /// </summary>
    private void CheckMultipleBtnState()
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            int multiple = cfg.Multiples[i];
            btnItems[i].SetActive(GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(multiple));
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
    /// 检查显示倍率
    /// 1.检查当前倍率是否合法（不扣钻石之类），不合法则返回低一档倍率
    /// </summary>
    private int CheckShowMultiple()
    {
        double ticketCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds, true);

        //当前倍率
        int curMultipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
        if (curMultipleIndex == 0) return curMultipleIndex;
        int[] costNums = cfg.CostPropNums;
        //检查是否已经不足
        if (ticketCount < costNums[curMultipleIndex])
        {
            int alterMultipleIndex = -1;
            for (int i = curMultipleIndex - 1; i >= 0; i--)
            {
                if (ticketCount >= costNums[i])
                {
                    alterMultipleIndex = i;
                    break;
                }
            }

            curMultipleIndex = alterMultipleIndex;
        }

        // Even when index 2 is affordable, a locked third multiplier drops it to 1.
        if (curMultipleIndex == 2)
            curMultipleIndex = !GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 1 : curMultipleIndex;
        return curMultipleIndex;
    }

    private void AddEvent()
    {
        // Only slot3 gets the special event handler, so its "glow" event alone collects the reward
        // on the special path.
        AddSpecialAnimEvent(ui.slot3);
        ui.slotMachine.AnimationState.Event += OnRefreshEvent;
    }

    private void RemoveEvent()
    {
        ui.slot3.AnimationState.Event -= SpecialAnimEvent;
        ui.slotMachine.AnimationState.Event -= OnRefreshEvent;
    }

    private async ETTask SetSlotTexture(SkeletonGraphic skeleton)
    {
        // The loop runs i from 1 to 6, filling Tex_Icon01 to Tex_Icon06; for example, i = 1 gives
        // "Tex_Icon01". Each cell gets an independent random pick from cfg.IconShow, which must
        // not be empty because Random.Range's int upper bound is exclusive.
        const int length = 7;
        const string tempSlotName = "Tex_Icon0{0}";
        const string attmName = "Tex_Icon";
        int[] icons = cfg.IconShow;
        for (int i = 1; i < length; i++)
        {
            string slotName = string.Format(tempSlotName, i);
            await skeleton.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(icons[Random.Range(0, icons.Length)]));
        }
    }

    /// <summary>
    /// A result type at or below None returns before any UI changes. After that, the order is
    /// needed: InitSlot rewrites every cell, including Tex_Icon05, so SetRewardSlot must run after
    /// it or the result icons would be overwritten. Weekly score is added when the draw starts, as
    /// multiple times points per draw; for example, 3 × 10 adds 30.
    /// </summary>
    private async ETTask StartRaffle()
    {
        SlotMachineRewardType type = GameEntity.SlotMachine.StartRaffle();
        if (type <= SlotMachineRewardType.None) return; //抽奖出了问题
        btnStartRaffle.SetRaffleBtnState(true);
        ui.clickerMask_Image.SetActive(true);
        CheckIsSpecial(type);
        await InitSlot();
        SetRewardSlot();
        PlayAnim();
        ui.rewardNode.SetActive(false);
        if (ui.extraReward.IsActive())
        {
            var multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            var getPointCount = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            GameEntity.WeeklyRank.AddScore_Player(multiple * getPointCount);
        }
    }

    private void CheckIsSpecial(SlotMachineRewardType resultId)
    {
        rewardDesigns = GameEntity.SlotMachine.GetDesigns();
        // These four reward types send the draw down the special path, which waits for slot3's
        // "glow" event before collecting the reward.
        if (resultId == SlotMachineRewardType.OnlyPropItem ||
            resultId == SlotMachineRewardType.PropItemAndOther ||
            resultId == SlotMachineRewardType.PureTreasureChest ||
            resultId == SlotMachineRewardType.TreasureChestAndOther)
        {
            //存在特殊结果的资源
            isSpecial = true;
            return;
        }

        isSpecial = false;
    }

    private void AddSpecialAnimEvent(SkeletonGraphic skeleton)
    {
        skeleton.AnimationState.Event += SpecialAnimEvent;
    }

    /// <summary>
    /// On the special path, this replaces OnAnimFinish's direct collection. It plays "cheerful",
    /// collects the reward, lifts the mask and returns the machine to idle.
    /// </summary>
    private void SpecialAnimEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "glow")
        {
            ui.cheerful.Play("start", 0, false);
            GetReward();
            ui.clickerMask_Image.SetActive(false);
            ui.slotMachine.Play("idle", 0, true);
        }
    }

    /// <summary>
    /// 聚合奖励项的获取
    /// </summary>
    private void GetReward()
    {
        GameEntity.SlotMachine.GetReward(rewardPosList);
        SetRewardNode();
    }

    /// <summary>
    /// No reward item hides the node. Otherwise "refresh" plays on track 1, leaving the idle loop
    /// on track 0 running, and its "change" event fills in the node in OnRefreshEvent.
    /// </summary>
    private void SetRewardNode()
    {
        if (GameEntity.SlotMachine.RewardItem == null)
        {
            ui.rewardNode.SetActive(false);
            return;
        }

        ui.slotMachine.Play("refresh", 1, false);
    }

    private void OnRefreshEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "change")
        {
            // Reads SlotMachine.RewardItem at event time and assumes it is set, which
            // SetRewardNode checked before starting "refresh".
            if (!ui.rewardNode.gameObject.activeInHierarchy) ui.rewardNode.SetActive(true);
            BaseRewardItem rewardItem = GameEntity.SlotMachine.RewardItem;
            ui.rewardIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(rewardItem.PropId),
                false);
            ui.rewardCountTxt.SetText(UnitUtils.ConvertCurrencyFormat(rewardItem.AwardPropCount,
                2, false, false));
        }
    }

    /// <summary>
    /// Timeline: reels 1, 2 and 3 start at 0, 0.2 and 0.4 seconds. The timer fires after
    /// AnimLoopTime, when reel 1 finishes, reel 2 finishes 0.5 seconds later and reel 3 1 second
    /// later. Each stop sound plays 0.5 seconds after its reel's finish starts. Only reel 3's
    /// completion calls OnAnimFinish.
    /// </summary>
    private void PlayAnim()
    {
        PlaySlotMachineAnim();
        PlaySlotAnim(ui.slot1);

        GameEntity.TimerCtrl.Delay(0.2f, () => { PlaySlotAnim(ui.slot2); }, true);

        GameEntity.TimerCtrl.Delay(0.4f, () => { PlaySlotAnim(ui.slot3); }, true);

        GameEntity.TimerCtrl.AddTimer(UISlotMachine_Act3TimerKey, AnimLoopTime, 1, () =>
        {
            PlaySlotFinish(ui.slot1);
            GameEntity.TimerCtrl.Delay(0.5f, () =>
            {
                GameEntity.AudioCtrl.Play2DAudioByTag(
                    AutoPlayTag.SlotMachineStop1);
            }, true);
            GameEntity.TimerCtrl.Delay(0.5f, () =>
            {
                PlaySlotFinish(ui.slot2);
                GameEntity.TimerCtrl.Delay(0.5f, () =>
                {
                    GameEntity.AudioCtrl.Play2DAudioByTag(
                        AutoPlayTag.SlotMachineStop1);
                }, true);
            }, true);

            GameEntity.TimerCtrl.Delay(1f, () =>
            {
                PlaySlotFinish(ui.slot3, OnAnimFinish);
                GameEntity.TimerCtrl.Delay(0.5f, () =>
                {
                    GameEntity.AudioCtrl.Play2DAudioByTag(
                        AutoPlayTag.SlotMachineStop2);
                }, true);
            }, true);
        });
    }


    /// <summary>
    /// 播放机器动画
    /// </summary>
    private void PlaySlotMachineAnim()
    {
        ui.slotMachine.Play("start", 0, true);
    }

    private void PlaySlotAnim(SkeletonGraphic skeleton)
    {
        // The spin loops at double speed, and PlaySlotFinish sets the speed back to 1 for the
        // stop.
        skeleton.AnimationState.TimeScale = 2f;
        skeleton.Play("loop_01", 0, true);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineRarate);
    }

    private void PlaySlotFinish(SkeletonGraphic skeleton, System.Action compelete = null)
    {
        skeleton.AnimationState.TimeScale = 1f;
        skeleton.Play("finish", 0, false).OnComplete((t) => { compelete?.Invoke(); });
    }

    /// <summary>
    /// Entries 0 to 2 go to reels 1 to 3, and any extra entries are ignored. If there are fewer
    /// than three, the remaining reels keep their random Tex_Icon05 icon. The attachment swaps are
    /// started without awaiting them.
    /// </summary>
    private void SetRewardSlot()
    {
        const string slotName = "Tex_Icon05";
        const string attmName = "Tex_Icon";
        for (int i = 0; i < rewardDesigns.Length; i++)
        {
            if (i == 0)
            {
                ui.slot1.ChangeSkinAttachment(slotName, attmName,
                    SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
            else if (i == 1)
            {
                ui.slot2.ChangeSkinAttachment(slotName, attmName,
                    SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
            else if (i == 2)
            {
                ui.slot3.ChangeSkinAttachment(slotName, attmName,
                    SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
        }
    }

    /// <summary>
    /// The raffle button is re-enabled and the coin count refreshed on both paths. On the special
    /// path, though, the mask stays on until "glow" fires.
    /// </summary>
    private void OnAnimFinish()
    {
        if (!isSpecial)
        {
            GetReward();
            ui.clickerMask_Image.SetActive(false);
            ui.slotMachine.Play("idle", 0, true);
        }
        else
        {
            ui.slot1.Play("special", 0, false);
            ui.slot2.Play("special", 0, false);
            ui.slot3.Play("special", 0, false);
        }

        btnStartRaffle.SetRaffleBtnState(false);
        btnStartRaffle.UpdateWhishCoinCount();
    }

    private void OnClickRaffle()
    {
        StartRaffle().Coroutine();
    }

    private void OnClickChangeMultiple(int index)
    {
        // Clicking the already selected button does nothing.
        if (index == lastSelectBtnIndex) return;

        ChangeSelectBtn(index);
        int multipleIndex = index;
        // A locked third tier is highlighted as button 2 but sent to ChangeMultiple as index 1.
        if (index == 2)
        {
            multipleIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
        }
        GameEntity.SlotMachine.ChangeMultiple(multipleIndex);
        btnStartRaffle.UpdateWhishCoinCount();
        btnStartRaffle.CheckDiscount();


        if (ui.extraReward.IsActive())
        {
            int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            int getPointCount = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            // For example, a multiple of 5 with 2 points per draw shows "X10".
            ui.txtExtraRewardCount.SetText($"X{multiple * getPointCount}");
        }
    }

    private void AddCanvas2TopBar()
    {
        // Whatever GetOpenUITopWindow returns at show time gets an override Canvas at sorting
        // order 110. TryRemoveCanvas destroys the Canvas on whichever window it returns at hide
        // time.
        Canvas canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = 110;
    }

    private void TryRemoveCanvas()
    {
        Canvas canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();
        if (canvas != null)
        {
            Object.Destroy(canvas);
        }
    }

    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickTip()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineRewardInfo>(win => { win.InitView(); });
    }
}
