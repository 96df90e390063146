/*
 * Drives the fishing-themed slot machine window: picking a cost multiple, starting a draw, playing
 * the rod and chest Spine animations, and granting the reward when they finish. OnAwake loads the
 * slot machine config and closes the window if there is none; otherwise it wires the buttons,
 * caches reward target positions and subscribes to the rod's Spine events. InitView then builds
 * the three multiple buttons and selects one the player can afford. A draw sets isInAnim, and the
 * reward is granted by one of three paths: the chest animation completing for special results, the
 * rod's "black" event for other results, or OnBeforeHide if the window is hidden mid-draw. While
 * shown, the window also gives the top open UI window its own sorting canvas.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

[UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineFishing)]
    public class UISlotMachineFishing : UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachineFishing ui;

        private Data_SlotMachine cfg;
        private BtnStartRaffle btnStartRaffle;
        
        /// <summary>
        /// World positions of the children of showRewardPosList, captured once in OnAwake and
        /// handed to SlotMachine.GetReward on each reward.
        /// </summary>
        private List<Vector3> rewardPosList;
        /// <summary>
        /// Index of the highlighted multiple button; starting at -1 ensures the first
        /// OnClickChangeMultiple call is never skipped as a repeat.
        /// </summary>
        private int lastSelectBtnIndex = -1;
        private List<UISlotFishingBtnItem> btnItems = new List<UISlotFishingBtnItem>(3);
        
        /// <summary>
        /// True from PlayRaffleSpine until GetReward runs; OnBeforeHide checks it to finish a draw
        /// whose animation was cut off.
        /// </summary>
        private bool isInAnim;
        
        protected override async ETTask OnAwake()
        {
            btnStartRaffle = new BtnStartRaffle();
            await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject);
            cfg = GameEntity.SlotMachine.GetSlotMachineData();
            // Without a config the window closes before any button, reward position or Spine event
            // is set up.
            if (cfg == null)
            {
                Debug.LogError("老虎机配置为空！");
                this.ToCloseWindow();
                return;
            }
            btnStartRaffle.Init(cfg, OnClickRaffle);
            ui.btnClose.AddListener(OnClickClose);
            ui.btnTip.AddListener(OnClickTip);
            InitRewardPos();
            PlaySpineOnAwake();
            
            
            // The chest canvas stays hidden until SetChestSpine shows it for a special result.
            ui.followSpine_Canvas.SetActive(false);
            AddSpineEvent();
        }

        protected override void OnDestroy()
        {
            rewardPosList.Clear();
            rewardPosList = null;
            btnStartRaffle.Destroy();
            // Removes the handler added in AddSpineEvent so the rod's animation state no longer
            // calls into this window.
            RemoveSpineEvent();
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
            // Paired with TryRemoveCanvas in OnBeforeHide.
            AddCanvas2TopBar();
            // The extra-reward row shows only while the weekly rank activity runs;
            // OnClickChangeMultiple and OnClickRaffle update its label and add points only when it
            // is active.
            ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
        }

        protected override async ETTask OnBeforeHide()
        {
            TryRemoveCanvas();
            // If hidden during a draw, the reward is granted here and the button, overlays and rod
            // are reset in the same way as when the chest animation completes, so the draw is not
            // left unfinished.
            if (isInAnim)
            {
                GetReward();
                btnStartRaffle.SetRaffleBtnState(false);
                ui.followSpine_Canvas.SetActive(false);
                ui.notClick.SetActive(false);
                RandomFishingrodIdle();
                ui.spineFishingrod.AnimationState.TimeScale = 1f;
            }
        }

        #region 外部调用

        public void InitView()
        {
            // Not awaited; inside InitMulBtns the buttons are created before a multiple is
            // selected.
            InitMulBtns().Coroutine();
            PlaySpineOnInit();
            // notClick is the input blocker raised during a draw.
            ui.notClick.SetActive(false);
        }

        #endregion

        private void InitRewardPos()
        {
            // Positions keep the child order of showRewardPosList.
            int length = ui.showRewardPosList.childCount;
            rewardPosList = new List<Vector3>(length);
            for (int i = 0; i < length; i++)
            {
                rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
            }
        }

        private async ETTask InitMulBtns()
        {
            btnStartRaffle.UpdateWhishCoinCount();
            await CreateMulBtns();
            CheckMultipleBtnState();
            // 检查当前应该显示几倍，资源不足的话降级显示
            int showIndex = CheckShowMultiple();
            // A -1 from CheckShowMultiple means nothing above index 0 was affordable, so index 0
            // is selected.
            OnClickChangeMultiple(showIndex < 0 ? 0 : showIndex);
        }

        private async ETTask CreateMulBtns()
        {
            // Buttons are built once; later InitView calls reuse them.
            if (btnItems.Count > 0) return;

            int needCreateCount = 3;
            // Button i uses paths[i] and cfg.Multiples[i], so the config needs at least three
            // multiples.
            string[] paths =
            {
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Icon_Activity4_X1.png",
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Icon_Activity4_X3.png",
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Icon_Activity4_X10.png"
            };
            for (int i = 0; i < needCreateCount; i++)
            {
                // Copies i so each click closure keeps its own index rather than the loop's final
                // value.
                int index = i;
                var item = await GameEntity.UICtrl.CreateElement<UISlotFishingBtnItem>(ui.mulNode.transform,
                    "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotFishingBtnItem.prefab");
                btnItems.Add(item);
                item.InitView(paths[i], cfg.Multiples[i], cfg.WindowType, () =>
                {
                    OnClickChangeMultiple(index);
                });
            }
        }

        private void CheckMultipleBtnState()
        {
            for (int i = 0; i < btnItems.Count; i++)
            {
                // Buttons whose multiple is not in the unlocked list are hidden.
                bool state = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[i]);
                btnItems[i].SetActive(state);
            }
        }

        /// <summary>
        /// Starts from the stored multiple index and, if the owned props are fewer than its cost,
        /// steps down to the highest lower index that is affordable. Example: costs {1, 3, 10}, 5
        /// owned, stored index 2: 5 &lt; 10, then i = 1 gives 5 &gt;= 3, so 1 is returned; with 0
        /// owned the loop finds nothing and -1 is returned. An affordable index 2 still drops to 1
        /// when its multiple is not unlocked.
        /// </summary>
        private int CheckShowMultiple()
        {
            // 检查道具是否够
            double haveCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds);
            int showIndex = GameEntity.SlotMachine.CurMultipleIndex;
            // Index 0 is returned without any cost check.
            if (showIndex==0) return showIndex;
            
            int[] cost = cfg.CostPropNums;
            if (haveCount < cost[showIndex])
            {
                int resultIndex = -1;
                for (int i = showIndex-1; i >=0; i--)
                {
                    if ( haveCount >= cost[i])
                    {
                        resultIndex = i;
                        break;
                    }
                }
                showIndex = resultIndex;
            }

            if (showIndex == 2)
            {
                showIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2])
                    ? 2
                    : 1;
            }

            return showIndex;
        }

        private void OnClickChangeMultiple(int index)
        {
            // Clicking the already selected button does nothing.
            if (index == lastSelectBtnIndex)
            {
                return;
            }

            ChangeSelectBtn(index);
            // The index goes to ChangeMultiple unchanged, except that 2 becomes 1 when its
            // multiple is not unlocked; the highlight set by ChangeSelectBtn still uses the
            // clicked index.
            int multiple = index;
            if (multiple == 2)
            {
                multiple = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2])
                    ? 2
                    : 1;
            }
            
            GameEntity.SlotMachine.ChangeMultiple(multiple);

            // These run after ChangeMultiple so they read the newly set multiple.
            btnStartRaffle.UpdateWhishCoinCount();
            btnStartRaffle.CheckDiscount();
            
            if (ui.extraReward.IsActive())
            {
                // 根据倍数计算额外加成
                var mul = GameEntity.SlotMachine.GetSlotMachineMultiple();
                var extraPointOnOnceDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
                // The label shows the multiple times the per-draw constant, e.g. multiple 3 and 10
                // points per draw shows "X30".
                ui.txtExtraRewardCount.SetText($"X{mul * extraPointOnOnceDraw}");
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

        private void GetReward()
        {
            // Clearing isInAnim first keeps OnBeforeHide from granting the same draw again.
            isInAnim = false;
            GameEntity.SlotMachine.GetReward(rewardPosList);
        }

        #region 点击

        private void OnClickClose()
        {
            this.ToCloseWindow();
        }

        private void OnClickRaffle()
        {
            // A result of zero or less means no draw started, so nothing is locked or animated.
            if (GameEntity.SlotMachine.StartRaffle() <= 0)
            {
                return;
            }

            btnStartRaffle.SetRaffleBtnState(true);
            // Blocks other clicks until a reward path clears notClick.
            ui.notClick.SetActive(true);
            PlayRaffleSpine();

            // Weekly rank points are added when the draw starts, with the same formula the label
            // uses in OnClickChangeMultiple.
            if (ui.extraReward.IsActive())
            {
                // 根据倍数计算额外加成
                var mul = GameEntity.SlotMachine.GetSlotMachineMultiple();
                var extraPointOnOnceDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
                GameEntity.WeeklyRank.AddScore_Player(mul * extraPointOnOnceDraw);
            }
        }

        #endregion

        #region Spine

        private void PlaySpineOnInit()
        {
            RandomFishingrodIdle();
        }

        private void PlaySpineOnAwake()
        {
            ui.spineBg.Play("water", 0, true);
            ui.spineBg.Play("cloud", 1, true);
            
            
            // Swaps the "Tex_Reward" attachment image on the three reward Spines; the loads are
            // not awaited.
            ui.spineUpReward.ChangeSkinAttachment("Tex_Reward","Tex_Reward", "Assets/ResBundles/UITextures/ActivityTerrain/SlotMachine/Icon_Activity4_Prop.png").Coroutine();
            ui.spineCardReward.ChangeSkinAttachment("Tex_Reward","Tex_Reward", "Assets/ResBundles/UITextures/ActivityTerrain/SlotMachine/Icon_Activity2_MrgCard.png").Coroutine();
            ui.spineCoinReward.ChangeSkinAttachment("Tex_Reward","Tex_Reward", "Assets/ResBundles/UITextures/ActivityTerrain/SlotMachine/Img_Activity4_Floater01.png").Coroutine();
        }

        // 钓鱼竿idle动画
        private void RandomFishingrodIdle()
        {
            ui.spineFishingrod.Play("idle_01", 0, true);
        }

        // 播放抽奖动画
        private void PlayRaffleSpine()
        {
            isInAnim = true;
            // resultId is read once, when the draw starts.
            bool isSpecial = CheckIsSpecial(GameEntity.SlotMachine.resultId);
            // Special results chain start, idle_05, end_01 at 1.4x speed and then the chest; other
            // results play end_03 and get their reward from the "black" Spine event in
            // OnSpineEvent.
            ui.spineFishingrod.Play("start", 0, false)
                .OnComplete(t =>
                {
                    if (isSpecial)
                    {
                        ui.spineFishingrod.Play("idle_05", 0, false)
                            .OnComplete(b =>
                            {
                                SetChestSpine();
                                // The rod keeps this 1.4 speed until a reward path sets it back to
                                // 1.
                                ui.spineFishingrod.AnimationState.TimeScale = 1.4f;
                                ui.spineFishingrod.Play("end_01", 0, false).OnComplete(a =>
                                {
                                    PlayChestAnim();
                                });
                            });
                    }
                    else
                    {
                        ui.spineFishingrod.Play("end_03", 0, false);
                    }
                });
        }

        private void SetChestSpine()
        {
            // 根据奖励 播放宝箱
            ui.spineChest.Skeleton.SetSkin(GetSkinName());
            ui.spineChest.AnimationState.TimeScale = 2f;
            // The chest is a child of this canvas, so showing it reveals the chest; the chest
            // completion or OnBeforeHide hides it again.
            ui.followSpine_Canvas.SetActive(true);
            ui.spineChest.Play("idle_close");
        }

        private string GetSkinName()
        {
            // Differ maps to skin2, the 2Design results to skin3 and the 3Design results to skin4;
            // other values log an error and use skin2. Reached only from the special path, whose
            // two results both map to skin4.
            switch (GameEntity.SlotMachine.resultId)
            {
                case SlotMachineRewardType.Differ:
                    return "skin2";
                case SlotMachineRewardType.Manager2Design:
                case SlotMachineRewardType.Device2Design:
                case SlotMachineRewardType.Coin2Design:
                case SlotMachineRewardType.Upgrade2Design:
                    return "skin3";
                case SlotMachineRewardType.Manager3Design:
                case SlotMachineRewardType.Device3Design:
                case SlotMachineRewardType.Coin3Design:
                case SlotMachineRewardType.Upgrade3Design:
                    return "skin4";
                case SlotMachineRewardType.None:
                default:
                    Debug.LogError("请补充！");
                    return "skin2";
            }
        }

        private void PlayChestAnim()
        {
            ui.spineChest.Play("start", 0, false)
                .OnComplete(t =>
                {
                    // Resets the button, overlays, rod animation and rod speed once the chest
                    // opening finishes.
                    GetReward();
                    btnStartRaffle.SetRaffleBtnState(false);
                    ui.followSpine_Canvas.SetActive(false);
                    ui.notClick.SetActive(false);
                    RandomFishingrodIdle();
                    ui.spineFishingrod.AnimationState.TimeScale = 1f;
                });
        }

        private bool CheckIsSpecial(SlotMachineRewardType resultId)
        {
            // Only Manager3Design and Device3Design get the chest sequence; every other result,
            // None included, returns false.
            switch (resultId)
            {
                case SlotMachineRewardType.Manager3Design:
                case SlotMachineRewardType.Device3Design:
                    return true;    
            }
            return false;
        }
        

        #endregion

        private void AddSpineEvent()
        {
            ui.spineFishingrod.AnimationState.Event += OnSpineEvent;
        }

        private void RemoveSpineEvent()
        {
            ui.spineFishingrod.AnimationState.Event -= OnSpineEvent;
        }

        private void OnSpineEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Special results are granted by PlayChestAnim, so rod events are ignored for them.
            if (CheckIsSpecial(GameEntity.SlotMachine.resultId))
            {
                return;
            }
            
            // This path skips the speed reset and chest canvas hide because the non-special
            // sequence never changes them.
            if (e.Data.Name == "black")
            {
                GetReward();
                btnStartRaffle.SetRaffleBtnState(false);
                ui.notClick.SetActive(false);
                RandomFishingrodIdle();
            }
        }

        #region 点击提示

        private void OnClickTip()
        {
            GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>();
        }
        
        #endregion

        
        #region 覆盖 退出

        private void AddCanvas2TopBar()
        {
            // Reuses or adds a Canvas on the top open window and gives it its own sorting order of
            // 110 while this window is shown.
            var canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = 110;
        }

        private void TryRemoveCanvas()
        {
            // Looks up the top window again at hide time and destroys its Canvas if it has one.
            var canvasOld = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();
            if (canvasOld != null)
            {
                UnityEngine.Object.Destroy(canvasOld);
            }
        }
        #endregion
    }
