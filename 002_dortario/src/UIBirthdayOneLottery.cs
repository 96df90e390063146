/*
 * Drives the birthday lottery panel: a wheel of prize slots, a horizontal track of milestone
 * rewards ending in a big prize, and buttons to draw once or ten times. OnAwake builds the slot
 * and milestone elements from config before wiring the buttons and doing the first RefreshView, so
 * later refreshes can rely on the filled lists and a rebuilt layout. A draw spends cakes, picks
 * prizes, adds them to the backpack at once, then runs a coroutine that spins the wheel and plays
 * the reward fly-out. currTurntableId carries the wheel's resting slot from one spin to the next.
 * Bound game events refresh the buttons, the record area or the whole view.
 */
using ET;
using System;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

 public class UIBirthdayOneLottery : UIElement
    {
       #region Field
        /// <summary>
        /// Generated view bindings; every other member reads its widgets through this.
        /// </summary>
        [UIViewBinding] uiUIBirthdayOneLottery ui;

        /// <summary>
        /// 抽奖区域的所有奖品
        /// </summary>
        private readonly List<UIBirthdayOneLotteryItem> itemList = new List<UIBirthdayOneLotteryItem>();

        /// <summary>
        /// 记录奖励区域的所有UI
        /// </summary>
        private readonly List<UIBirthdayOneLotteryReward> rewardList = new List<UIBirthdayOneLotteryReward>();

        /// <summary>
        /// 范围奖励数量
        /// </summary>
        private int rewardMaxCount = 10;

        /// <summary>
        /// 当前转盘的那个奖励位置下标
        /// </summary>
        private int currTurntableId;

        /// <summary>
        /// 最终转盘Id
        /// </summary>
        private int targetTurntableId;

        /// <summary>
        /// 奖励配置ID
        /// </summary>
        private readonly List<Data_BirthdayOneLotteryItem> itemConfigList = new List<Data_BirthdayOneLotteryItem>();

        /// <summary>
        /// 奖励飞行位置列表
        /// </summary>
        private readonly List<Vector3> rewardPositionList = new List<Vector3>();

        #endregion
        
        #region Method
        protected override async ETTask OnAwake()
        {
            // The wheel starts on slot 1, so RefreshTurntableRotation has a valid config id on the
            // first refresh.
            currTurntableId = 1;

            // The two awaits run in order: the slots must set rewardMaxCount and the milestone
            // track must be built and laid out before RefreshView measures widths and angles.
            await InitLotteryItem();
            await InitLotteryReward();

            ui.DrawOnce.AddListener(OnDrawOnce);
            ui.DrawTenTimes.AddListener(OnDrawTenTimes);

            ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
            ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));
            PlayerSpines();
            RefreshView();
        }

        protected override void OnDestroy()
        {
            // Destroys the spawned child elements before clearing the lists, so nothing stays
            // parented under this view.
            itemList.ForEach(cell => { cell.Destroy(); });
            rewardList.ForEach(totalCell => { totalCell.Destroy(); });
            itemList.Clear();
            rewardList.Clear();
        }

        /// <summary>
        /// 初始化奖励物品
        /// </summary>
        private async ETTask InitLotteryItem()
        {
            // Each LotteryArea child is one wheel slot and must contain children named "Icon" and
            // "Count"; child i shows lottery item config i + 1.
            rewardMaxCount = ui.LotteryArea.childCount;

            var groupTransformArray = new Transform[rewardMaxCount];

            for (var i = 0; i < rewardMaxCount; i++)
            {
                // All icon anchors are collected before any await, so the prefab loads below
                // cannot change which transforms are found.
                groupTransformArray[i] = ui.LotteryArea.GetChild(i).Find("Icon").transform;
            }

            for (var i = 0; i < rewardMaxCount; i++)
            {
                var rewardLayout = groupTransformArray[i];
                // Each element is awaited before the next is created, so itemList keeps slot
                // order.
                var item = await GameEntity.UICtrl.CreateElement<UIBirthdayOneLotteryItem>(rewardLayout,
                    "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneLotteryItem.prefab");

                item.InitView(BirthdayOneConfigHelper.GetLotteryItemConfigById(i + 1));
                ui.LotteryArea.GetChild(i).Find("Count").GetComponent<MyText>()
                    .SetText(BirthdayOneConfigHelper.GetLotteryItemConfigById(i + 1).RewardNumber.ToString());
                itemList.Add(item);
            }
        }

        /// <summary>
        /// 初始化奖励奖励
        /// </summary>
        private async ETTask InitLotteryReward()
        {
            // 初始化奖励里面的奖品
            foreach (var configId in BirthdayOneConfigHelper.GetAllLotteryRewardConfigId())
            {
                // One milestone element per config id, parented under the content-size-fitted
                // track in the order the helper returns the ids.
                var config = BirthdayOneConfigHelper.GetLotteryRewardConfigById(configId);
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIBirthdayOneLotteryReward>(
                    ui.Content_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneLotteryReward.prefab");

                rewardItem.InitView(config);
                rewardList.Add(rewardItem);
            }

            // 初始化大额奖励
            var baseReward = BaseRewardItem.CreateByRewardId(
                BirthdayOneConfigHelper.LastLotteryTotalItem.RewardId,
                BirthdayOneConfigHelper.LastLotteryTotalItem.RewardNumber);

            // 点击宝箱，领取小彩蛋，飞到奖包
            ui.CommonBackground.AddListener(() =>
            {
                // The big prize can be claimed once the total draw count reaches its threshold and
                // it has not been claimed yet; in any other case the click only shows its item
                // preview.
                if (GameEntity.BirthdayOne.GetTotalDrawTimes() >= BirthdayOneConfigHelper.LastLotteryTotalItem.TotalCount &&
                    !GameEntity.BirthdayOne.HasClaimedDrawReward(BirthdayOneConfigHelper.LastLotteryTotalItem.Id))
                {
                    // The claim is recorded before the event, the window and the backpack update,
                    // so any refresh triggered by the event already sees it as claimed.
                    GameEntity.BirthdayOne.AddClaimedDrawRewardId(BirthdayOneConfigHelper.LastLotteryTotalItem.Id);

                    // 通知已领取大额奖励
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_ReceiveLotteryBigPrize);

                    // 弹出皮肤弹窗
                    GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                    {
                        // The skin window shows the first prop parameter of the reward prop.
                        win.InitView(
                            GamePropCfgHelper.GetPropParams(BirthdayOneConfigHelper.LastLotteryTotalItem.RewardId)[0]);
                    });

                    // 添加物品
                    GameEntity.BackpackCtrl.AddProps(BirthdayOneConfigHelper.LastLotteryTotalItem.RewardId,
                        BirthdayOneConfigHelper.LastLotteryTotalItem.RewardNumber);
                    // Reports the skin gain through event tracking with a freshly built reward
                    // item carrying the same id and amount.
                    GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery,
                        BaseRewardItem.CreateByRewardId(BirthdayOneConfigHelper.LastLotteryTotalItem.RewardId,
                            BirthdayOneConfigHelper.LastLotteryTotalItem.RewardNumber));
                }
                else
                {
                    // Not yet claimable, or already claimed: only previews the reward at the
                    // background.
                    baseReward.OnClick(ui.CommonBackground.transform);
                }
            });
            
            // 刷新UI
            ui.BigPrizePoint_MyText.SetText(BirthdayOneConfigHelper.LastLotteryTotalItem.TotalCount.ToString());
            ui.BigPrizeIcon.SetSpritePath(baseReward.IconPath);
            ui.BigPrizeNumber_MyText.SetText($"x{BirthdayOneConfigHelper.LastLotteryTotalItem.RewardNumber}");

            if (GameEntity.BirthdayOne.HasClaimedDrawReward(BirthdayOneConfigHelper.LastLotteryTotalItem.Id))
            {
                ui.CheckedBackground.SetActive(true);
            }

            // Forces the track layout to rebuild now so GetTargetPositon and GetProgressValue read
            // final rect widths during the first refresh.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_ContentSizeFitter.transform as RectTransform);
        }

        /// <summary>
        /// 刷新各个按钮 以及 抽奖记录
        /// </summary>
        public void RefreshView()
        {
            // Button colors, record area and wheel angle are refreshed independently, so the order
            // here does not matter.
            RefreshButtonArea();
            RefreshRecordArea();
            RefreshTurntableRotation();
        }

        private void PlayerSpines()
        {
            // Loops the "idlE" animation on track 0 for each of the five decorative spines.
            ui.Spine2.Play("idlE",0,true);
            ui.Spine3.Play("idlE",0,true);
            ui.Spine4.Play("idlE",0,true);
            ui.Spine5.Play("idlE",0,true);
            ui.Spine6.Play("idlE",0,true);
        }

        /// <summary>
        /// 刷新转盘
        /// </summary>
        private void RefreshTurntableRotation()
        {
            // Snaps the wheel with no animation: each slot is 360 / rewardMaxCount degrees, turned
            // clockwise. With 10 slots and config id 3 the wheel sits at -108°.
            var rewardConfigId = BirthdayOneConfigHelper.GetLotteryItemConfigById(currTurntableId).Id;

            ui.InternalBackground.transform.localRotation =
                Quaternion.Euler(0, 0, -rewardConfigId * (360f / rewardMaxCount));
        }
        
        /// <summary>
        /// 刷新按钮
        /// </summary>
        private void RefreshButtonArea()
        {
            // 永久的道具数量
            var propCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneCake, true);

            // Color only shows affordability: at 10 or more cakes both counts are white, at 1 to 9
            // only the single-draw count is white, and at 0 both are red. The buttons stay
            // clickable, and IsValidDraw does the real check.
            if (propCount >= 10)
            {
                ui.DrawTenTimesCount_MyText.color = Color.white;
                ui.DrawOnceCount_MyText.color = Color.white;
            }
            else if (propCount >= 1)
            {
                ui.DrawOnceCount_MyText.color = Color.white;
                ui.DrawTenTimesCount_MyText.color = Color.red;
            }
            else
            {
                ui.DrawOnceCount_MyText.color = Color.red;
                ui.DrawTenTimesCount_MyText.color = Color.red;
            }
        }

        /// <summary>
        /// 刷新抽奖记录
        /// </summary>
        private void RefreshRecordArea()
        {
            // Runs on every draw count or milestone change; the scroll, the slider and the
            // big-prize state all come from the same total.
            var totalCount = GameEntity.BirthdayOne.GetTotalDrawTimes();
            ui.DrawCount_MyText.SetText(totalCount.ToString());

            // Tweens the track over 0.5 s toward the first milestone still to be claimed instead
            // of jumping there.
            DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition,
                x => ui.ScrollView.horizontalNormalizedPosition = x,
                GetTargetPositon(), 0.5f);

            // 刷新进度条
            ui.Progress_Slider.value = GetProgressValue(totalCount);

            // 刷新奖励进度
            foreach (var totalReward in rewardList)
            {
                totalReward.RefreshView();
            }

            // 刷新大额奖励
            if (GameEntity.BirthdayOne.HasClaimedDrawReward(BirthdayOneConfigHelper.LastLotteryTotalItem.Id))
            {
                // Claimed state wins over the threshold check and returns early. If it is
                // unclaimed and below the threshold, the three widgets keep whatever state they
                // already had.
                ui.RedDot.SetActive(false);
                ui.BigPrizeSpine.SetActive(false);
                ui.CheckedBackground.SetActive(true);
                return;
            }

            if (totalCount >= BirthdayOneConfigHelper.LastLotteryTotalItem.TotalCount)
            {
                ui.RedDot.SetActive(true);
                ui.BigPrizeSpine.SetActive(true);
                ui.CheckedBackground.SetActive(false);
            }
        }

        /// <summary>
        /// 获取滑动框的目标位置
        /// </summary>
        /// <returns></returns>
        private float GetTargetPositon()
        {
            // The scrollable distance is the content width minus the viewport width; normalized
            // scroll positions are measured against it.
            var maxContentWidth = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
            var maxViewWidth = ui.Viewport_Image.rectTransform.rect.width;
            var maxScrollWidth = maxContentWidth - maxViewWidth;

            var itemConfig = GameEntity.BirthdayOne.GetFirstAvailableLotteryRewardItemConfig();
            if (itemConfig == null)
            {
                // With no milestone left to claim, the track scrolls to its right end.
                return 1f;
            }

            // Aims at the element two places before the first available milestone so some context
            // stays visible; ids 1 and 2 map to the start. Example: content 1200, viewport 600,
            // element x 300 gives 300 / 600 = 0.5.
            var itemPosX = itemConfig.Id >= 3 ? rewardList[itemConfig.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition.x : 0;
            var targetPos = itemPosX / maxScrollWidth;
            return Mathf.Clamp01(targetPos);
        }

        /// <summary>
        /// 获取进度条的进度
        /// </summary>
        /// <returns></returns>
        private float GetProgressValue(int currentDrawCount)
        {
            // Works out where each milestone's center lies along the slider, assuming the layout
            // group spreads the elements evenly.
            var maxBarWidth = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
            var padding = ui.Content_HorizontalLayoutGroup.padding;
            var spacingWidth = ui.Content_HorizontalLayoutGroup.spacing;
            // One child of the content is excluded from the milestone count.
            var childCount = ui.Content_ContentSizeFitter.transform.childCount - 1;

            // Example: width 1000, padding 20 and 20, spacing 10, 5 milestones gives (1000 - 40 -
            // 40) / 5 = 184 per milestone.
            var singleRegionWidth =
                (maxBarWidth - padding.left - padding.right - (childCount - 1) * spacingWidth) / childCount;

            //第一个进度条的起始位置
            var startWidth = ui.Content_HorizontalLayoutGroup.padding.left + (singleRegionWidth / 2);

            //间隔格占总长度
            var offsetWidth = singleRegionWidth + spacingWidth;

            // offsetMax.x extends or shortens the slider past the content's right edge, so the
            // percentages are taken of the slider's real length.
            var allBarWidth = maxBarWidth + ((RectTransform)ui.Progress_Slider.transform).offsetMax.x;
            var offsetPercent = startWidth / allBarWidth; //第一个进度条的起始位置 占总进度条长度 的百分比
            var offsetValue = offsetWidth / allBarWidth; //间隔格占总进度条长度 的百分比

            // 还没抽到第三层，那么只要比较第一第二层
            if (currentDrawCount <= BirthdayOneConfigHelper.FirstLotteryTotalItem.TotalCount)
            {
                // Before the first threshold the bar fills linearly up to the first milestone's
                // center. Continuing the example (startWidth 112, allBarWidth 1000), first
                // threshold 5 and 2 draws give 2/5 × 0.112 ≈ 0.045.
                return (float)currentDrawCount / BirthdayOneConfigHelper.FirstLotteryTotalItem.TotalCount *
                       offsetPercent;
            }

            // 否则正常计算
            var result = BirthdayOneConfigHelper.GetAllLotteryRewardConfigId()
                .Where(configId => BirthdayOneConfigHelper
                    .GetLotteryRewardConfigById(configId).TotalCount > currentDrawCount)
                .Select(BirthdayOneConfigHelper.GetLotteryRewardConfigById).FirstOrDefault();

            // 如果所有进度框已经完成，那么直接返回1即可
            if (result == null)
            {
                // Every threshold has been passed, so the bar is full.
                return 1f;
            }

            // 获取未完成的这个框的上一个totalCount
            var lastConfig = BirthdayOneConfigHelper.GetLotteryRewardConfigById(result.Id - 1);
            // Interpolates between the previous milestone's center and the next. Example:
            // thresholds 10 and 20 (ids 1 and 2) with 15 draws give ratio 0.5 and 0.112 + (0 +
            // 0.5) × 0.194 ≈ 0.209.
            var currLoopCount = currentDrawCount - lastConfig.TotalCount;
            var unitCount = result.TotalCount - lastConfig.TotalCount;
            var ratio = currLoopCount / (float)unitCount; //当前进度条中 占总进度条长度 的百分比
            return offsetPercent + (lastConfig.Id - 1 + ratio) * offsetValue;
        }
        #endregion

        #region Click
        private void OnDrawOnce()
        {
            // IsValidDraw already spends the cake and raises the drawing mask when it returns
            // true.
            if (!IsValidDraw(1))
            {
                return;
            }
            
            itemConfigList.Clear();
            var itemConfig = GameEntity.BirthdayOne.GetRandomLotteryItemConfig();
            targetTurntableId = itemConfig.Id;
            // The prize goes into the backpack before the spin begins; the animation only shows a
            // result that is already granted.
            GameEntity.BackpackCtrl.AddProps(itemConfig.RewardId, itemConfig.RewardNumber);
            itemConfigList.Add(itemConfig);

            GameEntity.BirthdayOne.AddTotalDrawTimes(1);
            // The coroutine runs on EventCtrl rather than on this element.
            GameEntity.EventCtrl.StartCoroutine(StartRaffle());
        }

        private void OnDrawTenTimes()
        {
            if (!IsValidDraw(10))
            {
                return;
            }
            
            itemConfigList.Clear();
            // Ten independent random picks, each added to the backpack at once.
            for (var i = 0; i < 10; i++)
            {
                var itemConfig = GameEntity.BirthdayOne.GetRandomLotteryItemConfig();
                GameEntity.BackpackCtrl.AddProps(itemConfig.RewardId, itemConfig.RewardNumber);
                itemConfigList.Add(itemConfig);
            }

            // The wheel stops on the pick with the highest BackgroundColor; OrderByDescending
            // keeps the earlier pick on ties.
            var lastItemConfig = itemConfigList.OrderByDescending(e => e.BackgroundColor).First();
            targetTurntableId = lastItemConfig.Id;
            GameEntity.BirthdayOne.AddTotalDrawTimes(10);
            GameEntity.EventCtrl.StartCoroutine(StartRaffle());
        }

        /// <summary>
        /// Despite the name, success spends drawTimes cakes, raises the CakeCountChanged event and
        /// turns on the parent window's drawing mask. GetReward turns that mask off again.
        /// </summary>
        private bool IsValidDraw(int drawTimes)
        {
            // 扣除道具
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.BirthdayOneCake, drawTimes))
            {
                // Tells listeners, including OnCandiesCountChanged here, that the cake count has
                // changed, so the button colors update.
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_CakeCountChanged);
                GameEntity.UICtrl.GetOpenWindow<UIBirthdayOneWindow>().SetDrawingMask(true);
                return true;
            }

            // 道具不足不给抽奖
            GameEntity.TipCtrl.CommonTipBox(
                title: GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName((int)PropsIdEnum.BirthdayOneCake)),
                desc: GameEntity.LanguageCtrl.GetById("Tips_42", GamePropCfgHelper.GetPropName((int)PropsIdEnum.BirthdayOneCake)),
                btnOneText: GameEntity.LanguageCtrl.GetById("Common_44"),
                btnTwoText: GameEntity.LanguageCtrl.GetById("Common_1"),
                callback1: null,
                callback2: () => { GameEntity.UICtrl.GetOpenWindow<UIBirthdayOneWindow>().SetTab(UIBirthdayOneTabEnum.Pack); },
                btnOneColor: UICommonNotification.BtnColor.Red);
            // Not enough cakes: nothing is spent and a tip box is shown instead, whose second
            // button switches the parent window to its Pack tab.
            return false;
        }

        #endregion
        
        #region Turntable

        /// <summary>
        /// 开始抽奖转盘
        /// </summary>
        private IEnumerator StartRaffle()
        {
            // The spin tween lasts 5.6 s and the wait below is 6 s, leaving a 0.4 s pause after
            // the wheel stops before the rewards fly out.
            StartSpinTurntable();

            // 衔接音效和获得奖励动画之间的时间
            yield return new WaitForSeconds(6f);
            // After the wait, GetReward flies the prizes and clears the drawing mask.
            GetReward();
            yield return null;
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        private void GetReward()
        {
            // 记录一下奖励飞起的位置
            if (rewardPositionList.Count == 0)
            {
                // Ten-draw fly-outs index this list from 0 to 9, so RewardArea needs at least ten
                // children.
                foreach (Transform child in ui.RewardArea.transform)
                {
                    rewardPositionList.Add(child.position);
                }
            }
            
            // Blocks input during the fly-out; the first flight to finish turns the mask off
            // again.
            ui.Mask.SetActive(true);

            for (int i = 0; i < itemConfigList.Count; i++)
            {
                // A single prize flies from the center of RewardArea; in a ten-draw, prize i
                // starts at RewardArea's i-th child. Each waits 1 s and flies for 0.7 s toward its
                // item's target.
                GameEntity.FlyAnim.PlayDelayFly(
                    BasePropDetail.Create(itemConfigList[i].RewardId, itemConfigList[i].RewardNumber),
                    delayTime: 1f,
                    startWorldPos: itemConfigList.Count == 1
                        ? ui.RewardArea.transform.position
                        : rewardPositionList[i],
                    endWorldPos: GameEntity.FlyAnim.GetAnimTargetPos(itemConfigList[i].RewardId),
                    duration: 0.7f,
                    onFinishAction: () => ui.Mask.SetActive(false));
            }

            // The parent window's drawing mask is lifted right away, before the delayed flights
            // have finished.
            GameEntity.UICtrl.GetOpenWindow<UIBirthdayOneWindow>().SetDrawingMask(false);
        }

        /// <summary>
        /// 开始抽奖
        /// </summary>
        private void StartSpinTurntable()
        {
            // GetEndRotation also moves currTurntableId to the target, so it must run once per
            // spin, before the tween.
            var endRotation = GetEndRotation();

            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableStart);
            // LocalAxisAdd makes the returned vector a relative turn added to the current angle;
            // OutCubic slows the wheel down toward the end.
            ui.InternalBackground.transform.DOLocalRotate(endRotation, 5.6f, RotateMode.LocalAxisAdd)
                .SetEase(Ease.OutCubic)
                .OnComplete(OnSpinTurntableStop);
        }

        /// <summary>
        /// 转盘停止
        /// </summary>
        private void OnSpinTurntableStop()
        {
            // Plays the reward sound when the spin tween completes.
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableReward);
        }

        /// <summary>
        /// 计算出转盘旋转之后最终的位置
        /// </summary>
        private Vector3 GetEndRotation()
        {
            var currConfigId = BirthdayOneConfigHelper.GetLotteryItemConfigById(currTurntableId).Id;
            var targetConfigId = BirthdayOneConfigHelper.GetLotteryItemConfigById(targetTurntableId).Id;

            int finalOffset;
            // Counts the slots forward to the target and wraps past the last slot when the target
            // lies behind the current one. With 10 slots, 3 to 7 is 4 slots, and 8 to 2 is 10 + 2
            // - 8 = 4.
            if (currTurntableId <= targetConfigId)
            {
                finalOffset = targetConfigId - currConfigId;
            }
            else
            {
                finalOffset = rewardMaxCount + targetConfigId - currConfigId;
            }

            // Records the landing slot so the next spin measures its offset from here.
            currTurntableId = targetTurntableId;
            // Eight full turns (720 × 4 = 2880°) plus the slot offset, negated to match the
            // clockwise sign in RefreshTurntableRotation. With 10 slots and offset 4 that adds
            // -(2880 + 144) = -3024°.
            var rotation = new Vector3(0, 0,
                ui.InternalBackground.transform.localRotation.z - (720f * 4 + finalOffset * 360 * 1f / rewardMaxCount));
            return rotation;
        }

        #endregion

        #region Event

        [EventBinding(GameEventDefines.BirthdayOne_CakeCountChanged)]
        void OnCandiesCountChanged(BaseEventArgs args)
        {
            // Cake count changes only affect the button colors.
            RefreshButtonArea();
        }

        [EventBinding(GameEventDefines.BirthdayOne_LotteryRewardChanged)]
        void OnReceiveTotalReward(BaseEventArgs args)
        {
            RefreshRecordArea();
        }

        [EventBinding(GameEventDefines.BirthdayOne_ReceiveLotteryBigPrize)]
        void OnReceiveBigPrize(BaseEventArgs args)
        {
            RefreshRecordArea();
        }

        [EventBinding(GameEventDefines.BirthdayOne_LotteryDrawCountChanged)]
        void OnLotteryDrawCountChanged(BaseEventArgs args)
        {
            // A change in the draw count also refreshes the wheel angle, not only the record area
            // and buttons.
            RefreshView();
        }

        [EventBinding(GameEventDefines.BirthdayOne_FocusLotteryBigPrize)]
        void OnFocusBigPrize(BaseEventArgs args)
        {
            // Does nothing once the big prize is claimed, since the checked background is shown
            // only in that case.
            if (ui.CheckedBackground.gameObject.activeSelf)
                return;

            var rectTransform = ui.CommonBackground.GetComponent<RectTransform>();
            // Stops any running pulse and resets the scale so repeated focus events don't
            // compound.
            rectTransform.DOKill();
            rectTransform.localScale = Vector3.one;
            // One yoyo pulse: grows to 2× over 0.3 s and shrinks back over the next 0.3 s.
            rectTransform.DOScale(2f, 0.3f).SetLoops(2, LoopType.Yoyo);
        }
        
        #endregion
    }
