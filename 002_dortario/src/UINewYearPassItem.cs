/*
 * Shows one level row of the New Year pass, with a free reward slot, a VIP reward slot, a progress
 * connector, a level badge, and lock and claimed overlays. InitView sets currentConfig and builds
 * the full state from the player's current level, VIP flag and claimed rewards. InitShowItemView
 * sets only the rewards and forces the badge green, for a showcase row. Tapping a lock button
 * opens a reward preview, and tapping a slot background asks GameEntity.NewYear to claim that
 * track. The click and event handlers all read the currentConfig left by the last init call.
 */
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UINewYearPassItem : UIElement
{
    [UIViewBinding]
    private uiUINewYearPassItem ui;
    /// <summary>
    /// Outline colours for the level number: gray when the row's level is not reached yet, green
    /// once it is.
    /// </summary>
    private readonly Color lvOutlineGray = ColorUtils.HexToColor("3E4658", 1);
    private readonly Color lvOutlineGreen = ColorUtils.HexToColor("145714", 1);

    private Data_NewYearPass currentConfig;

    protected override async ETTask OnAwake()
    {
        // Lock buttons route to the preview and slot backgrounds route to the claim. Each lambda
        // passes the track it belongs to.
        ui.normalLockBtn.AddListener(() => OnClickLockedItem(Dortario.PB.BattlePassVIPEnum.Normal));
        ui.highLockBtn.AddListener(() => OnClickLockedItem(Dortario.PB.BattlePassVIPEnum.HighVip));
        ui.normalBg.AddListener(() => OnClickGet(Dortario.PB.BattlePassVIPEnum.Normal));
        ui.vipHighBg.AddListener(() => OnClickGet(Dortario.PB.BattlePassVIPEnum.HighVip));
    }

    protected override void OnDestroy() { }

    public void InitView(Data_NewYearPass config)
    {
        currentConfig = config;
        SetNormalNode();
        SetProgress();
        SetLvNode();
        SetVipNode();
        SetCannotGetMask();
        RefreshAlreadyGetMask();
    }

    public void InitShowItemView(Data_NewYearPass config)
    {
        currentConfig = config;
        SetNormalNode();
        SetVipNode();
        SetLvNode(true);
    }

    private void SetNormalNode()
    {
        var item = BaseRewardItem.CreateByRewardId(currentConfig.NormalReward, currentConfig.NormalRewardNums);
        SetItemNode(item, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
    }

    private void SetVipNode()
    {
        var vipItem = BaseRewardItem.CreateByRewardId(currentConfig.VIPReward, currentConfig.VIPRewardNums);
        SetItemNode(vipItem, ui.awardIcon3, ui.printBg3, ui.printIncon3, ui.rewardNum3);
        // The spine effect appears only on the level 1 row, and only while that row's VIP reward
        // is still unclaimed.
        ui.vipSpineNode.SetActive(currentConfig.PassLevel == 1 &&
                                  !GameEntity.DataCtrl.NewYear.HasReceivedVipReward(currentConfig.PassLevel));
    }

    private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
    {
        // Blueprint rewards show an icon layered over a background inside printBg. Every other
        // reward shows the plain icon. Exactly one of the two is visible.
        var isPrint = item.RewardType == RewardTypeEnum.Blueprint;
        icon.SetActive(!isPrint);
        printBg.SetActive(isPrint);

        if (isPrint)
        {
            printBg.SetSpritePath(item.IconBgPath);
            printIcon.SetSpritePath(item.IconPath);
        }
        else
        {
            icon.SetSpritePath(item.IconPath);
        }

        // The count is shown with an "x" prefix, for example "x" followed by the formatted value
        // of 1500.
        text.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
    }

    private void SetProgress()
    {
        // Level 1 gets the top cap, the max level gets the bottom cap, and every other level gets
        // the middle piece. Level 1 is checked first, so a pass whose max level is 1 still uses
        // the top cap.
        var sliderEnum = SliderEnum.Mid;

        if (currentConfig.PassLevel == 1)
        {
            sliderEnum = SliderEnum.Up;
        }
        else if (currentConfig.PassLevel == NewYearConfigHelper.GetPassMaxLevel())
        {
            sliderEnum = SliderEnum.Bot;
        }

        ui.progressUp.SetActive(sliderEnum == SliderEnum.Up);
        ui.progressMid.SetActive(sliderEnum == SliderEnum.Mid);
        ui.progressDown.SetActive(sliderEnum == SliderEnum.Bot);

        // The fill shows once the row is reached. For example, at current level 5, rows 1 to 5 are
        // filled and row 6 is empty.
        var isCurrentLvUnlock = currentConfig.PassLevel <= GameEntity.NewYear.GetCurrentLevel();
        ui.progressBarUp.SetActive(sliderEnum == SliderEnum.Up && isCurrentLvUnlock);
        ui.progressBarMid.SetActive(sliderEnum == SliderEnum.Mid && isCurrentLvUnlock);
        ui.progressBarDown.SetActive(sliderEnum == SliderEnum.Bot && isCurrentLvUnlock);
    }

    private void SetLvNode(bool isGreen = false)
    {
        // Passing true skips the reached check. InitShowItemView uses this to always show the
        // green badge.
        if (isGreen == false)
            isGreen = GameEntity.DataCtrl.NewYear.CurrentLevel >= currentConfig.PassLevel;
        var spritePath = isGreen
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
        ui.lvNode.SetSpritePath(spritePath);
        ui.lvText.GetComponent<Text2DOutline>().OutlineColor = isGreen ? lvOutlineGreen : lvOutlineGray;
        ui.lvText.SetText(currentConfig.PassLevel.ToString());
    }

    private void SetCannotGetMask()
    {
        // A row is locked while the current level is below its level. The whole-row mask and the
        // free lock button follow this flag.
        var isLock = GameEntity.NewYear.GetCurrentLevel() < currentConfig.PassLevel;
        ui.mask.SetActive(isLock);
        ui.normalLockBtn.SetActive(isLock);
        // The VIP lock button blocks the claim when the player is not VIP or the row is locked.
        // The lock icon itself reflects only the VIP status.
        ui.highLockBtn.SetActive(!GameEntity.DataCtrl.NewYear.IsVip | isLock);
        ui.highLock.SetActive(!GameEntity.DataCtrl.NewYear.IsVip);
    }

    private void RefreshAlreadyGetMask()
    {
        // Claimed slots get their mask. The free red dot needs the slot unclaimed and the level
        // reached, and the VIP red dot also needs VIP status.
        var hadGetNormal = GameEntity.NewYear.HasReceivedCommonReward(currentConfig.PassLevel);
        ui.item1Mask.SetActive(hadGetNormal);
        ui.normalRed.SetActive(!hadGetNormal && GameEntity.NewYear.GetCurrentLevel() >= currentConfig.PassLevel);

        var hadGetVip = GameEntity.NewYear.HasReceivedVipReward(currentConfig.PassLevel);
        ui.item3Mask.SetActive(hadGetVip);
        ui.vipHighRed.SetActive(!hadGetVip && GameEntity.NewYear.IsVip() &&
                                GameEntity.NewYear.GetCurrentLevel() >= currentConfig.PassLevel);
    }

    private void OnClickLockedItem(Dortario.PB.BattlePassVIPEnum e)
    {
        if (e == Dortario.PB.BattlePassVIPEnum.Normal)
        {
            // The preview is anchored at the slot so it appears next to the tapped reward.
            BaseRewardItem.CreateByRewardId(currentConfig.NormalReward, currentConfig.NormalRewardNums)
                .OnClick(ui.normalBg.transform);
        }
        else if (e == Dortario.PB.BattlePassVIPEnum.HighVip)
        {
            var item = BaseRewardItem.CreateByRewardId(currentConfig.VIPReward, currentConfig.VIPRewardNums);
            // Pet rewards are previewed at the level of the player's current highest-level pet.
            if (item is PetRewardItem petRewardItem)
            {
                petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }

            item.OnClick(ui.vipHighBg.transform);
        }
    }

    private void OnClickGet(Dortario.PB.BattlePassVIPEnum e)
    {
        if (e == Dortario.PB.BattlePassVIPEnum.Normal)
        {
            // The claim request carries the row level and the slot's world position.
            GameEntity.NewYear.GetPassNormalReward(currentConfig.PassLevel, ui.normalBg.transform.position);
        }
        else if (e == Dortario.PB.BattlePassVIPEnum.HighVip)
        {
            GameEntity.NewYear.GetPassVipReward(currentConfig.PassLevel, ui.vipHighBg.transform.position);
        }
    }

    [EventBinding("NewYear_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        var cfg = currentConfig;
        // Only the level 1 row with an unclaimed VIP reward responds. A row that has never been
        // initialised is skipped.
        if (cfg == null || cfg.PassLevel != 1 || GameEntity.NewYear.HasReceivedVipReward(1)) return;

        var rt = ui.vipHighBg.GetComponent<RectTransform>();
        // Any running tween is killed and the scale reset before starting, so repeated events
        // don't stack. The tween grows to 1.2 over 0.3 seconds, then yoyos back to 1 (two loops).
        rt.DOKill();
        rt.localScale = Vector3.one;
        rt.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }

    [EventBinding("Event_UIBeofreHide")]
    private void OnWindowBeforeHide(BaseEventArgs args)
    {
        // Only hide events whose int parameter equals 197 are handled. All others return early.
        if (!(args is EventArgsOne<int> p) || p.param1 != 197) return;

        if (currentConfig.PassLevel == 1 && !GameEntity.NewYear.HasReceivedVipReward(1))
        {
            ui.vipSpineNode.SetActive(false);
        }
    }

    /// <summary>
    /// Selects which progress connector segment a row shows.
    /// </summary>
    private enum SliderEnum
    {
        Up,
        Mid,
        Bot
    }
}
