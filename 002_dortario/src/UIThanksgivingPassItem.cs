/*
 * Fills one row of the Thanksgiving pass: the free reward, the VIP reward, the progress track
 * segment, the level badge, and the masks, locks and red dots. These depend on the player's
 * current level, VIP state and claimed rewards. InitView sets everything and is used for list
 * rows; InitShowItemView sets only the rewards and a badge drawn as reached, for the preview.
 * Clicking an unlocked reward asks the Thanksgiving entity to claim it at this row's level, while
 * clicking a lock overlay hands the click to a reward item built from the config. All handlers
 * read cfg and lv from the latest init call.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public partial class UIThanksgivingPassItem : UIElement
{
    [UIViewBinding]
    private uiUIThanksgivingPassItem ui;
    
    private Data_ThanksgivingPassLevel cfg;
    /// <summary>
    /// The row's 1-based level as passed by the caller, compared against CurrentLevel for every
    /// reached or locked decision.
    /// </summary>
    private int lv;

    private readonly Color lvOutlineGray = ColorUtils.HexToColor("3E4658"); //3E4658
    private readonly Color lvOutlineGreen = ColorUtils.HexToColor("145714");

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

    public void InitView(Data_ThanksgivingPassLevel cfg, int lv)
    {
        // cfg and lv are stored before the null check, so the click and event handlers always see
        // the latest values.
        this.cfg = cfg;
        this.lv = lv;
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

    public void InitShowItemView(Data_ThanksgivingPassLevel cfg, int lv)
    {
        this.cfg = cfg;
        this.lv = lv;
        if (cfg == null)
        {
            return;
        }
        // The preview skips progress, masks and red dots; its badge is forced to the reached
        // style.
        SetNormalNode();
        SetVipNode();
        SetLvNode(true);
    }

    private void SetNormalNode()
    {
        var normalRewardItem = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums);
        SetItemNode(normalRewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
    }

    private void SetVipNode()
    {
        var vipRewardItem = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums);
        SetItemNode(vipRewardItem, ui.awardIcon3, ui.printBg3, ui.printIncon3, ui.rewardNum3);
        // The spine node appears only on the level-1 row, and only until its VIP reward is
        // claimed.
        ui.vipSpineNode.SetActive(cfg.PassLevel == 1 && !GameEntity.DataCtrl.Thanksgiving.IsVipGetReward(cfg.PassLevel));
    }

    private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
    {
        // Blueprint rewards use the printBg/printIcon pair with their own background; every other
        // type uses the single icon.
        var isBluePrint = item.RewardType == RewardTypeEnum.Blueprint;
        icon.SetActive(!isBluePrint);
        printBg.SetActive(isBluePrint);
        if (isBluePrint)
        {
            printBg.SetSpritePath(item.IconBgPath);
            printIcon.SetSpritePath(item.IconPath);
        }
        else
        {
            icon.SetSpritePath(item.IconPath);   
        }
        text.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
    }

    private void SetProgress()
    {
        // Level 1 gets the top segment, the max level the bottom one, and every other level the
        // middle. Level 1 is tested first, so it wins if it is also the max.
        var e = SliderEnum.Mid;
        if (lv == 1)
        {
            e = SliderEnum.Up;
        }
        else if (lv == ThanksgivingCfgHelper.GetPassMaxLevel())
        {
            e = SliderEnum.Bot;
        }
        
        ui.progressUp.SetActive(e == SliderEnum.Up);
        ui.progressMid.SetActive(e == SliderEnum.Mid);
        ui.progressDown.SetActive(e == SliderEnum.Bot);
        
        // The segment's fill bar shows only once the player has reached this row's level.
        var isActive = lv <= GameEntity.DataCtrl.Thanksgiving.CurrentLevel;
        ui.progressBarUp.SetActive(e == SliderEnum.Up & isActive);
        ui.progressBarMid.SetActive(e == SliderEnum.Mid & isActive);
        ui.progressBarDown.SetActive(e == SliderEnum.Bot & isActive);
    }
    
    private void SetLvNode(bool isGreen = false)
    {
        if (!isGreen)
        {
            // Without a forced value, the badge counts as reached when CurrentLevel is at least
            // this row's level.
            isGreen = GameEntity.DataCtrl.Thanksgiving.CurrentLevel >= lv;
        }
        string spritePath = isGreen ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
        ui.lvNode.SetSpritePath(spritePath);
        ui.lvText.GetComponent<Text2DOutline>().OutlineColor = isGreen ? lvOutlineGreen : lvOutlineGray;
        ui.lvText.SetText($"{lv}");
    }

    private void SetCannotGetMask()
    {
        // The mask and free lock cover rows above the current level. The VIP lock button also
        // stays while the player is not VIP, but the highLock icon depends on VIP state alone.
        var isCannot = GameEntity.DataCtrl.Thanksgiving.CurrentLevel < lv;
        ui.mask.SetActive(isCannot);
        ui.normalLockBtn.SetActive(isCannot);
        ui.highLockBtn.SetActive(!GameEntity.DataCtrl.Thanksgiving.IsVip | isCannot);
        ui.highLock.SetActive(!GameEntity.DataCtrl.Thanksgiving.IsVip);
    }

    private void RefreshAlreadyGetmask()
    {
        var data = GameEntity.DataCtrl.Thanksgiving;
        var isNormalGetRwd = data.IsNormalGetReward (lv);
        
        ui.item1Mask.SetActive(isNormalGetRwd);
        // A red dot marks a reward that is unclaimed and reachable; the VIP dot also requires VIP.
        ui.normalRed.SetActive(!isNormalGetRwd && !(data.CurrentLevel < lv));

        var isVipGetRwd = data.IsVipGetReward(lv);
        ui.item3Mask.SetActive(isVipGetRwd);
        ui.vipHighRed.SetActive(!isVipGetRwd && data.IsVip && !(data.CurrentLevel < lv));
    }

    private void OnClickLockedItem(BattlePassVIPEnum e)
    {
        switch (e)
        {
            case BattlePassVIPEnum.Normal:
                var nR = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums);
                nR.OnClick(ui.normalBg.transform);
                break;
            case BattlePassVIPEnum.HighVip:
                var vR = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums);
                // Pet rewards are set to the level of the player's current highest-level pet
                // before being shown.
                if (vR is PetRewardItem petItem)
                {
                    petItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
                }
                vR.OnClick(ui.vipHighBg.transform);
                break;
        }
    }

    private void OnClickGet(BattlePassVIPEnum e)
    {
        switch (e)
        {
            case BattlePassVIPEnum.Normal:
                // Sends this row's level and the slot's world position to the claim call.
                GameEntity.Thanksgiving.GetPassNormalReward(lv,ui.normalBg.transform.position);
                break;
            case BattlePassVIPEnum.HighVip:
                GameEntity.Thanksgiving.GetPassVipReward(lv, ui.vipHighBg.transform.position);
                break;
        }
    }

    [EventBinding("Thanksgiving_FocusPetReward")]
    private void OnFocusPetReward(BaseEventArgs args)
    {
        // Only the level-1 row with an unclaimed VIP reward reacts. DOKill and the scale reset
        // keep repeated events from stacking, and scaling to 1.2 over 0.3s with two yoyo loops
        // grows and then returns to normal size.
        if (cfg.PassLevel == 1 && !GameEntity.DataCtrl.Thanksgiving.IsVipGetReward(1))
        {
            var rect = ui.vipHighBg.GetComponent<RectTransform>();
            rect.DOKill();
            rect.localScale = Vector3.one;
            rect.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
        }
    }
    
    [EventBinding("Event_UIBeofreHide")]
    private void OnWindoBeforeHide(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> eventArgsOne)
        {
            // Hides the level-1 spine node when the event carries the int 197; other values and
            // other argument types are ignored.
            if (eventArgsOne.param1 == 197)
            {
                if (cfg.PassLevel == 1 && !GameEntity.DataCtrl.Thanksgiving.IsVipGetReward(1))
                {
                    ui.vipSpineNode.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Selects which of the three progress segments a row shows.
    /// </summary>
    private enum SliderEnum
    {
        Up,
        Mid,
        Bot
    }
    
}
