/*
 * Runs the activity-8 slot machine window. It reads the slot config on awake, lets the player
 * choose one of up to three multiples, starts a draw through GameEntity.SlotMachine.StartRaffle,
 * and plays a Spine spin whose "appear" event pays out rewards at positions captured from
 * showRewardPosList. When the third multiple is locked, the middle node is hidden and button 2
 * stands for multiple 1, so CheckShowMultiple, OnClickChangeMultiple and UpdateMultipleBtns must
 * keep that mapping in step. isPlayRaffeAnim marks a spin whose reward is still pending.
 */
using Dortario.Framework;
using ET;
using DG.Tweening;
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;
using Event = Spine.Event;
using System.Collections.Generic;

[UIWindowConfigBinding(191)]
public class UISlotMachine_Act8 : UIWindow
{
    [UIViewBinding]
    private uiUISlotMachine_Act8 ui;

    /// <summary>
    /// Stays null if the config lookup fails, in which case the window closes before any listener
    /// is wired.
    /// </summary>
    private Data_SlotMachine cfg;
    private BtnStartRaffle btnStartRaffle;
    private List<Vector3> rewardPosList;
    private bool isPlayRaffeAnim;
    private bool isSpecial;
    private List<ButtonPress> multipleBtns = new();
    /// <summary>
    /// Set to -1 until the first selection, so ChangeBtnImage has no previous button to reset.
    /// </summary>
    private int lastSelectBtnIndex = -1;
    private List<Text2DOutline> text2DOutlineList = new();

