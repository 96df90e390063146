/*
 * Runs the slot machine window. OnAwake loads the config, wires up the buttons and records the
 * reward positions. InitView shows the reels in their idle state with random icons and selects a
 * multiplier. A raffle asks GameEntity.SlotMachine for a result, blocks input with clickerMask and
 * writes the winning icons into row Tex_Icon05. Timers then start and stop the three reels one
 * after another. When the last reel finishes, a normal win grants the reward at once, while a
 * special win plays "special" first and grants the reward on the "glow" Spine event. The reward
 * node is filled on the "refresh" animation's "change" event.
 */
using Dortario.Game;
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine;
using ET;
using Spine;
using System;
using System.Collections.Generic;
using Spine.Unity;

namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UISlotMachine)]
    public class UISlotMachine : UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachine ui;
        /// <summary>
        /// OnAwake closes the window when this is null, and the rest of the window reads it without
        /// checking.
        /// </summary>
        private Data_SlotMachine cfg;
        private BtnStartRaffle btnStartRaffle;

        /// <summary>
        /// Seconds the reels keep spinning before the finish sequence begins.
        /// </summary>
        private const float AnimLoopTime = 2f;
        /// <summary>
        /// Key under which PlayAnim registers its timer with TimerCtrl.
        /// </summary>
        private const string UISlotMachineTimerKey = "UISlotMachineTimerKey";

        /// <summary>
        /// Set by CheckIsSpecial and read in OnAnimFinish to choose between granting the reward at
        /// once and playing the "special" animation.
        /// </summary>
        private bool isSpecial;
        private List<ButtonPress> multipleBtns = new List<ButtonPress>();
        /// <summary>
        /// Index of the highlighted multiplier button, or -1 before the first selection.
        /// OnClickChangeMultiple ignores a click on this index, and ChangeBtnImage uses -1 to skip
        /// restoring a previous button.
        /// </summary>
        private int lastSelectBtnIndex = -1;

        /// <summary>
        /// Winning design ids from the service. Entries 0, 1 and 2 go to slot1, slot2 and slot3.
        /// </summary>
        private int[] rewardDesigns;
        /// <summary>
        /// World positions of the children of showRewardPosList, in child order. They are passed to
        /// GetReward.
        /// </summary>
        private List<Vector3> rewardPosList;

        protected override async ETTask OnAwake()
        {
            btnStartRaffle = new BtnStartRaffle();
            // The raffle button is awaited before the config check, so it already exists when
            // OnDestroy calls Destroy on it.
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

            // Each lambda passes a fixed button index. Indices 0 to 2 match the order in which the
            // buttons are added to multipleBtns below.
            ui.multipleBtn1.AddListener(() => OnClickChangeMultiple(0));
            ui.multipleBtn2.AddListener(() => OnClickChangeMultiple(1));
            ui.multipleBtn3.AddListener(() => OnClickChangeMultiple(2));

            multipleBtns.Add(ui.multipleBtn1);
            multipleBtns.Add(ui.multipleBtn2);
            multipleBtns.Add(ui.multipleBtn3);

            InitRewardPos();
        }

        protected override void OnDestroy()
        {
            rewardPosList.Clear();
            rewardPosList = null;

            btnStartRaffle.Destroy();
        }

        protected override async ETTask OnBeforeShow(params object[] args)
        {
            // Gives the top window a Canvas with override sorting at order 110, which lifts it
            // over canvases with a lower order while this window is shown. TryRemoveCanvas in
            // OnBeforeHide removes that Canvas again.
            AddCanvas2TopBar();
            // Spine events are subscribed on each show and removed on each hide, so repeated show
            // and hide cycles don't stack handlers.
            AddEvent();
            // The weekly-rank extra reward is visible only while that activity is running.
            // StartRaffle and OnClickChangeMultiple check this visibility to decide whether to
            // award or show points.
            ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
        }

        protected override async ETTask OnBeforeHide()
        {
            TryRemoveCanvas();
            RemoveEvent();
            // Clears the input blocker in case the window is hidden mid-spin, so it does not
            // reopen locked.
            ui.clickerMask_Image.SetActive(false);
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

        #region 界面初始化相关
        /// <summary>
        /// Resets the window for display: idle machine, random reel icons and multiplier buttons.
        /// The reward node stays hidden until a reward's "change" event shows it.
        /// </summary>
        public void InitView()
        {
            InitSlotMachine();
            InitBtns();
            ui.rewardNode.SetActive(false);
        }

        private void InitSlotMachine()
        {
            ui.slotMachine.Play("idle", 0, true);

            // Fire-and-forget: InitView returns before the reel textures are applied.
            InitSlot().Coroutine();
        }

        private async ETTask InitSlot()
        {
            await SetSlotTexture(ui.slot1);
            await SetSlotTexture(ui.slot2);
            await SetSlotTexture(ui.slot3);
        }

        /// <summary>
        /// 初始化顶部概率优惠相关
        /// </summary>
        private void InitBtns()
        {
            btnStartRaffle.UpdateWhishCoinCount();
            UpdateMultipleBtns();

            // CheckShowMultiple can return -1 when the player cannot afford any tier. In that case
            // the first button is selected.
            int multipleDefaultIndex = CheckShowMultiple();
            int multipleTargetIndex = multipleDefaultIndex < 0 ? 0 : multipleDefaultIndex;
            OnClickChangeMultiple(multipleTargetIndex);
        }
        /// <summary>
        /// Starts from the saved multiplier index. If the player holds fewer cost props than that
        /// tier needs, it walks down to the highest affordable tier, or to -1 if none. For example,
        /// with costs {1,5,10}, saved index 2 and 7 props, the loop stops at index 1. An index of 1
        /// is then turned into button 2 when Multiples[2] is locked, because in that layout button
        /// 3 shows Multiples[1]. Index 0 is returned unchanged.
        /// </summary>
        private int CheckShowMultiple()
        {
            double count = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds, true);
            int cur = GameEntity.SlotMachine.CurMultipleIndex;
            if (cur != 0)
            {
                int[] consumeNums = cfg.CostPropNums;
                if (count < consumeNums[cur])
                {
                    int tempIndex = -1;
                    for (int i = cur - 1; i >= 0; i--)
                    {
                        if (count >= consumeNums[i])
                        {
                            tempIndex = i;
                            break;
                        }
                    }
                    cur = tempIndex;
                }
                if (cur == 1)
                {
                    cur = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 1 : 2;
                }

            }
            return cur;
        }
        /// <summary>
        /// When Multiples[2] is unlocked, three buttons are spread across the bar. Otherwise the
        /// middle node is hidden, the outer two are pulled closer, and button 3 takes the label of
        /// Multiples[1]. Button index and multiplier index therefore differ in the locked layout.
        /// </summary>
        private void UpdateMultipleBtns()
        {
            bool hasUnlockMultipleList = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]);
            ui.multipleNode2.SetActive(hasUnlockMultipleList);

            // 全部倍率解锁时调换按钮位置
            if (hasUnlockMultipleList)
            {
                ui.multipleNode1.transform.localPosition = new Vector3(-183, -10, 0);
                ui.multipleNode2.transform.localPosition = new Vector3(-12.7f, -12, 0);
                ui.multipleNode3.transform.localPosition = new Vector3(157, -10, 0);

                ui.multipleBtn1Txt.SetText($"x{cfg.Multiples[0]}");
                ui.multipleBtn2Txt.SetText($"x{cfg.Multiples[1]}");
                ui.multipleBtn3Txt.SetText($"x{cfg.Multiples[2]}");
            }
            else
            {
                ui.multipleNode1.transform.localPosition = new Vector3(-128, -10, 0);
                ui.multipleNode3.transform.localPosition = new Vector3(102, -10, 0);

                ui.multipleBtn1Txt.SetText($"x{cfg.Multiples[0]}");
                ui.multipleBtn3Txt.SetText($"x{cfg.Multiples[1]}");
            }
        }
        #endregion

        #region 旋转相关
        private void AddEvent()
        {
            // Only slot3 listens for "glow". All three reels play "special", so this way the
            // reward is granted once.
            AddSpecialAnimEvent(ui.slot3);
            ui.slotMachine.AnimationState.Event += OnRefreshEvent;
        }
        private void RemoveEvent()
        {
            // Must mirror AddEvent exactly so that OnBeforeHide detaches every handler that
            // OnBeforeShow attached.
            ui.slot3.AnimationState.Event -= SpecialAnimEvent;
            ui.slotMachine.AnimationState.Event -= OnRefreshEvent;
        }

        /// <summary>
        /// Fills attachments Tex_Icon01 to Tex_Icon06 (i from 1 to 6) with icons drawn at random
        /// from cfg.IconShow. The integer Random.Range excludes its upper bound, so the index
        /// always stays inside the array. The awaits run one slot after another.
        /// </summary>
        private async ETTask SetSlotTexture(SkeletonGraphic skeleton)
        {
            int length = 7;
            string tempSlotName = "Tex_Icon0{0}";
            string attmName = "Tex_Icon";

            int[] icons = cfg.IconShow;

            for (int i = 1; i < length; i++)
            {
                string slotName = string.Format(tempSlotName, i);

                await skeleton.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(icons[UnityEngine.Random.Range(0, icons.Length)]));
            }
        }

        private async ETTask StartRaffle()
        {
            SlotMachineRewardType result = GameEntity.SlotMachine.StartRaffle();
            // A result at or below zero ends the raffle here, before any button state, mask or
            // animation changes.
            if (result <= 0)
            {
                return;
            }

            btnStartRaffle.SetRaffleBtnState(true);
            ui.clickerMask_Image.SetActive(true);

            // Order matters: rewardDesigns is fetched first, then InitSlot is awaited so that its
            // random fill finishes before SetRewardSlot overwrites Tex_Icon05 with the result.
            CheckIsSpecial(result);
            await InitSlot();
            SetRewardSlot();
            PlayAnim();

            ui.rewardNode.SetActive(false);

            //周战
            if (ui.extraReward.IsActive())
            {
                // Weekly-rank points are the current multiple times the points per draw. For
                // example, 3 × 10 gives 30.
                int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
                int count = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
                GameEntity.WeeklyRank.AddScore_Player(multiple * count);
            }
        }

        /// <summary>
        /// 检查是否是豪华奖励
        /// </summary>
        /// <param name="resultId"></param>
        private void CheckIsSpecial(SlotMachineRewardType resultId)
        {
            // Stored here for SetRewardSlot, which runs after the reels are re-randomised.
            rewardDesigns = GameEntity.SlotMachine.GetDesigns();
            if (resultId == SlotMachineRewardType.powerful_1 || resultId == SlotMachineRewardType.powerful_2
                || resultId == SlotMachineRewardType.powerful_3 || resultId == SlotMachineRewardType.powerful_1_3)
            {
                isSpecial = true;
            }
            else
            {
                isSpecial = false;
            }
        }

        private void AddSpecialAnimEvent(SkeletonGraphic skeleton)
        {
            skeleton.AnimationState.Event += SpecialAnimEvent;
        }

        /// <summary>
        /// Reacts only to the "glow" event of slot3's "special" animation. It does the same
        /// settling as the normal branch of OnAnimFinish and also plays the cheerful animation.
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

        private void GetReward()
        {
            // Hands the recorded positions to the service, which is expected to fill RewardItem.
            // SetRewardNode reads that item next.
            GameEntity.SlotMachine.GetReward(rewardPosList);
            SetRewardNode();
        }

        private void SetRewardNode()
        {
            var item = GameEntity.SlotMachine.RewardItem;
            if (item == null)
            {
                ui.rewardNode.SetActive(false);
                return;
            }
            // 播放刷新动画 再设置奖励图标
            ui.slotMachine.Play("refresh", 1, false);
        }

        private void OnRefreshEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Shows the node if it is hidden, then writes the reward icon and the count, formatted
            // by ConvertCurrencyFormat with 2.
            if (e.Data.Name == "change")
            {
                if (!ui.rewardNode.gameObject.activeInHierarchy)
                {
                    ui.rewardNode.SetActive(true);
                }
                var item = GameEntity.SlotMachine.RewardItem;
                ui.rewardIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(item.PropId));
                ui.rewardCountTxt.SetText(UnitUtils.ConvertCurrencyFormat(item.AwardPropCount, 2));
            }
        }

        private void PlayAnim()
        {
            // Timeline: slot1 starts spinning at once, slot2 after 0.2 s and slot3 after 0.4 s.
            // When the AnimLoopTime timer fires, slot1 finishes first, slot2 0.5 s later and slot3
            // 1 s later. Each finish is followed 0.5 s later by a stop sound, and slot3's finish
            // calls OnAnimFinish.
            PlaySlotMachineAnim();

            PlaySlotAnim(ui.slot1);
            GameEntity.TimerCtrl.Delay(0.2f, () =>
            {
                PlaySlotAnim(ui.slot2);
            }, true);
            GameEntity.TimerCtrl.Delay(0.4f, () =>
            {
                PlaySlotAnim(ui.slot3);
            }, true);

            GameEntity.TimerCtrl.AddTimer(UISlotMachineTimerKey, AnimLoopTime, 1, () =>
            {
                // 播放结算动画
                PlaySlotFinish(ui.slot1);
                GameEntity.TimerCtrl.Delay(0.5f, () => AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.SlotMachineStop1), true);

                GameEntity.TimerCtrl.Delay(0.5f, () =>
                {
                    PlaySlotFinish(ui.slot2);
                    GameEntity.TimerCtrl.Delay(0.5f, () => AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.SlotMachineStop1), true);
                }, true);

                GameEntity.TimerCtrl.Delay(1f, () =>
                {
                    PlaySlotFinish(ui.slot3, OnAnimFinish);
                    GameEntity.TimerCtrl.Delay(0.5f, () => AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.SlotMachineStop2), true);
                }, true);
            });
        }

        private void PlaySlotMachineAnim()
        {
            ui.slotMachine.Play("start", 0, true);
        }

        private void PlaySlotAnim(SkeletonGraphic skeleton)
        {
            // Spinning plays at double speed, and PlaySlotFinish resets the speed to 1 so that
            // "finish" runs at normal pace.
            skeleton.AnimationState.TimeScale = 2f;
            skeleton.Play("loop_01", 0, true);
            AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.SlotMachineRarate);
        }

        private void PlaySlotFinish(SkeletonGraphic skeleton, Action compelete = null)
        {
            skeleton.AnimationState.TimeScale = 1f;
            // The callback runs when the non-looping "finish" track completes. Only slot3 passes
            // one.
            skeleton.Play("finish", 0, false).OnComplete((t) =>
            {
                compelete?.Invoke();
            });
        }

        /// <summary>
        /// 设置奖励图
        /// </summary>
        private void SetRewardSlot()
        {
            // Only row Tex_Icon05 receives the result, so the reels visibly stop on that row.
            // Entries beyond index 2 have no reel and are ignored.
            string slotName = "Tex_Icon05";
            string attmName = "Tex_Icon";
            for (int i = 0; i < rewardDesigns.Length; i++)
            {
                if (i == 0)
                {
                    // Not awaited, so PlayAnim starts while these attachments are still being
                    // applied.
                    ui.slot1.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
                }
                else if (i == 1)
                {
                    ui.slot2.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
                }
                else if (i == 2)
                {
                    ui.slot3.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
                }
            }
        }

        private void OnAnimFinish()
        {
            // 普通奖励界面显示
            if (!isSpecial)
            {
                GetReward();
                ui.clickerMask_Image.SetActive(false);

                ui.slotMachine.Play("idle", 0, true);
            }
            else // 豪华奖励播放特殊动画
            {
                ui.slot1.Play("special", 0, false);
                ui.slot2.Play("special", 0, false);
                ui.slot3.Play("special", 0, false);
            }

            // The raffle button is re-enabled in both branches, even while a special animation is
            // still playing.
            btnStartRaffle.SetRaffleBtnState(false);
            btnStartRaffle.UpdateWhishCoinCount();
        }
        #endregion

        #region 点击相关
        private void OnClickRaffle()
        {
            StartRaffle().Coroutine();
        }

        private void OnClickChangeMultiple(int index)
        {
            // Ignores clicks on the already selected button, so service calls and refreshes run
            // only on a real change.
            if (index == lastSelectBtnIndex)
            {
                return;
            }

            ChangeBtnImage(index);

            int mulIndex = index;

            // 传进来的是2，默认选最高档且没解锁的话转为选1
            if (mulIndex == 2)
            {
                // With Multiples[2] locked, button 3 is labelled Multiples[1], so button index 2
                // is turned into multiplier index 1.
                mulIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
            }
            GameEntity.SlotMachine.ChangeMultiple(mulIndex);

            UpdateMultipleBtns();
            btnStartRaffle.UpdateWhishCoinCount();
            btnStartRaffle.CheckDiscount();

            if (ui.extraReward.IsActive())
            {
                int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
                int count = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
                ui.txtExtraRewardCount.SetText($"X{multiple * count}");
            }
        }

        private void ChangeBtnImage(int index)
        {
            // Index 1 uses a different sprite pair from indices 0 and 2. The new selection gets
            // the first path, and the previous selection gets its matching second path back.
            string addPath = index == 1 ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/2/SlotMachine/Btn_Activity2_2_1.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/2/SlotMachine/Btn_Activity2_1_1.png";
            multipleBtns[index].image.SetSpritePath(addPath);

            int lastIndex = lastSelectBtnIndex;
            string removePath = lastIndex == 1 ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/2/SlotMachine/Btn_Activity2_2_2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/2/SlotMachine/Btn_Activity2_1_2.png";

            // Recorded before the early return, so the very first selection, made when lastIndex
            // is -1, is still remembered.
            lastSelectBtnIndex = index;
            if (lastIndex < 0)
            {
                return;
            }
            multipleBtns[lastIndex].image.SetSpritePath(removePath);
        }

        private void AddCanvas2TopBar()
        {
            // GetOrAddComponent reuses a Canvas that is already there, so showing the window again
            // does not add a second one.
            var topBar = UICtrlExtension.GetOpenUITopWindow(GameEntity.UICtrl).transform.GetOrAddComponent<Canvas>();
            topBar.overrideSorting = true;
            topBar.sortingOrder = 110;
        }

        private void TryRemoveCanvas()
        {
            // Looks up the current top window again; the Canvas is removed only if it has one.
            var topBar = UICtrlExtension.GetOpenUITopWindow(GameEntity.UICtrl).transform.GetComponent<Canvas>();
            if(topBar != null)
            {
                UnityEngine.Object.Destroy(topBar);
            }
        }

        private void OnClickClose()
        {
            ToCloseWindow();
        }

        private void OnClickTip()
        {
            // Opens the reward info window and initialises it in the open callback.
            GameEntity.UICtrl.OpenWindow<UISlotMachineRewardInfo>((win) =>
            {
                win.InitView();
            });
        }
        #endregion
    }
}
