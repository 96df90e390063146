/*
 * Runs a staged box-flipping reward round in which the player picks one box per stage and a
 * weighted random draw decides what that box holds. Rewards build up in rewardData across stages,
 * and the reward slots under RewardNode mirror it. A state machine drives the round: Start resets
 * it and WaitClick turns on clicks. Click draws the reward and plays the open animations, then
 * after a timer goes to Wash (next stage), Fail (empty box) or AllOver (last stage). A continue
 * event after a failure sends the round back to WaitClick and keeps the boxes already revealed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using ET;


using Dortario.Framework;


using UnityEngine;
using UnityEngine.UI;

using Spine.Unity;

using Spine;



using AnimationState = Spine.AnimationState;

using Random = UnityEngine.Random;

using ThreadTask = System.Threading.Tasks.Task;


[UIWindowConfigBinding(167)]
public class UIFlipBoxWindow : UIWindow
{
    [UIViewBinding]
    private uiUIFlipBoxWindow ui;
    /// <summary>
    /// Box controllers built from the children of ui.targets, in child order. Each box's position
    /// in this list is the index it reports back to OnClickBox.
    /// </summary>
    private List<UIFlipBoxItem> boxItems1 = new List<UIFlipBoxItem>();
    /// <summary>
    /// Reward slot pool. It starts with the slots placed under RewardNode and grows when more
    /// distinct rewards exist than slots. It is only emptied in DestroyUIElements.
    /// </summary>
    private List<UIRewardItem> itemRewards = new List<UIRewardItem>();
    /// <summary>
    /// Rewards collected so far in this round. Start clears it, and the AD button can double it
    /// before payout.
    /// </summary>
    private FlipBoxRewardData rewardData = new FlipBoxRewardData();
    private Dictionary<CurrencyEnum, ItemReward> currencyEnumItems = new Dictionary<CurrencyEnum, ItemReward>();
    /// <summary>
    /// The box list every state handler works on. It points to the same list object as boxItems1,
    /// so filling boxItems1 afterwards also fills it.
    /// </summary>
    private List<UIFlipBoxItem> operateBoxItems;
    /// <summary>
    /// One-based stage number. awardList[curStage - 1] is the config for the current stage, and the
    /// round has awardList.Count stages.
    /// </summary>
    private int curStage;
    /// <summary>
    /// True only between entering WaitClick and the next click, leave or close, so clicks during
    /// animations are ignored.
    /// </summary>
    private bool canClickBox;
    /// <summary>
    /// Set when the player continues after an empty box. WaitClick then keeps the revealed boxes as
    /// they are, and Click reuses the contents already assigned instead of drawing again.
    /// </summary>
    private bool isContinueAfterBumb;
    List<Data_FlipBoxAward> awardList = new List<Data_FlipBoxAward>();
    Color unreachTxt = new Color(230 / 255f, 210 / 255f, 193 / 255f, 1);
    Color unreachNode = new Color(143 / 255f, 123 / 255f, 117 / 255f, 1);
    Color reachNode = new Color(91 / 255f, 178 / 255f, 73 / 255f, 1);
    /// <summary>
    /// Index of the box clicked last. Click and its delayed callbacks read it after OnClickBox has
    /// stored it.
    /// </summary>
    private int index;

    /// <summary>
    /// Order of the black hole animations, queued by ShowBlackHoleAnim and played one after
    /// another.
    /// </summary>
    private string[] blackHoleAnim = { "appear", "start", "disappear" };

    private Queue<string> animationQueue = new Queue<string>();


    /// <summary>
    /// Makes sure GameEntity.FlipBox.StartFlipBox runs only on the first click of a round. Start
    /// resets it.
    /// </summary>
    private bool isStart;
    private int curBlackHoleAnimIdx;

    protected override async ETTask OnAwake()
    {
        ui.TakeRewardBtn.AddListener(OnClickLeave);
        ui.CloseBtn.onClick.AddListener(OnClickLeave);
        ui.ADDoubleBtn.AddListener(OnClickDOubleAD);

        // The Complete callback moves the black hole animation queue forward. OnDestroy removes it
        // again.
        ui.BlackHoleSpine.AnimationState.Complete += OnBlackHoleAnimComplete;
        operateBoxItems = boxItems1;
        InitUIElements();
        InitFsm();
    }

    protected override void OnDestroy()
    {
        if (ui.BlackHoleSpine != null)
        {
            ui.BlackHoleSpine.AnimationState.Complete -= OnBlackHoleAnimComplete;
        }
        DestroyUIElements();
        ClearFsm();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Starting the machine in Start on every show resets the stage, the rewards and the boxes,
        // so each opening begins a new round.
        StartFsm();
        SetFirstTipTxtActive();
    }


    /// <summary>
    /// 点击V/关闭按钮
    /// </summary>
    public override void ToCloseWindow()
    {
        base.ToCloseWindow();
        GameEntity.EventCtrl.TriggerEvent("FlipBox_FinishFlipOneTime");
        GameEntity.DataCtrl.FlipBox.ClearCurrentRewardCache();
    }


    /// <summary>
    /// Only the states from Start on get enter handlers in InitFsm. All transitions happen through
    /// SetState calls made from those handlers, timers or button events.
    /// </summary>
    enum FlipBoxStatus
    {
        None,

        Start,

        /// <summary>
        /// 等待玩家点击
        /// </summary>
        WaitClick,

        /// <summary>
        /// 点击
        /// </summary>
        Click,

        /// <summary>
        /// 关闭已经翻开的盖子，重新洗牌
        /// </summary>
        Wash,

        /// <summary>
        /// 拿走奖励退出
        /// </summary>
        TakeRewardAway,

        Fail,

        AllOver
    }


    /// <summary>
    /// Builds one box per child of ui.targets and uses the child index as the box id. It also wraps
    /// each existing RewardNode child as a reward slot with a white background.
    /// </summary>
    void InitUIElements()
    {
        for (int i = 0; i < ui.targets.transform.childCount; i++)
        {
            UIFlipBoxItem flipItem = new UIFlipBoxItem();
            flipItem.Awake(ui.targets.transform.GetChild(i).gameObject, null);
            flipItem.InitData(i, OnClickBox);
            boxItems1.Add(flipItem);
        }

        for (int i = 0; i < ui.RewardNode.transform.childCount; i++)
        {
            var parent = ui.RewardNode.transform.GetChild(i).gameObject;
            var itemReward = new UIRewardItem();
            itemReward.Awake(parent, null);
            itemRewards.Add(itemReward);
            itemReward.SetBg("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png");
            itemReward.SetBgColor(Color.white);
        }
    }

    void DestroyUIElements()
    {
        foreach (UIFlipBoxItem flipItem in boxItems1)
        {
            flipItem.Destroy();
        }
        boxItems1.Clear();

        foreach (UIRewardItem item in itemRewards)
        {
            item.Destroy();
        }
        itemRewards.Clear();
    }

    void SetFirstTipTxtActive()
    {
        // The first tip shows only while curStage is 1 or lower, which means on the first stage.
        ui.firstTipTxt.SetActive(curStage <= 1);
    }

    /// <summary>
    /// Ignores clicks once the stage is past the config or while clicks are closed. The index must
    /// be stored before entering Click, because OnClick_Enter reads it.
    /// </summary>
    void OnClickBox(int index)
    {
        if (curStage > awardList.Count)
        {
            return;
        }
        if (!canClickBox)
        {
            return;
        }
        this.index = index;
        if (!isStart)
        {
            isStart = true;
            GameEntity.FlipBox.StartFlipBox();
        }
        fsm.SetState(FlipBoxStatus.Click);
        GameEntity.AudioCtrl.PlayAudio2D(140);
    }

    void OnClickHelp()
    {

    }

    void OnClickInfo()
    {
        GameEntity.TipCtrl.Tip("FlipBox_15", 600, 700);
    }

    /// <summary>
    /// Both the take-reward button and the close button land here. In AllOver the payout goes
    /// through GetRewardFinal. In every other state it goes through the TakeRewardAway state.
    /// </summary>
    void OnClickLeave()
    {
        if (fsm.State == FlipBoxStatus.AllOver)
        {
            GetRewardFinal();
            return;
        }
        fsm.SetState(FlipBoxStatus.TakeRewardAway);
    }

    /// <summary>
    /// Doubles the collected rewards in place, then pays them out. The button is only shown after
    /// AllOver.
    /// </summary>
    void OnClickDOubleAD()
    {
        rewardData.DoubleRewards();
        GetRewardFinal();
    }

    [EventBinding(nameof(GameEventDefines.FlipBox_ContinueGame))]
    void OnContinueGame(BaseEventArgs args)
    {
        // True means continue after the empty box. The empty box is hidden, the slots are
        // refreshed, and the round goes back to WaitClick with the revealed contents kept. False
        // closes the window.
        if (((EventArgsOne<bool>)args).param1)
        {
            isContinueAfterBumb = true;
            ShowContinueAnimAfterBumb();
            UpdateRewardsUI();
            fsm.SetState(FlipBoxStatus.WaitClick);
        }
        else
        {
            canClickBox = false;
            ToCloseWindow();
        }
    }

    FSM<FlipBoxStatus> fsm;

    void InitFsm()
    {
        // Each registered state has only an enter callback. None has no handler.
        fsm = GameEntity.FsmCtrl.CreateFSM<FlipBoxStatus>("UIFlipBox");
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.Start).OnEnter(OnStart_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.WaitClick).OnEnter(OnWaitClick_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.Click).OnEnter(OnClick_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.Wash).OnEnter(OnWash_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.TakeRewardAway).OnEnter(OnTakeRewardAway_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.Fail).OnEnter(OnFail_Enter));
        }
        {
            fsm.AddState(new FsmState<FlipBoxStatus>(FlipBoxStatus.AllOver).OnEnter(OnAllOver_Enter));
        }
    }

    void StartFsm()
    {
        fsm.StartFsm(FlipBoxStatus.Start, true);
    }

    void ClearFsm()
    {
        // The machine is destroyed with the window. It must not be used after OnDestroy, because
        // fsm is set to null.
        GameEntity.FsmCtrl.DestroyFsm<FlipBoxStatus>(fsm);
        fsm = null;
    }

    void OnStart_Enter()
    {
        // Resets the whole round. The award list is copied from config, so its length sets the
        // number of stages and the number of stage points read.
        rewardData.Clear();
        curStage = 1;
        awardList = FlipBoxCfgHelper.GetAllAwards(false).ToList();
        UpdateRewardsUI();
        ui.targets.transform.localPosition = Vector3.zero;
        isContinueAfterBumb = false;
        operateBoxItems = boxItems1;
        isStart = false;
        fsm.SetState(FlipBoxStatus.WaitClick);
    }

    void OnWaitClick_Enter()
    {
        canClickBox = true;
        // Every box is closed first. On a normal entry all boxes are then re-enabled and the
        // appear animation plays. After a continue this step is skipped, so the box hidden for
        // being empty stays hidden.
        SetBoxItemsClose();
        if (!isContinueAfterBumb)
        {
            foreach (UIFlipBoxItem flipItem in operateBoxItems)
            {
                flipItem.SetActivatedState(true);
            }
            ui.spine.Play("appear");
        }
        UpdateStageInfo();
        ShowLeaveBtn(true);
        ShowRewardUI();
    }

    /// <summary>
    /// Decides the clicked box's reward type and amount, records the reward, and schedules the open
    /// animation and the next state.
    /// </summary>
    void OnClick_Enter()
    {
        canClickBox = false;
        ShowLeaveBtn(false);
        int selectIdx = 0;
        int awardType = 1;
        double curReward = 0;
        if (isContinueAfterBumb)
        {
            // Continue path: the boxes already got their contents in the earlier draw, so the
            // clicked box's stored propsId and awardCount are used as they are.
            selectIdx = index;
            awardType = operateBoxItems[selectIdx].propsId;
            curReward = operateBoxItems[selectIdx].awardCount;
            UpdateRewardsUI();
        }
        else
        {
            Data_FlipBoxAward Data_FlipBoxAward = awardList[curStage - 1];
            List<int> typeWeight = null;
            List<double> amountWeight = null;
            // The weights, types and counts come from the weekly rank lists when that activity is
            // running, and from the normal lists otherwise.
            if (!WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress())
            {
                selectIdx = RandomUtils.GetRandomIndexOfWeights(Data_FlipBoxAward.typeWeight);
                awardType = Data_FlipBoxAward.rewardType[selectIdx];
                curReward = Data_FlipBoxAward.rewardCount[selectIdx];
                typeWeight = new List<int>(Data_FlipBoxAward.rewardType);
                amountWeight = new List<double>(Data_FlipBoxAward.rewardCount);
            }
            else
            {
                selectIdx = RandomUtils.GetRandomIndexOfWeights(Data_FlipBoxAward.typeWeight_weeklyRank);
                awardType = Data_FlipBoxAward.rewardType_weeklyRank[selectIdx];
                curReward = Data_FlipBoxAward.rewardCount_weeklyRank[selectIdx];
                typeWeight = new List<int>(Data_FlipBoxAward.rewardType_weeklyRank);
                amountWeight = new List<double>(Data_FlipBoxAward.rewardCount_weeklyRank);
            }


            // Swaps the drawn config slot with the clicked box so the clicked box shows the drawn
            // reward and the other boxes show the rest. Example: types [A,B,C], draw selectIdx 2,
            // click index 0 gives [C,B,A], so box 0 shows C. The lists need at least as many
            // entries as there are boxes.
            int temp1 = typeWeight[selectIdx];
            double temp2 = amountWeight[selectIdx];
            typeWeight[selectIdx] = typeWeight[index];
            amountWeight[selectIdx] = amountWeight[index];
            typeWeight[index] = temp1;
            amountWeight[index] = temp2;

            for (int i = 0; i < operateBoxItems.Count; i++)
            {
                operateBoxItems[i].SetRewardData(typeWeight[i], amountWeight[i]);
            }
        }


        //该自动获得奖励了
        if (awardType != (int)PropsIdEnum.None)
        {
            // The reward is recorded at once, before any animation plays. An empty box adds
            // nothing.
            rewardData.Add((PropsIdEnum)awardType, curReward);
        }

        float delay = 0;
        // OpenCardResult returns 1, the moment the other boxes start opening. An empty box starts
        // the black hole at 2 s and the follow-up at 3.2 s. A reward follows up at 2.2 s.
        delay = OpenCardResult(index);

        if (awardType == (int)PropsIdEnum.None)
        {
            delay += 1;
            GameEntity.TimerCtrl.Delay(delay, ShowBlackHoleAnim);
        }
        delay += 1.2f;
        void ReturnToCardPosAction()
        {
            if (awardType == (int)PropsIdEnum.None)
            {
                fsm.SetState(FlipBoxStatus.Fail);
            }
            else
            {
                // Stages remain, so the reward flies to its slot and Wash moves to the next stage.
                // On the last stage the round goes straight to AllOver without the fly.
                if (curStage < awardList.Count)
                {
                    FlyReward2RewardItem().Coroutine();
                }
                else
                {
                    fsm.SetState(FlipBoxStatus.AllOver);
                }
            }
        }
        // Waits for the target slot and starts the fly. The slots refresh after 0.7 s, while Wash
        // is entered at once.
        async ETTask FlyReward2RewardItem()
        {
            RectTransform rectTransform = await GetRewardItemTarget((PropsIdEnum)awardType);
            FlyAnimCtrlExtension.PlayPropFly(GameEntity.FlyAnim, (PropsIdEnum)awardType, operateBoxItems[index].GetStartPos(), 10, rectTransform, true);
            GameEntity.TimerCtrl.Delay(0.7f, UpdateRewardsUI);
            fsm.SetState(FlipBoxStatus.Wash);
        }
        // First grows the slot pool to one slot per reward entry. It then finds where the reward's
        // id sits in the sorted dictionary order and returns that slot's first child as the fly
        // target, or null if the id is not found.
        async ETTask<RectTransform> GetRewardItemTarget(PropsIdEnum propsIdEnum)
        {
            var rewardItems = rewardData.GetSortDataDic();
            for (int i = 0; i < rewardItems.Count; i++)
            {
                if (i < itemRewards.Count)
                {
                    continue;
                }
                var itemR = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.RewardNode.transform, UIPrefabPath.UIReward);
                itemRewards.Add(itemR);
                // A new slot is first given the drawn reward with a count of 0. FlushRewards later
                // sets the real count.
                itemRewards[i].InitView(BaseRewardItem.CreateByRewardId((int)propsIdEnum, 0));
                itemR.SetBg("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png");
                itemR.SetBgColor(Color.white);
            }
            int curIndex = 0;
            var basePropDetail = BasePropDetail.Create(propsIdEnum, 1);
            foreach (var itemReward in rewardItems)
            {
                if (basePropDetail.AwardPropID == (int)itemReward.Key)
                {
                    return itemRewards[curIndex].transform.GetChild(0).GetComponent<RectTransform>();
                }
                curIndex++;
            }
            return null;
        }
        GameEntity.TimerCtrl.Delay(delay, ReturnToCardPosAction);
    }



    void OnWash_Enter()
    {
        // Moves to the next stage and closes clicks. After the disappear animation, one second
        // later, WaitClick sets the boxes up again.
        curStage++;
        canClickBox = false;
        isContinueAfterBumb = false;
        SetFirstTipTxtActive();
        ui.spine.Play("disappear");
        GameEntity.TimerCtrl.Delay(1f, () => fsm.SetState(FlipBoxStatus.WaitClick));
    }

    void OnTakeRewardAway_Enter()
    {
        // The award window opens and the enter state is refreshed only when something was won. The
        // window closes either way.
        if (rewardData.HasAnyReward())
        {
            GameEntity.UICtrl.OpenWindow<UIFlipBoxAwardWindow>(
            (win) =>
            {
                win.InitView(rewardData, false);
            });
            GameEntity.DataCtrl.FlipBox.RefreshEnterFalse();
        }
        canClickBox = false;
        ToCloseWindow();
    }

    void OnFail_Enter()
    {
        // The fail window gets the rewards collected so far. This window stays open, and a
        // FlipBox_ContinueGame event with true or false decides whether play goes on.
        GameEntity.UICtrl.OpenWindow<UIFlipBoxFailWindow>((win) =>
        {
            win.InitView(rewardData);
        });

        GameEntity.DataCtrl.FlipBox.RefreshEnterFalse();
    }

    void OnAllOver_Enter()
    {
        // The last stage is done: the take-reward button gives way to the AD double button and the
        // close button.
        ui.TakeRewardBtn.SetActive(false);
        ui.ADDoubleBtn.SetActive(true);
        ui.CloseBtn.SetActive(true);
    }

    void GetRewardFinal()
    {
        // Opens the award window with true as its second argument, unlike TakeRewardAway which
        // passes false, and then closes.
        if (rewardData.HasAnyReward())
        {
            GameEntity.UICtrl.OpenWindow<UIFlipBoxAwardWindow>(
            (win) =>
            {
                win.InitView(rewardData, true);
            });
            GameEntity.DataCtrl.FlipBox.RefreshEnterFalse();
        }
        canClickBox = false;
        ToCloseWindow();
    }

    /// <summary>
    /// 宝箱里面没有宝物，触发黑洞动画
    /// </summary>
    void ShowBlackHoleAnim()
    {
        // The visible reward slots fly into the black hole first, then appear, start and disappear
        // play in that order.
        FlyRewardToBlackHole();
        // 添加动画到队列
        foreach (var anim in blackHoleAnim)
        {
            animationQueue.Enqueue(anim);
        }

        // 激活对象并开始播放动画
        ui.BlackHoleSpine.SetActive(true);
        PlayNextAnimation();
    }

    void PlayNextAnimation()
    {
        if (animationQueue.Count > 0)
        {
            // Plays one animation on track 0 without looping, so Complete fires and moves on to
            // the next queued name.
            ui.BlackHoleSpine.AnimationState.SetAnimation(0, animationQueue.Dequeue(), false);
        }
    }

    /// <summary>
    /// The black hole object is hidden again after the last queued animation completes.
    /// </summary>
    void OnBlackHoleAnimComplete(TrackEntry trackEntry)
    {
        // 当前动画播放完毕，继续播放下一个动画
        if (animationQueue.Count > 0)
        {
            PlayNextAnimation();
        }
        else
        {
            // 所有动画播放完毕，关闭对象
            ui.BlackHoleSpine.SetActive(false);
        }
    }

    /// <summary>
    /// 显示奖励节点UI
    /// </summary>
    void ShowRewardUI(bool show = true)
    {
        ui.RewardNode.SetActive(show);
    }


    void ShowContinueAnimAfterBumb()
    {
        foreach (UIFlipBoxItem flipItem in operateBoxItems)
        {
            if (flipItem.propsId == (int)PropsIdEnum.None)
            {
                flipItem.SetActivatedState(false);
                break;
            }
        }
    }


    /// <summary>
    /// 关闭退出按钮
    /// </summary>
    void ShowLeaveBtn(bool active)
    {
        // The close button follows the flag directly. The take-reward button also stays hidden on
        // stage 1, because nothing can have been won yet.
        ui.CloseBtn.gameObject.SetActive(active);
        if (curStage == 1)
        {
            active = false;
        }
        ui.TakeRewardBtn.gameObject.SetActive(active);

    }

    /// <summary>
    /// Opens the chosen box right away and the other boxes one second later. Returns that
    /// one-second offset for the caller to build on.
    /// </summary>
    float OpenCardResult(int chooseIdx)
    {
        float delay = 0;
        GameEntity.TimerCtrl.Delay(delay, () =>
        {
            operateBoxItems[chooseIdx].ShowOpenAnim(true);
        });
        delay += 1;
        GameEntity.TimerCtrl.Delay(delay, () =>
        {
            for (int i = 0; i < operateBoxItems.Count; ++i)
            {
                if (i != chooseIdx)
                {
                    operateBoxItems[i].ShowOpenAnim(false);
                }
            }
        });

        return delay;
    }

    void FlyRewardToBlackHole()
    {
        // Turns off the RewardNode component while the slots fly away. FlushRewards turns it on
        // again.
        ui.RewardNode.enabled = false;
        foreach (Transform item in ui.RewardNode.transform)
        {
            if (item.gameObject.activeInHierarchy)
            {
                FlyRewardToBlackHole(item, ui.BlackHoleSpine.transform, 1.5f);
            }
        }
    }

    /// <summary>
    /// Moves the transform linearly to the target over the given duration. Meanwhile it spins one
    /// full turn per second without end, until completion kills both tweens, resets the rotation
    /// and hides the object.
    /// </summary>
    void FlyRewardToBlackHole(Transform tf, Transform target, float duration, Action onComplete = null)
    {
        tf.DOMove(target.position, duration)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                tf.DOKill();
                tf.rotation = Quaternion.identity;
                tf.SetActive(false);
                onComplete?.Invoke();
            });

        // 添加自转效果
        tf.DORotate(new Vector3(0, 0, 360), 1f, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear)
            .SetLoops(-1);
    }

    /// <summary>
    /// One stage point per child of PointNode, so awardList needs at least that many entries.
    /// Points at or before the current stage count as reached. Example: 5 points at stage 3 give a
    /// bar fill of (3-1)/(5-1) = 0.5.
    /// </summary>
    void UpdateStageInfo()
    {
        Transform PointNode = ui.PointNode.transform;
        for (int i = 0; i < PointNode.childCount; i++)
        {
            Transform tf = PointNode.GetChild(i);
            int number = i + 1;
            StageNodeSetter(tf, number, awardList[i].levelType == 2, curStage > i, curStage == number);
        }

        SetProgress((float)(curStage - 1) / (PointNode.childCount - 1));
    }

    /// <summary>
    /// Expects a point to have five children in fixed order: normal image, special image, normal
    /// text, special text and the current-stage marker. Special points keep their own colors.
    /// </summary>
    void StageNodeSetter(Transform tf, int number, bool isSpecial, bool isReach, bool isCurr)
    {
        var img = tf.GetChild(0).GetComponent<Image>();
        var imgSp = tf.GetChild(1).GetComponent<Image>();
        var txt = tf.GetChild(2).GetComponent<MyText>();
        var txtSp = tf.GetChild(3).GetComponent<MyText>();
        var stagePointCurrNode = tf.GetChild(4);

        img.SetActive(!isSpecial);
        imgSp.SetActive(isSpecial);
        txt.SetActive(!isSpecial);
        txtSp.SetActive(isSpecial);
        stagePointCurrNode.SetActive(isCurr);
        txt.SetText(number.ToString());
        txtSp.SetText(number.ToString());
        if (!isSpecial)
        {
            txt.color = isReach ? Color.white : unreachTxt;
            img.color = isReach ? reachNode : unreachNode;
        }
    }

    /// <summary>
    /// Sets the bar width to the given fraction of its parent's width, clamped to 0 to 1.
    /// </summary>
    void SetProgress(float i)
    {
        RectTransform rect = ui.Bar.GetComponent<RectTransform>();
        float fatherWidth = rect.parent.GetComponent<RectTransform>().rect.width;
        var size = rect.sizeDelta;
        size.x = fatherWidth * Mathf.Clamp01(i);
        rect.sizeDelta = size;
    }


    void SetBoxItemsClose()
    {
        foreach (UIFlipBoxItem uiItem in operateBoxItems)
        {
            uiItem.ShowClose();
        }
    }

    void UpdateRewardsUI()
    {
        // Started without awaiting, so callers go on before any new slots are created.
        FlushRewards().Coroutine();
    }


    /// <summary>
    /// Grows the slot pool to match the reward entries, hides every slot, then fills slots in
    /// order, one for each entry with a positive amount.
    /// </summary>
    async ETTask FlushRewards()
    {
        ui.RewardNode.enabled = true;
        var rewardItems = rewardData.GetSortDataDic();
        for (int i = 0; i < rewardItems.Count; i++)
        {
            if (i < itemRewards.Count)
            {
                continue;
            }
            var itemR = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.RewardNode.transform, UIPrefabPath.UIReward);
            itemRewards.Add(itemR);
            itemR.SetBg("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png");
            itemR.SetBgColor(Color.white);
        }
        for (int i = 0; i < itemRewards.Count; i++)
        {
            itemRewards[i].SetActivatedState(false);
        }
        int curIndex = 0;
        foreach (var itemReward in rewardItems)
        {
            if (itemReward.Value > 0)
            {
                UIRewardItem uiItem = itemRewards[curIndex];
                uiItem.SetActivatedState(true);
                uiItem.InitView(BaseRewardItem.CreateByRewardId((int)itemReward.Key, itemReward.Value));
                uiItem.DirectlyShow();
                curIndex++;
            }
        }
    }
}