    protected override async ETTask OnAwake()
    {
        btnStartRaffle = new BtnStartRaffle();
        await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject, null);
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
        // The argument is a button index, not a multiple index.
        ui.multipleBtn1.AddListener(() => OnClickChangeMultiple(0));
        ui.multipleBtn2.AddListener(() => OnClickChangeMultiple(1));
        ui.multipleBtn3.AddListener(() => OnClickChangeMultiple(2));
        multipleBtns.Add(ui.multipleBtn1);
        multipleBtns.Add(ui.multipleBtn2);
        multipleBtns.Add(ui.multipleBtn3);
        text2DOutlineList.Add(ui.multipleBtn1Txt.GetComponent<Text2DOutline>());
        text2DOutlineList.Add(ui.multipleBtn2Txt.GetComponent<Text2DOutline>());
        text2DOutlineList.Add(ui.multipleBtn3Txt.GetComponent<Text2DOutline>());
        InitRewardPos();
        // Speeds every Spine animation on the machine up to 1.3 times, including the idle and spin
        // animations.
        ui.slotMachine.AnimationState.TimeScale = 1.3f;
    }

    protected override void OnDestroy()
    {
        rewardPosList.Clear();
        rewardPosList = null;
        btnStartRaffle.Destroy();
        multipleBtns.Clear();
        multipleBtns = null;
        text2DOutlineList.Clear();
        text2DOutlineList = null;
    }
    
    protected override async ETTask OnBeforeShow(object[] args)
    {
        AddCanvas2TopBar();
        AddEvent();
        ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }
    
    protected override async ETTask OnBeforeHide()
    {
        TryRemoveCanvas();
        RemoveEvent();
        ui.slotMachine.SetActive(false);
        ui.clickerMask_Image.SetActive(false);
        // RemoveEvent has just unsubscribed OnSlotEvent, so a spin cut off here would never reach
        // "appear". The reward is therefore granted right away and the raffle button restored.
        if (isPlayRaffeAnim)
        {
            isPlayRaffeAnim = false;
            GameEntity.SlotMachine.GetReward(rewardPosList);
            btnStartRaffle.SetRaffleBtnState(false);
        }
    }

    /// <summary>
    /// Reactivates the skeleton that OnBeforeHide turned off, reselects a multiple and starts the
    /// idle loop.
    /// </summary>
    public void InitView()
    {
        ui.slotMachine.SetActive(true);
        InitBtns();
        PlayIdleAnim();
    }

    private void InitRewardPos()
    {
        // These are world positions, read once at awake, so moving the anchors later has no effect
        // on where rewards appear.
        int count = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(count);
        for (int i = 0; i < count; i++)
        {
            rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
        }
    }

    private void InitBtns()
    {
        btnStartRaffle.UpdateWhishCoinCount();
        int showMul = CheckShowMultiple();
        // A result of -1 means the player cannot afford any multiple, and falls back to button 0.
        OnClickChangeMultiple(showMul < 0 ? 0 : showMul);
    }

    /// <summary>
    /// Example: with costs [1,3,5], 4 props held and current index 2, 4 is below 5, so the loop
    /// stops at i=1 with 4 at or above 3. Index 1 then becomes button 2 when the third multiple is
    /// locked, or stays button 1 when it is unlocked.
    /// </summary>
    private int CheckShowMultiple()// 检查该显示哪个倍数按钮；返回值为按钮索引；-1则道具不足；
    {
        double curCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds, true);// 获取所需道具数量
        int index = GameEntity.SlotMachine.CurMultipleIndex;// 当前倍数
        if (index == 0)// 如果当前倍数为第0个倍数
        {
            return index;
        }
        int[] costCounts = cfg.CostPropNums;// 消耗数量列表
        if (curCount < costCounts[index])// 如果当前数量不够
        {
            int canUseIndex = -1;// 可用倍数索引
            for (int i = index - 1; i >= 0; i--)
            {
                if (curCount >= costCounts[i])
                {
                    canUseIndex = i;
                    break;
                }
            }

            index = canUseIndex;
        }

        // Converts a multiple index into a button index. When the third multiple is locked,
        // multiple 1 is shown on the third button.
        if (index == 1)
        {
            index = !GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2])
                ? 2 // 如果3倍数未解锁，设为按钮选项2
                : 1; // 如果3倍数解锁了，设为按钮选项1
        }

        return index;
    }

    /// <summary>
    /// Clicking the button that is already selected returns without refreshing anything.
    /// </summary>
    private void OnClickChangeMultiple(int index)
    {
        if (index == lastSelectBtnIndex)
        {
            return;
        }
        
        ChangeBtnImage(index);
        int showMul = index;
        // Reverses the mapping in CheckShowMultiple, turning button 2 back into multiple 1 while
        // the third multiple is locked.
        if (showMul == 2)
        {
            showMul = !GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2])
                ? 1
                : 2;
        }
        
        GameEntity.SlotMachine.ChangeMultiple(showMul);

        // 修改按钮、显示折扣
        UpdateMultipleBtns();
        btnStartRaffle.UpdateWhishCoinCount();
        btnStartRaffle.CheckDiscount();

        // The weekly-rank row shows points per draw times the current multiple, for example 10
        // points at multiple 3 shows "X30".
        if (ui.extraReward.IsActive())
        {
	        int magnification = GameEntity.SlotMachine.GetSlotMachineMultiple();
	        int count = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
	        ui.txtExtraRewardCount.SetText($"X{count * magnification}");
        }
    }

    private void ChangeBtnImage(int index)
    {
        // The middle button uses its own sprite pair, while buttons 0 and 2 share one. The
        // selected button gets the "_2" sprite and the previous one is reset to "_1".
        string path = index == 1 ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/8/SlotMachine/Btn_Activity8_2_2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/8/SlotMachine/Btn_Activity8_1_2.png";
        multipleBtns[index].image.SetSpritePath(path, false);
        text2DOutlineList[index].OutlineColor = ColorUtils.HexToColor("864B11", 1f);

        int tmpIndex = lastSelectBtnIndex;
        string tmpPath = tmpIndex == 1 ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/8/SlotMachine/Btn_Activity8_2_1.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/8/SlotMachine/Btn_Activity8_1_1.png";
        // lastSelectBtnIndex is updated before the early return, so the first selection is also
        // recorded.
        lastSelectBtnIndex = index;
        if (tmpIndex < 0)
        {
            return;
        }
        multipleBtns[tmpIndex].image.SetSpritePath(tmpPath, false);
        text2DOutlineList[tmpIndex].OutlineColor = ColorUtils.HexToColor("0851D5", 1f);
    }

    private void UpdateMultipleBtns()
    {
        // When unlocked, all three nodes are laid out. When locked, node 2 is hidden and node 3
        // takes the Multiples[1] label.
        bool isUnlockTwo = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]);
        ui.multipleNode2.SetActive(isUnlockTwo);
        if (isUnlockTwo)
        {
            ui.multipleNode1.transform.localPosition = new Vector3(-220.8f, -2.8f, 0);
            ui.multipleNode2.transform.localPosition = new Vector3(-14.5f, -14f, 0);
            ui.multipleNode3.transform.localPosition = new Vector3(192f, -2.8f, 0);
            ui.multipleBtn1Txt.SetText($"x{cfg.Multiples[0]}");
            ui.multipleBtn2Txt.SetText($"x{cfg.Multiples[1]}");
            ui.multipleBtn3Txt.SetText($"x{cfg.Multiples[2]}");
        }
        else
        {
            ui.multipleNode1.transform.localPosition = new Vector3(-130.8f, -5.1f, 0);
            ui.multipleNode3.transform.localPosition = new Vector3(102f, -2.8f, 0);
            ui.multipleBtn1Txt.SetText($"x{cfg.Multiples[0]}");
            ui.multipleBtn3Txt.SetText($"x{cfg.Multiples[1]}");
        }
    }

    private void OnClickRaffle()
    {
        var result = GameEntity.SlotMachine.StartRaffle();
        // A result of 0 or below means no draw happened, so no animation plays and no points are
        // added.
        if (result <= 0)
        { // 如果抽奖失败
            return;
        }

        // Stays true until the "appear" event or OnBeforeHide grants the reward. The click mask
        // blocks input until the animation completes.
        isPlayRaffeAnim = true;
        btnStartRaffle.SetRaffleBtnState(true);
        ui.clickerMask_Image.SetActive(true);

        CheckIsSpecial(result);
        PlayRaffleAnim();
        
        
        // Points are added on each successful draw only while the weekly-rank row is visible.
        if (ui.extraReward.IsActive())
        {
	        int magnification = GameEntity.SlotMachine.GetSlotMachineMultiple();
	        int count = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
	        GameEntity.WeeklyRank.AddScore_Player(magnification * count);
        }
    }

    /// <summary>
    /// Four reward types choose the special spin animation, and every other result uses the normal
    /// one.
    /// </summary>
    private void CheckIsSpecial(SlotMachineRewardType resultId)
    {
        switch (resultId)
        {
            case SlotMachineRewardType.AllEmployees:
            case SlotMachineRewardType.Treausue:
            case SlotMachineRewardType.Coin:
            case SlotMachineRewardType.NiuNiu:
                isSpecial = true;
                break;
            default:
                isSpecial = false;
                break;
        }
    }

    private void PlayIdleAnim()
    {
        ui.slotMachine.Play("idle", 0, true);
    }

    private void PlayRaffleAnim()
    {
        var anim = isSpecial ? "start_02" : "start_01";
        // On completion, the machine returns to idle, the raffle button is released and the click
        // mask is removed. The reward itself is granted earlier, by the "appear" event.
        ui.slotMachine.Play(anim, 0, false).OnComplete((t) =>
        {
            PlayIdleAnim();
            btnStartRaffle.SetRaffleBtnState(false);
            ui.clickerMask_Image.SetActive(false);
        });
    }

    private void AddEvent()
    {
        ui.slotMachine.AnimationState.Event += OnSlotEvent;
    }

    private void RemoveEvent()
    {
        ui.slotMachine.AnimationState.Event -= OnSlotEvent;
    }

    /// <summary>
    /// "appear" is a Spine event key inside the spin animation. Rewards fly out from the stored
    /// positions at that moment.
    /// </summary>
    private void OnSlotEvent(TrackEntry trackEntry, Event e)
    {
        if (e.Data.Name == "appear")
        {
            GameEntity.SlotMachine.GetReward(rewardPosList);
            isPlayRaffeAnim = false;
        }
    }

    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickTip()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>(null);
    }

    /// <summary>
    /// sortingOrder 110 only takes effect because overrideSorting is enabled.
    /// </summary>
    private void AddCanvas2TopBar()
    {
        //在顶层UI上添加Canvas并提高层级，以便把顶层UI隔绝遮挡
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>("");
        canvas.overrideSorting = true;
        canvas.sortingOrder = 110;
    }

    private void TryRemoveCanvas()
    {
        // Looks up the current top window again and destroys any Canvas found on it, whether or
        // not AddCanvas2TopBar created that Canvas.
        var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();
        if (canvas != null)
        {
            Object.Destroy(canvas);
        }
    }
}
