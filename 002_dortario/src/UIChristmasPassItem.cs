/*
 * Renders one row of the Christmas pass: a free reward slot, a VIP reward slot, a progress segment
 * and a level badge. Locks, claimed masks and red dots are computed from
 * GameEntity.DataCtrl.Christmas. InitView sets cfg and lv and must run before any click or event,
 * since the handlers read them. InitShowItemView fills only the two rewards and a green badge for
 * the pinned preview. Tapping a reward slot asks GameEntity.Christmas to claim it, while tapping a
 * lock button shows that reward's details instead.
 */
using DG.Tweening;
using ET;
using Spine.Unity;
using Dortario;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

/// <summary>
/// 圣诞通行证item
/// </summary>
public class UIChristmasPassItem : UIElement
{
    [UIViewBinding]
    private uiUIChristmasPassItem ui;
    private Data_ChristmasPassLevel cfg;
    private int lv;

    /// <summary>
    /// Wires each track's lock button to reward details and each track's reward background to
    /// claiming.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.normalLockBtn.AddListener(() =>
        {
            OnClickLockedItem(BattlePassVIPEnum.Normal);
        });
        ui.highLockBtn.AddListener(() =>
        {
            OnClickLockedItem(BattlePassVIPEnum.HighVip);
        });
        ui.normalBg.AddListener(() =>
        {
            OnClickGet(BattlePassVIPEnum.Normal);
        });
        ui.vipHighBg.AddListener(() =>
        {
            OnClickGet(BattlePassVIPEnum.HighVip);
        });
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(Data_ChristmasPassLevel cfg, int lv)
    {
        this.cfg = cfg;
        this.lv = lv;
        // cfg and lv are stored even when cfg is null, and the row's visuals are then left as they
        // were.
        if (cfg == null)
        {
            return;
        }

        SetNormalNode();
        SetVipNode();
        SetProgress();
        SetLvNode();
        SetCannotGetMask();
        RefreshAlreadyGetmask();
    }

    public void InitShowItemView(Data_ChristmasPassLevel cfg, int lv)
    {
        this.cfg = cfg;
        this.lv = lv;
        if (cfg == null)
        {
            return;
        }

        SetNormalNode();
        SetVipNode();
        SetLvNode(true);
    }

    private void SetNormalNode()
    {
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums) ;
        SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
    }

    private void SetVipNode()
    {
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums) ;
        SetItemNode(rewardItem, ui.awardIcon3, ui.printBg3, ui.printIncon3, ui.rewardNum3);

        // The VIP spine effect shows only on the level-1 row, and only while its VIP reward is
        // unclaimed.
        ui.vipSpineNode.SetActive(cfg.PassLevel == 1 && !GameEntity.DataCtrl.Christmas.IsVipGetReward(cfg.PassLevel));
    }

    private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
    {
        // Blueprint rewards draw a background plus icon pair. Every other type uses the single
        // icon, and only the matching node is active.
        var isPrintBlue = item.RewardType == RewardTypeEnum.Blueprint;
        icon.SetActive(!isPrintBlue);
        printBg.SetActive(isPrintBlue);
        if (isPrintBlue)
        {
            printBg.SetSpritePath(item.IconBgPath);
            printIcon.SetSpritePath(item.IconPath);
        }
        else
        {
            icon.SetSpritePath(item.IconPath);
        }

        // The count is formatted by the currency helper and prefixed with x.
        text.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
    }

    private enum SliderEnum
    {
        Up,
        Mid,
        Bot
    }
    private readonly Color lvOutlineGray = ColorUtils.HexToColor("3E4658");
    private readonly Color lvOutlineGreen = ColorUtils.HexToColor("145714");
    private void SetProgress()
    {
        SliderEnum slider = SliderEnum.Mid;
        // Level 1 gets the top cap, the max level gets the bottom cap and every other level gets
        // the middle segment. If the max level were 1, the top cap would win.
        if (lv == 1)
        {
            slider = SliderEnum.Up;
        }
        else if (lv == ChristmasCfgHelper.GetPassMaxLevel())
        {
            slider = SliderEnum.Bot;
        }

        ui.progressUp.SetActive(slider == SliderEnum.Up);
        ui.progressMid.SetActive(slider == SliderEnum.Mid);
        ui.progressDown.SetActive(slider == SliderEnum.Bot);

        // The filled bar appears only on reached levels, inside whichever segment is active.
        var isHold = lv <= GameEntity.DataCtrl.Christmas.CurrentLevel;
        ui.progressBarUp.SetActive(slider == SliderEnum.Up && isHold);
        ui.progressBarMid.SetActive(slider == SliderEnum.Mid && isHold);
        ui.progressBarDown.SetActive(slider == SliderEnum.Bot && isHold);
    }

    private void SetLvNode(bool isShowByRule = false)
    {
        // The preview passes true, so its badge is always green. Otherwise green means the current
        // level has reached lv, and the text outline colour follows the sprite.
        var isShowGreenByCurLvl = isShowByRule || GameEntity.DataCtrl.Christmas.CurrentLevel >= lv;
        var path = isShowGreenByCurLvl
                ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
                : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png"
            ;
        ui.lvNode.SetSpritePath(path);
        ui.lvText.GetComponent<Text2DOutline>().OutlineColor = isShowGreenByCurLvl ? lvOutlineGreen : lvOutlineGray;
        ui.lvText.SetText(lv.ToString());
    }

    private void SetCannotGetMask()
    {
        // Unreached rows are masked and their free slot is locked. The VIP slot's lock button
        // stays active while the player lacks VIP or the row is unreached, but the lock icon
        // itself shows only for non-VIP players.
        bool isShow = GameEntity.DataCtrl.Christmas.CurrentLevel < lv;
        ui.mask.SetActive(isShow);

        ui.normalLockBtn.SetActive(isShow);
        ui.highLockBtn.SetActive(!GameEntity.DataCtrl.Christmas.IsVip || isShow);
        ui.highLock.SetActive(!GameEntity.DataCtrl.Christmas.IsVip);
    }

    private void RefreshAlreadyGetmask()
    {
        var isNormalShowMask = GameEntity.DataCtrl.Christmas.IsNormalGetReward(lv);
        ui.item1Mask.SetActive(isNormalShowMask);
        // A red dot marks a reward that is reached but unclaimed. The VIP dot also requires VIP.
        ui.normalRed.SetActive(!isNormalShowMask && (GameEntity.DataCtrl.Christmas.CurrentLevel >= lv));

        var isVipShowMask = GameEntity.DataCtrl.Christmas.IsVipGetReward(lv);
        ui.item3Mask.SetActive(isVipShowMask);
        ui.vipHighRed.SetActive(!isVipShowMask && GameEntity.DataCtrl.Christmas.IsVip && (GameEntity.DataCtrl.Christmas.CurrentLevel >= lv));
    }

    private void OnClickLockedItem(BattlePassVIPEnum e)
    {
        switch (e)
        {
            case BattlePassVIPEnum.Normal:
                BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums).OnClick(ui.normalBg.transform);
                break;
            case BattlePassVIPEnum.HighVip:
            {
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums) ;
                // Pet rewards are shown at the player's current highest pet level.
                if (rewardItem is PetRewardItem)
                {
                    (rewardItem as PetRewardItem).SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
                }
                
                rewardItem.OnClick(ui.vipHighBg.transform);
            }
                break;
        }
    }

    private void OnClickGet(BattlePassVIPEnum e)
    {
        switch (e)
        {
            case BattlePassVIPEnum.Normal:
                // A claim passes the row level and the slot's world position to the Christmas
                // service.
                GameEntity.Christmas.GetPassNormalReward(lv, ui.normalBg.transform.position);
                break;
            case BattlePassVIPEnum.HighVip:
                GameEntity.Christmas.GetPassVipReward(lv, ui.vipHighBg.transform.position);
                break;
        }
    }

    [EventBinding(GameEventDefines.Christmas_FocusPassBigPrize)]
    private void OnFocusPetReward(BaseEventArgs args)
    {
        if (cfg.PassLevel == 1 && !GameEntity.DataCtrl.Christmas.IsVipGetReward(1))
        {
            var node = ui.vipHighBg.GetComponent<RectTransform>();
            // Killing running tweens and resetting the scale to 1 keeps repeated events from
            // stacking. The node then grows to 1.2 over 0.3 seconds and shrinks back once.
            node.DOKill();
            node.localScale = Vector3.one;
            node.DOScale(1.2f, 0.3f).SetLoops(2, loopType: LoopType.Yoyo);
        }
    }

    [EventBinding(GameEventDefines.Event_UIBeofreHide)]
    private void OnWindoBeforeHide(BaseEventArgs args)
    {
        var hideArgs = args as EventArgsOne<int>;
        // Hides the level-1 spine effect when a hide event carries the value 197 and the VIP
        // reward is still unclaimed.
        if (hideArgs != null && hideArgs.param1 == 197 && cfg.PassLevel == 1 &&
            !GameEntity.DataCtrl.Christmas.IsVipGetReward(1))
        {
            ui.vipSpineNode.SetActive(false );
        }
    }
}
