/*
 * Drives a Christmas lottery screen where socks are spent on one or ten weighted draws, shown
 * through a three-reel Spine slot machine, and tracks cumulative draw milestones plus a big prize.
 * A draw button consumes socks, adds to the persistent draw total and starts StartRaffle, which
 * rolls every result up front. Only the first result decides whether the reels spin. Reel
 * animations then lead, through timers and Spine events, to GetReward, which grants every rolled
 * item and re-enables the buttons. Shared state (drawCount, resultIdList, rewardDesigns,
 * isSpecial, rewardItem) carries each draw across these async callbacks, and event bindings
 * refresh the counters, progress bar and milestone cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Event = Spine.Event;
using Random = UnityEngine.Random;

public class UIChristmasLottery : UIElement
{
    [UIViewBinding] private uiUIChristmasLottery ui;

    /// <summary>
    /// Persistent Christmas state: cumulative draw total and claimed flags for milestone and
    /// big-prize rewards.
    /// </summary>
    private static ChristmasDataService dataService => GameEntity.DataCtrl.Christmas;

    /// <summary>
    /// Elements created by this view; OnDestroy destroys and clears them.
    /// </summary>
    private readonly List<UIChristmasLotteryCell> cellList = new List<UIChristmasLotteryCell>();
    private readonly List<UIChristmasLotteryTotalCell> totalCellList = new List<UIChristmasLotteryTotalCell>();

    private int currTurntableId;
    private int targetTurntableId;

    /// <summary>
    /// Cached world positions of RewardArea children, filled once on the first GetReward and
    /// indexed by draw number for ten-draw fly animations.
    /// </summary>
    private readonly List<Data_ChristmasLotteryItem> rewardConfigList = new List<Data_ChristmasLotteryItem>();
    private readonly List<Vector3> rewardPositionList = new List<Vector3>();

    /// <summary>
    /// World positions of the showRewardPosList children, captured after InitView finishes.
    /// </summary>
    private List<Vector3> rewardPosList;

    private int RewardMaxCount = 10;
    /// <summary>
    /// Number of results to roll and grant for the current draw (1 or 10); set by the button
    /// handlers before StartRaffle reads it.
    /// </summary>
    private int drawCount;

    private Dictionary<int, Data_ChristmasLotteryItem> allRewardConfigList = new Dictionary<int, Data_ChristmasLotteryItem>();

    /// <summary>
    /// InitView is awaited before InitRewardPos, so positions are captured only after the milestone
    /// cells exist and the layout is rebuilt.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.DrawOnce.AddListener(OnDrawOnce);
        ui.DrawTenTimes.AddListener(OnDrawTenTimes);
        ui.btnSlotMachineInfo.AddListener(OnClickInfo);
        await InitView();
        InitRewardPos();
    }

    protected override void OnDestroy()
    {
        cellList.ForEach(cell => cell.Destroy());
        totalCellList.ForEach(totalCell => totalCell.Destroy());
        cellList.Clear();
        totalCellList.Clear();
    }

    #region 拉霸

    /// <summary>
    /// Design ids that can appear on the reels; random filler symbols and the mismatched symbols of
    /// losing combinations are drawn from this set.
    /// </summary>
    private int[] icons = {9, 10, 11, 12, 13};

    #region 拉霸配置

    /// <summary>
    /// Parallel to slotMahcineRewardRatios: the same index holds a reward type and its weight, both
    /// filled by InitArray in dictionary enumeration order.
    /// </summary>
    public ChristmasSlotMachineRewardType[] slotMachineRewards;
    public int[] slotMahcineRewardRatios;

    #endregion

    /// <summary>
    /// Results rolled for the current draw; index i is granted by GetReward for draw i.
    /// </summary>
    private List<ChristmasSlotMachineRewardType> resultIdList = new List<ChristmasSlotMachineRewardType>();
    /// <summary>
    /// True when the first result is a three-of-a-kind type; OnAnimFinish then plays the "special"
    /// reel animation and defers granting to the "glow" event.
    /// </summary>
    private bool isSpecial;

    /// <summary>
    /// Three design ids shown on reels 1–3 at the stop position, produced by GetDesigns.
    /// </summary>
    private int[] rewardDesigns;
    /// <summary>
    /// The last reward granted in GetReward; OnRefreshEvent shows its icon and count, and
    /// SetRewardNode hides the node when it is null.
    /// </summary>
    private BaseRewardItem rewardItem;
    private const string UISlotMachine_ChristmasTimerKey = "UISlotMachine_ChristmasTimerKey";
    /// <summary>
    /// Seconds the reels spin at double speed before the staggered stop sequence begins.
    /// </summary>
    private const float AnimLoopTime = 2f;

    #endregion

    #region 初始化UI

    private async ETTask InitView()
    {
        // Spine event handlers are attached before any reel animation plays, so the "glow" and
        // "change" events are not missed.
        AddEvent();
        InitSlotMachine();

        // Awaited so totalCellList is filled before RefreshView, because GetTargetPositon indexes
        // into it.
        await InitLotteryTotalCell();

        ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
        ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));
        currTurntableId = 1;
        allRewardConfigList = ChristmasCfgHelper.LotteryItemDict;
        RefreshView();
    }

    private async ETTask InitLotteryTotalCell()
    {
        foreach (var config in ChristmasCfgHelper.LotteryTotalItemDict.Values)
        {
            // Cells are created one at a time in dictionary order, so their index in totalCellList
            // follows LotteryTotalItemDict enumeration.
            var cell = await GameEntity.UICtrl.CreateElement<UIChristmasLotteryTotalCell>(ui.Content_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasLotteryTotalCell.prefab");
            cell.InitView(config);
            totalCellList.Add(cell);
        }

        var reward = BaseRewardItem.CreateByRewardId(ChristmasCfgHelper.LotteryBigPrize.RewardId, ChristmasCfgHelper.LotteryBigPrize.RewardNumber);
        // Clicking the big prize claims it when the draw total has reached its threshold and it
        // has not been claimed yet: it sets the flag, fires the event, shows the skin window for
        // the first prop parameter and adds the props. In every other case it only shows the
        // reward's own click behaviour, such as a detail view.
        ui.CommonBackground.AddListener(() =>
        {
            if (dataService.TotalDrawTimes >= ChristmasCfgHelper.LotteryBigPrize.TotalCount && !dataService.GetTotalRewardState(ChristmasCfgHelper.LotteryBigPrize.Id))
            {
                dataService.SetTotalRewardState(ChristmasCfgHelper.LotteryBigPrize.Id, true);
                GameEntity.EventCtrl.TriggerEvent("Christmas_ReceiveBigPrize");
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win => { win.InitView(GamePropCfgHelper.GetPropParams(ChristmasCfgHelper.LotteryBigPrize.RewardId)[0]); });
                GameEntity.BackpackCtrl.AddProps(ChristmasCfgHelper.LotteryBigPrize.RewardId, ChristmasCfgHelper.LotteryBigPrize.RewardNumber);
            }
            else
            {
                reward.OnClick(ui.CommonBackground.transform);
            }
        });
        ui.BigPrizePoint_MyText.SetText(ChristmasCfgHelper.LotteryBigPrize.TotalCount.ToString());
        ui.BigPrizeIcon.SetSpritePath(reward.IconPath);
        ui.BigPrizeNumber_MyText.SetText($"x{ChristmasCfgHelper.LotteryBigPrize.RewardNumber}");

        // Marks the prize as claimed at startup; RefreshRecordArea also sets the red dot and
        // spine.
        if (dataService.GetTotalRewardState(ChristmasCfgHelper.LotteryBigPrize.Id))
        {
            ui.CheckedBackground.SetActive(true);
        }

        //若第一大奖是皮肤或角色碎片，就播放模型动画
        ProcessSpecialRewardType(reward);

        // Forces layout now so the content widths read by GetProgressValue and GetTargetPositon
        // reflect the new cells.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>());
    }

    /// <summary>
    /// Avatar rewards use their AvatarId directly; role-piece props are mapped to the role's
    /// avatar. Any other reward type leaves spineHead unchanged.
    /// </summary>
    private void ProcessSpecialRewardType(BaseRewardItem reward)
    {
        if (reward.RewardType == RewardTypeEnum.Avatar)
        {
            var avatarId = ((AvatarRewardItem)reward).AvatarId;
            UpdateSpineAndStreamLight(avatarId);
        }
        else if (reward is GamePropsRewardItem { } gamePropsReward)
        {
            if (gamePropsReward.PropType == GamePropsTypeEnum.RolePiece)
            {
                var roleId = ((RolePiecePropDetail)gamePropsReward.PropDetail).RoleId;
                var avatarId = PlayerCfgHelper.GetRoleAvatarId(roleId);
                UpdateSpineAndStreamLight(avatarId);
            }
        }
    }

    /// <summary>
    /// Shows the avatar's Spine model and plays its configured animation only after the data asset
    /// has loaded with the "default" skin; avatars without Spine data hide the head.
    /// </summary>
    private void UpdateSpineAndStreamLight(int avatarId)
    {
        if (PlayerCfgHelper.IsAvatarHasSpine(avatarId))
        {
            ui.spineHead.SetActive(true);
            ui.spineHead.SetDataAsset(PlayerCfgHelper.GetAvatarSpinePath(avatarId), "default", () =>
            {
                ui.spineHead.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId));
            });
        }
        else
        {
            ui.spineHead.SetActive(false);
        }
    }

    #region 刷新

    public void RefreshView()
    {
        RefreshWheatCount();
        RefreshButtonArea();
        RefreshRecordArea();
    }

    private void RefreshWheatCount()
    {
        ui.txtWheatCount.SetText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Sock).ToString());
    }

    /// <summary>
    /// Colours the cost labels by affordability: 10+ socks makes both white; 1–9 makes the
    /// single-draw label white and the ten-draw label red; 0 makes both red.
    /// </summary>
    private void RefreshButtonArea()
    {
        var sockCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Sock);
        if (sockCount >= 10)
        {
            ui.DrawTenTimesCount_MyText.color = Color.white;
            ui.DrawOnceCount_MyText.color = Color.white;
        }
        else if (sockCount >= 1)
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
    /// Updates the draw total, scrolls toward the first unclaimed milestone, sets the progress bar
    /// and refreshes every milestone cell. The big prize then takes one of three states: claimed,
    /// not yet reachable (left as is), or reachable but unclaimed with red dot and spine shown.
    /// </summary>
    private void RefreshRecordArea()
    {
        var totalDrawTimes = dataService.TotalDrawTimes;
        ui.DrawCount_MyText.SetText(totalDrawTimes.ToString());

        DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition, x => ui.ScrollView.horizontalNormalizedPosition = x, GetTargetPositon(), 0.5f);

        ui.Progress_Slider.value = GetProgressValue(totalDrawTimes);

        foreach (var cell in totalCellList)
        {
            cell.RefreshView();
        }

        if (dataService.GetTotalRewardState(ChristmasCfgHelper.LotteryBigPrize.Id))
        {
            //领取了奖励
            ui.RedDot.SetActive(false);
            ui.BigPrizeSpine.SetActive(false);
            ui.CheckedBackground.SetActive(true);
            return;
        }

        if (dataService.TotalDrawTimes < ChristmasCfgHelper.LotteryBigPrize.TotalCount)
        {
            return;
        }

        //可领取但未领取状态
        ui.RedDot.SetActive(true);
        ui.BigPrizeSpine.SetActive(true);
        ui.CheckedBackground.SetActive(false);
    }

    /// <summary>
    /// Returns a normalized horizontal scroll position: 1 when every milestone is claimed.
    /// Otherwise it is the anchored x of cell Id−3 divided by the scrollable distance, or 0 for Ids
    /// below 3. Example: content 1200, viewport 800, target Id 5, cell 2 at x 300 → 300/400 = 0.75,
    /// clamped to 0..1.
    /// </summary>
    private float GetTargetPositon()
    {
        var contentWidth = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        var viewPortWidth = ui.Viewport_Image.rectTransform.rect.width;
        var sliderMoveDistance = contentWidth - viewPortWidth;

        //选中未领取的阶段奖励
        var targetCell = ChristmasCfgHelper.GetFirstUnreceivedTotalReward();
        if (targetCell == null)
        {
            //都领了 归1
            return 1;
        }

        var targetPos = targetCell.Id >= 3? totalCellList[targetCell.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition.x : 0;

        return Mathf.Clamp01(targetPos / sliderMoveDistance);
    }

    /// <summary>
    /// Maps a draw count onto the slider so the fill reaches each milestone cell's centre. Cell
    /// width is (content width − padding − spacing gaps) / (childCount − 1). The first milestone
    /// sits at padding.left + half a cell. Each later milestone is one cell plus one spacing
    /// further on. Both are divided by the slider's full extent.
    /// </summary>
    private float GetProgressValue(int currentDrawCount)
    {
        var width = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        var padding = ui.Content_HorizontalLayoutGroup.padding;
        var unitWidth = ui.Content_HorizontalLayoutGroup.spacing;
        var spacePoseCount = ui.Content_ContentSizeFitter.transform.childCount - 1;
        var spaceWidth = (width - padding.left - padding.right - (spacePoseCount - 1) * unitWidth) / spacePoseCount;

        var firstUnitStart = ui.Content_HorizontalLayoutGroup.padding.left + spaceWidth / 2;
        var unitRange = spaceWidth + unitWidth;

        var maxOffset = width + ui.Progress_Slider.transform.GetComponent<RectTransform>().offsetMax.x;
        var firstUnitStartPercent = firstUnitStart / maxOffset;
        var unitRangePercent = unitRange / maxOffset;

        // Up to the first milestone the fill grows linearly from 0. Example: 5 of 10 draws with
        // firstUnitStartPercent 0.14 → 0.07.
        if (currentDrawCount <= ChristmasCfgHelper.FirstLotteryTotalItem.TotalCount)
        {
            return currentDrawCount / (float)ChristmasCfgHelper.FirstLotteryTotalItem.TotalCount * firstUnitStartPercent;
        }

        // 找到第一个大于 currentDrawCount 的项。
        var itemAfterCurrentDrawCount = ChristmasCfgHelper.LotteryTotalItemDict.Where(kv => kv.Value.TotalCount > currentDrawCount).Select(kv => kv.Value).FirstOrDefault();

        if (itemAfterCurrentDrawCount == null)
        {
            return 1f;
        }

        // 获取大于 currentDrawCount 的项之前的项。
        var itemBeforeCurrentDrawCount = ChristmasCfgHelper.LotteryTotalItemDict[itemAfterCurrentDrawCount.Id - 1];

        var numerator = currentDrawCount - itemBeforeCurrentDrawCount.TotalCount;
        var divisor = itemAfterCurrentDrawCount.TotalCount - itemBeforeCurrentDrawCount.TotalCount;

        var scale = numerator / (float)divisor;

        // Example: thresholds 10 (Id 1) and 30 (Id 2), count 20 → scale 0.5, result =
        // firstUnitStartPercent + 0.5 × unitRangePercent.
        return firstUnitStartPercent + ((itemBeforeCurrentDrawCount.Id - 1) + scale) * unitRangePercent;
    }

    #endregion

    #endregion

    #region 按钮事件

    private void OnDrawOnce()
    {
        if (!IsValidDraw(1))
        {
            return;
        }

        // The total is increased right after socks are spent and before the results are rolled, so
        // the milestone progress counts the draw even while the reels are still spinning.
        dataService.TotalDrawTimes += 1;
        drawCount = 1;
        StartRaffle().Coroutine();
    }

    private void OnDrawTenTimes()
    {
        if (!IsValidDraw(10))
        {
            return;
        }

        dataService.TotalDrawTimes += 10;
        drawCount = 10;
        StartRaffle().Coroutine();
    }

    private void OnClickInfo()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineRewardInfo>(win => { win.InitViewByChristmasSlotMachine(); });
    }

    #endregion

    /// <summary>
    /// Tries to spend drawTimes socks. On success it locks both draw buttons until GetReward runs
    /// and fires the sock-changed and draw-started events. On failure it shows a tip box whose
    /// confirm action switches the Christmas tab to index 3, and it returns false without changing
    /// the draw total.
    /// </summary>
    private bool IsValidDraw(int drawTimes)
    {
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Sock, drawTimes))
        {
            ui.DrawOnce.interactable = false;
            ui.DrawTenTimes.interactable = false;

            GameEntity.EventCtrl.TriggerEvent("Christmas_SockCountChanged");
            GameEntity.EventCtrl.TriggerEvent("Christmas_StartDrawing");

            return true;
        }

        //弹出补充弹窗
        GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_1", GameEntity.LanguageCtrl.GetById("Halloween_1")), GameEntity.LanguageCtrl.GetById("Tips_42", GameEntity.LanguageCtrl.GetById("Halloween_1")),
            GameEntity.LanguageCtrl.GetById("Common_44"), GameEntity.LanguageCtrl.GetById("Common_1"), null,
            () => { GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Christmas_TabChanged", 3)); },
            UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);

        return false;
    }

    private void GetReward()
    {
        if (rewardPositionList.Count == 0)
        {
            // Captured once, on the first call; later calls reuse the cached positions.
            foreach (Transform trans in ui.RewardArea.transform)
            {
                rewardPositionList.Add(trans.position);
            }
        }

        // Blocks input while items fly; each fly's completion hides the mask again.
        ui.Mask.SetActive(true);
        for (var i = 0; i < drawCount; i++)
        {
            // Finds the config for the i-th rolled type, grants it, and flies it from the centre
            // of RewardArea for a single draw or from the i-th cached child for ten draws, so
            // RewardArea needs at least drawCount children.
            var lotteryCell = ChristmasCfgHelper.LotteryItemDict.Values.ToList().FirstOrDefault(item => item.ChristmasSlotMachineRewardType == resultIdList[i]);
            var propId = lotteryCell.RewardId;
            var propNum = lotteryCell.RewardNumber;
            rewardItem = BaseRewardItem.CreateByRewardId(propId, propNum);
            rewardItem.RewardGet(false, 1, default, default, false);
            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(propId, propNum), 1f, drawCount == 1 ? ui.RewardArea.transform.position : rewardPositionList[i],
                GameEntity.FlyAnim.GetAnimTargetPos(propId), 0.7f, () => { ui.Mask.SetActive(false); });
        }

        // Plays the "refresh" animation whose "change" event shows rewardItem, the last granted
        // item.
        SetRewardNode();
        ui.DrawOnce.interactable = true;
        ui.DrawTenTimes.interactable = true;
        GameEntity.EventCtrl.TriggerEvent("Christmas_EndDrawing");
    }

    private void InitRewardPos()
    {
        var count = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(count);
        for (int i = 0; i < count; i++)
        {
            rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
        }
    }

    #region 拉霸方法

    /// <summary>
    /// Hides the reward display, builds the weight arrays, plays the machine's idle state and fills
    /// all reels with random symbols without waiting.
    /// </summary>
    private void InitSlotMachine()
    {
        ui.rewardNode.SetActive(false);
        InitArray();
        ui.slotMachine.Play("idle");
        InitSlot().Coroutine();
    }

    /// <summary>
    /// Builds the two parallel arrays from the same enumeration, so the index chosen from the
    /// weights maps back to the matching reward type.
    /// </summary>
    public void InitArray()
    {
        var length = ChristmasCfgHelper.LotteryItemDict.Count;
        slotMachineRewards = new ChristmasSlotMachineRewardType[length];
        slotMahcineRewardRatios = new int[length];
        var index = 0;
        foreach (var item in ChristmasCfgHelper.LotteryItemDict.Values)
        {
            slotMachineRewards[index] = item.ChristmasSlotMachineRewardType;
            slotMahcineRewardRatios[index] = item.RewardWeight;
            index++;
        }
    }

    private async ETTask InitSlot()
    {
        await SetSlotTexture(ui.slot1);
        await SetSlotTexture(ui.slot2);
        await SetSlotTexture(ui.slot3);
    }

    /// <summary>
    /// Sets positions Tex_Icon01 through Tex_Icon06 on one reel to random designs from icons; the
    /// loop starts at 1, so index 0 is not used.
    /// </summary>
    private async ETTask SetSlotTexture(SkeletonGraphic skeleton)
    {
        var length = 7;
        var tempSlotName = "Tex_Icon0{0}";
        var attmName = "Tex_Icon";
        for (var i = 1; i < length; i++)
        {
            var slotName = string.Format(tempSlotName, i);
            await skeleton.ChangeSkinAttachment(slotName, attmName, SlotMachinecfgHelper.GetDesignIconPath(icons[Random.Range(0, icons.Length)]));
        }
    }

    private void SetRewardNode()
    {
        if (rewardItem == null)
        {
            ui.rewardNode.SetActive(false);
            return;
        }

        ui.slotMachine.Play("refresh", 1, false);
    }

    /// <summary>
    /// Removing the handlers first keeps repeated calls from subscribing the same handler twice.
    /// </summary>
    private void AddEvent()
    {
        RemoveEvent();
        AddSpecialAnimEvent(ui.slot3);
        ui.slotMachine.AnimationState.Event += OnRefreshEvent;
    }

    private void RemoveEvent()
    {
        ui.slot3.AnimationState.Event -= SpecialAnimEvent;
        ui.slotMachine.AnimationState.Event -= OnRefreshEvent;
    }

    private void AddSpecialAnimEvent(SkeletonGraphic skeleton)
    {
        skeleton.AnimationState.Event += SpecialAnimEvent;
    }

    /// <summary>
    /// Fires only for special (three-of-a-kind) results: the "glow" event of reel 3's "special"
    /// animation grants the rewards and returns the machine to idle.
    /// </summary>
    private void SpecialAnimEvent(TrackEntry trackEntry, Event e)
    {
        if (e.Data.Name == "glow")
        {
            ui.cheerful.Play("start", isLoop: false);
            GetReward();
            ui.clickerMask_Image.SetActive(false);
            ui.slotMachine.Play("idle");
        }
    }

    /// <summary>
    /// On the refresh animation's "change" event, shows the reward node with rewardItem's icon and
    /// its formatted count.
    /// </summary>
    private void OnRefreshEvent(TrackEntry trackEntry, Event e)
    {
        if (e.Data.Name == "change")
        {
            if (!ui.rewardNode.gameObject.activeInHierarchy)
            {
                ui.rewardNode.SetActive(true);
            }

            var item = rewardItem;
            ui.rewardIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(item.PropId));
            ui.rewardCountTxt_MyText.SetText(UnitUtils.ConvertCurrencyFormat(item.AwardPropCount));
        }
    }

    /// <summary>
    /// Rolls every result before any animation. Only resultIdList[0] decides the presentation. A
    /// type above None spins the reels and grants the rewards after the animations. None grants
    /// immediately with no spin, which also grants the other nine results of a ten-draw.
    /// </summary>
    private async ETTask StartRaffle()
    {
        resultIdList.Clear();

        // 读取概率
        for (var i = 0; i < drawCount; i++)
        {
            var id = RandomRewardType();
            resultIdList.Add(id);
        }

        var resultId = resultIdList[0];
        // 拉霸机中奖
        if (resultId > ChristmasSlotMachineRewardType.None)
        {
            ui.clickerMask_Image.SetActive(true);
            CheckIsSpecial(resultId);
            // Reels are refilled with random symbols first, then SetRewardSlot overwrites the stop
            // position with the chosen designs.
            await InitSlot();
            // 设置中奖结果
            SetRewardSlot();
            // 播放动画
            PlayAnim();
            ui.rewardNode.SetActive(false);
        }
        else
        {
            GetReward();
        }
    }

    private void CheckIsSpecial(ChristmasSlotMachineRewardType resultId)
    {
        rewardDesigns = GetDesigns(resultId);

        // Only the seven three-of-a-kind types count as special; pairs and Differ do not.
        if (resultId == ChristmasSlotMachineRewardType.Diamond3 || resultId == ChristmasSlotMachineRewardType.SkinTicket3 || resultId == ChristmasSlotMachineRewardType.Print3 || resultId == ChristmasSlotMachineRewardType.PetBell3
            || resultId == ChristmasSlotMachineRewardType.Energy3 || resultId == ChristmasSlotMachineRewardType.Food3 || resultId == ChristmasSlotMachineRewardType.Chest3)
        {
            isSpecial = true;
        }
        else
        {
            isSpecial = false;
        }
    }

    /// <summary>
    /// Picks an index by weight from slotMahcineRewardRatios and returns the reward type at that
    /// same index.
    /// </summary>
    public ChristmasSlotMachineRewardType RandomRewardType()
    {
        var index = RandomUtils.GetRandomIndexOfWeights(slotMahcineRewardRatios);
        return slotMachineRewards[index];
    }

    /// <summary>
    /// Writes rewardDesigns[0..2] into position 05 of reels 1–3, the symbol each reel shows when
    /// stopped; entries beyond the third are ignored.
    /// </summary>
    private void SetRewardSlot()
    {
        var attmName = "Tex_Icon05";
        var tempSlotName = "Tex_Icon";

        for (var i = 0; i < rewardDesigns.Length; i++)
        {
            if (i == 0)
            {
                ui.slot1.ChangeSkinAttachment(attmName, tempSlotName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
            else if (i == 1)
            {
                ui.slot2.ChangeSkinAttachment(attmName, tempSlotName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
            else if (i == 2)
            {
                ui.slot3.ChangeSkinAttachment(attmName, tempSlotName, SlotMachinecfgHelper.GetDesignIconPath(rewardDesigns[i])).Coroutine();
            }
        }
    }

    /// <summary>
    /// Reels start 0.2 s apart. After AnimLoopTime seconds a one-shot timer stops them at 0, 0.5
    /// and 1 s, each with a stop sound 0.5 s later. Only reel 3's finish calls OnAnimFinish.
    /// </summary>
    private void PlayAnim()
    {
        PlaySlotMachineAnim();
        PlaySlotAnim(ui.slot1);
        GameEntity.TimerCtrl.Delay(0.2f, () => { PlaySlotAnim(ui.slot2); });
        GameEntity.TimerCtrl.Delay(0.4f, () => { PlaySlotAnim(ui.slot3); });
        GameEntity.TimerCtrl.AddTimer(UISlotMachine_ChristmasTimerKey, AnimLoopTime, 1, () =>
        {
            PlaySlotFinish(ui.slot1);


            GameEntity.TimerCtrl.Delay(0.5f, () => { GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineStop1); });

            GameEntity.TimerCtrl.Delay(0.5f, () =>
            {
                PlaySlotFinish(ui.slot2);
                GameEntity.TimerCtrl.Delay(0.5f, () => { GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineStop1); });
            });
            GameEntity.TimerCtrl.Delay(1f, () =>
            {
                PlaySlotFinish(ui.slot3, OnAnimFinish);
                GameEntity.TimerCtrl.Delay(0.5f, () => { GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineStop2); });
            });
        });
    }

    private void PlaySlotMachineAnim()
    {
        ui.slotMachine.Play("start", isLoop: true);
    }

    private void PlaySlotAnim(SkeletonGraphic skeleton)
    {
        // Double time scale gives the fast spin; PlaySlotFinish resets it to 1.
        skeleton.AnimationState.TimeScale = 2f;
        skeleton.Play("loop_03");
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineRarate);
    }

    private void PlaySlotFinish(SkeletonGraphic skeleton, Action compelete = null)
    {
        skeleton.AnimationState.TimeScale = 1;
        skeleton.Play("finish", isLoop: false).OnComplete(t => { compelete?.Invoke(); });
    }

    /// <summary>
    /// A normal result grants the rewards as soon as the reels stop. A special result plays
    /// "special" on all reels, and granting waits for reel 3's "glow" event in SpecialAnimEvent.
    /// </summary>
    private void OnAnimFinish()
    {
        if (!isSpecial)
        {
            GetReward();
            ui.clickerMask_Image.SetActive(false);
            ui.slotMachine.Play("idle");
        }
        else
        {
            ui.slot1.Play("special", isLoop: false);
            ui.slot2.Play("special", isLoop: false);
            ui.slot3.Play("special", isLoop: false);
        }
    }

    /// <summary>
    /// Turns a reward type into three reel designs using the config's DesignId. Differ gives three
    /// distinct icons, the pair types give two matching and one different, and the triple types
    /// give three identical. Any other type logs an error and returns null.
    /// </summary>
    public int[] GetDesigns(ChristmasSlotMachineRewardType rewardType)
    {
        var rewardId = ChristmasCfgHelper.LotteryItemDict.Values.ToList().FirstOrDefault(item => item.ChristmasSlotMachineRewardType == rewardType).DesignId;
        int[] designIds = null;
        switch (rewardType)
        {
            case ChristmasSlotMachineRewardType.Differ:
                designIds = RandomDiffer();
                break;
            case ChristmasSlotMachineRewardType.Diamond2:
            case ChristmasSlotMachineRewardType.SkinTicket2:
            case ChristmasSlotMachineRewardType.Print2:
            case ChristmasSlotMachineRewardType.PetBell2:
            case ChristmasSlotMachineRewardType.Energy2:
            case ChristmasSlotMachineRewardType.Food2:
            case ChristmasSlotMachineRewardType.Chest2:
                designIds = Random2Design(rewardId);
                break;
            case ChristmasSlotMachineRewardType.Diamond3:
            case ChristmasSlotMachineRewardType.SkinTicket3:
            case ChristmasSlotMachineRewardType.Print3:
            case ChristmasSlotMachineRewardType.PetBell3:
            case ChristmasSlotMachineRewardType.Energy3:
            case ChristmasSlotMachineRewardType.Food3:
            case ChristmasSlotMachineRewardType.Chest3:
                designIds = new int[] {rewardId, rewardId, rewardId};
                break;
            default:
                Debug.LogError("请补充花色组合！");
                break;
        }

        return designIds;
    }

    /// <summary>
    /// GetRandomUniqueElements's results are used as indices into the icon list, so the three
    /// designs come from three distinct positions.
    /// </summary>
    private int[] RandomDiffer()
    {
        var listReawrds = icons.ToList();
        var indexList = GameEntity.SlotMachine.GetRandomUniqueElements(listReawrds, 3);
        var desginIds = new int[indexList.Count];
        for (int j = 0; j < indexList.Count; j++)
        {
            desginIds[j] = listReawrds[indexList[j]];
        }

        return desginIds;
    }

    /// <summary>
    /// The local list shadows the field, so removing mainDesignId only affects this copy. The odd
    /// symbol therefore always differs from the main one. Example: main 11, random 1, odd 9 → {11,
    /// 9, 11}.
    /// </summary>
    private int[] Random2Design(int mainDesignId)
    {
        var icons = this.icons.ToList();
        var random = Random.Range(0, 3);
        icons.Remove(mainDesignId);
        var reward2 = Random.Range(0, icons.Count);
        var designIds = new int[3];
        switch (random)
        {
            case 0:
                designIds[0] = mainDesignId;
                designIds[1] = mainDesignId;
                designIds[2] = icons[reward2];
                break;
            case 1:
                designIds[0] = mainDesignId;
                designIds[1] = icons[reward2];
                designIds[2] = mainDesignId;
                break;
            case 2:
                designIds[0] = icons[reward2];
                designIds[1] = mainDesignId;
                designIds[2] = mainDesignId;
                break;
            default:
                Debug.LogError("请补充花色组合！");
                designIds = null;
                break;
        }

        return designIds;
    }

    #endregion

    #region 事件

    /// <summary>
    /// Sock or any prop count change refreshes only the counter and button colours.
    /// </summary>
    [EventBinding("Christmas_SockCountChanged")]
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        RefreshWheatCount();
        RefreshButtonArea();
    }

    [EventBinding("Christmas_ReceiveTotalReward")]
    private void OnReceiveTotalReward(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding("Christmas_ReceiveBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding("Christmas_LotteryDrawCountChanged")]
    private void OnLotteryDrawCountChanged(BaseEventArgs args)
    {
        RefreshView();
    }

    /// <summary>
    /// Skipped once the big prize is claimed. Earlier tweens are killed and the scale reset, so the
    /// pulse to 2× and back (two yoyo loops) always starts from 1.
    /// </summary>
    [EventBinding("Christmas_FocusLotteryBigPrize")]
    private void OnFocusBigPrize(BaseEventArgs args)
    {
        if (ui.CheckedBackground.gameObject.activeSelf)
        {
            return;
        }

        var rect = ui.CommonBackground.GetComponent<RectTransform>();
        rect.DOKill();
        rect.localScale = Vector3.one;
        rect.DOScale(2, 0.3f).SetLoops(2, LoopType.Yoyo);
    }

    /// <summary>
    /// Scrolls to the end, then after the 0.5 s scroll zooms the milestone cell whose reward prop
    /// id equals 1015.
    /// </summary>
    [EventBinding("Christmas_FocusLotterySecondPrize")]
    private void OnFocusLotteryBigPrize(BaseEventArgs args)
    {
        DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition, x => ui.ScrollView.horizontalNormalizedPosition = x, 1, 0.5f);
        GameEntity.TimerCtrl.Delay(0.5f, () => { totalCellList.FirstOrDefault(item => item.reward.AwardPropId == 1015).PlayZoomInAnim(); });
    }

    #endregion
}
