/*
 * Renders one level row of the Hallowmas pass, with a free reward slot, a VIP reward slot, a level
 * badge and one piece of the progress track. InitView fills every part from a
 * Data_HallowmasPassLevel and from the player's current level, VIP flag and claimed state read
 * from GameEntity.DataCtrl.Hallowmas. InitShowItemView draws only the rewards and a green badge,
 * for a preview. Taps on a reward background request a claim through GameEntity.Hallowmas, and
 * taps on a lock button show the reward's details instead. Two bound events pulse or hide the
 * highlight on the level-1 VIP slot.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
// ReSharper disable InconsistentNaming

namespace Dortario
{
    public class UIHallowmasPassItem : UIElement
    {
        /// <summary>
        /// Picks which track piece this row shows: Up for level 1, Bot for the max level, Mid for
        /// every other level.
        /// </summary>
        private enum SliderEnum
        {
            Up,
            Mid,
            Bot,
        }

        [UIViewBinding]
        private uiUIHallowmasPassItem ui;
        /// <summary>
        /// Config from the last InitView or InitShowItemView call; the click and event handlers
        /// read the rewards and PassLevel from it.
        /// </summary>
        private Data_HallowmasPassLevel cfg;
        /// <summary>
        /// Level used for every progress, lock and claim check; it is stored even when cfg is null.
        /// </summary>
        private int lv;
        private readonly Color lvOutlineGray = ColorUtils.HexToColor("3E4658", 1f);
        private readonly Color lvOutlineGreen = ColorUtils.HexToColor("145714", 1f);

        /// <summary>
        /// Each slot has two listeners. Its background claims the reward, and its lock button, a
        /// child of the background, shows details. SetCannotGetMask decides which lock buttons are
        /// active.
        /// </summary>
        protected override async ETTask OnAwake()
        {
            ui.normalLockBtn
                .AddListener(() => OnClickLockedItem(BattlePassVIPEnum.Normal));
            ui.highLockBtn
                .AddListener(() => OnClickLockedItem(BattlePassVIPEnum.HighVip));

            ui.normalBg
                .AddListener(() => OnClickGet(BattlePassVIPEnum.Normal));
            ui.vipHighBg
                .AddListener(() => OnClickGet(BattlePassVIPEnum.HighVip));
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// Both fields are set before the null check because every Set/Refresh step and the click
        /// handlers read them. A null cfg leaves the previous visuals on screen.
        /// </summary>
        public void InitView(Data_HallowmasPassLevel cfg, int lv)
        {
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

        // 只用于 展示 奖励的 预览
        public void InitShowItemView(Data_HallowmasPassLevel cfg, int lv)
        {
            // The preview skips the progress track, the masks and the red dots. SetLvNode(true)
            // forces the badge green whatever the player's level is.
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


        /// <summary>
        /// 设置免费节点
        /// </summary>
        private void SetNormalNode()
        {
            // Builds a reward item from the free reward ids and counts. SetItemNode uses it only
            // for its display data.
            var item = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums);
            SetItemNode(item, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
        }

        /// <summary>
        /// 设置vip节点
        /// </summary>
        private void SetVipNode()
        {
            var item = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums);
            SetItemNode(item, ui.awardIcon3, ui.printBg3, ui.printIncon3, ui.rewardNum3);
            
            // The VIP spine effect shows only on the level-1 row while its VIP reward is
            // unclaimed. OnWindoBeforeHide may switch it off later.
            ui.vipSpineNode.SetActive(cfg.PassLevel == 1 && !GameEntity.DataCtrl.Hallowmas.IsVipGetReward(cfg.PassLevel));
        }

        /// <summary>
        /// Blueprint rewards hide the plain icon and show a background with an inner icon. Every
        /// other reward type shows only the plain icon. The count is prefixed with "x".
        /// </summary>
        private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
        {
            var isBlueprint = item.RewardType is RewardTypeEnum.Blueprint;
            icon.SetActive(!isBlueprint);
            printBg.SetActive(isBlueprint);
            if (isBlueprint)
            {
                printBg.SetSpritePath(item.IconBgPath);
                printIcon.SetSpritePath(item.IconPath);
            }
            else
            {
                icon.SetSpritePath(item.IconPath);
            }
            text.SetText("x" + item.AwardPropCount.ConvertCurrencyFormatDynamic(false));
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        private void SetProgress()
        {
            // Example: with a max level of 30, lv 1 gives Up, lv 30 gives Bot and lv 15 gives Mid.
            // If the max level were 1, lv 1 would still take Up because that check runs first.
            var sliderType = SliderEnum.Mid;
            if (lv == 1)
            {
                sliderType = SliderEnum.Up;
            }
            else if (lv == HallowmasCfgHelper.GetPassMaxLevel())
            {
                sliderType = SliderEnum.Bot;
            }

            ui.progressUp.SetActive(sliderType == SliderEnum.Up);
            ui.progressMid.SetActive(sliderType == SliderEnum.Mid);
            ui.progressDown.SetActive(sliderType == SliderEnum.Bot);


            // The filled bar shows on every row up to the current level. At current level 5, rows
            // 1–5 are filled and row 6 shows only the empty track piece.
            var showBar = lv <= GameEntity.DataCtrl.Hallowmas.CurrentLevel;
            ui.progressBarUp.SetActive(sliderType == SliderEnum.Up && showBar);
            ui.progressBarMid.SetActive(sliderType == SliderEnum.Mid && showBar);
            ui.progressBarDown.SetActive(sliderType == SliderEnum.Bot && showBar);
        }


        /// <summary>
        /// 设置等级节点
        /// </summary>
        private void SetLvNode(bool isGreen = false)
        {
            // A caller passing true (the preview) always gets green. Otherwise the badge turns
            // green once the current level reaches lv.
            if (!isGreen)
            {
                isGreen = GameEntity.DataCtrl.Hallowmas.CurrentLevel >= lv;
            }
        
        
            var icon = isGreen
                ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
                : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
            ui.lvNode.SetSpritePath(icon);
            // The outline colour follows the same green or gray choice as the badge sprite.
            ui.lvText.GetComponent<Text2DOutline>().OutlineColor = isGreen ? lvOutlineGreen : lvOutlineGray;
            ui.lvText.SetText(lv.ToString());
        }

        private void SetCannotGetMask()
        {
            // Locked means the level is not reached yet; for example, current level 4 and lv 5
            // gives locked.
            var lock_ = GameEntity.DataCtrl.Hallowmas.CurrentLevel < lv;
            var showNormalLock = lock_;
            // Non-VIP players keep the VIP lock button on every level. VIP players see it only on
            // levels not reached yet.
            var showVipLock = !GameEntity.DataCtrl.Hallowmas.IsVip || lock_;//没有vip 锁， 有vip 当到达等级是就不用锁了
            
            ui.mask.SetActive(lock_);

            ui.normalLockBtn.SetActive(showNormalLock);
            ui.highLockBtn.SetActive(showVipLock);
            // The lock image depends only on the VIP flag, never on the level.
            ui.highLock.SetActive(!GameEntity.DataCtrl.Hallowmas.IsVip);
        }

        /// <summary>
        /// Claimed rewards get a mask. A red dot marks a reward that is unclaimed and whose level
        /// is reached, and the VIP dot also needs VIP.
        /// </summary>
        private void RefreshAlreadyGetmask()
        {
            var dataCtrl = GameEntity.DataCtrl.Hallowmas;
            
            //隐藏 或者显示 mask
            var isNormalGet = dataCtrl.IsNormalGetReward(lv);
            ui.item1Mask.SetActive(isNormalGet);
            ui.normalRed.SetActive(!isNormalGet&& dataCtrl.CurrentLevel >= lv);
            
            var isVipGet = dataCtrl.IsVipGetReward(lv);
            ui.item3Mask.SetActive(isVipGet);
            ui.vipHighRed.SetActive(!isVipGet && dataCtrl.IsVip&& dataCtrl.CurrentLevel >= lv);
        }
        
        /// 点击锁定的item,显示详情
        private void OnClickLockedItem(BattlePassVIPEnum e)
        {
            // Shows the reward's details anchored at the slot background. A VIP pet reward first
            // gets the level of the player's current max-level pet, so the detail shows that
            // level.
            switch (e)
            {
                case BattlePassVIPEnum.Normal:
                {
                    var item = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums);
                    item.OnClick(ui.normalBg.transform);
                    break;
                }
                case BattlePassVIPEnum.HighVip:
                {
                    var item = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums);
                    if (item is PetRewardItem petItem)
                    {
                        petItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
                    }
                    item.OnClick(ui.vipHighBg.transform);
                    break;
                }
            }
        }

        /// <summary>
        /// No level, VIP or claimed check is made here. Every background tap sends lv and the
        /// slot's world position to the claim request.
        /// </summary>
        private void OnClickGet(BattlePassVIPEnum e)
        {
            switch (e)
            {
                case BattlePassVIPEnum.Normal:
                    GameEntity.Hallowmas.GetPassNormalReward(lv, ui.normalBg.transform.position);
                    break;
                case BattlePassVIPEnum.HighVip:
                    GameEntity.Hallowmas.GetPassVipReward(lv, ui.vipHighBg.transform.position);
                    break;
            }
        }

        [EventBinding(nameof(GameEventDefines.Hallowmas_FocusPetReward))]
        private void OnFocusPetReward(BaseEventArgs args)
        {
            //宠物奖励 聚焦,scale循环2次
            if (cfg.PassLevel == 1 && !GameEntity.DataCtrl.Hallowmas.IsVipGetReward(1))
            {
                var rect = ui.vipHighBg.GetComponent<RectTransform>();
                // Killing the running tween and resetting the scale means repeated events restart
                // from 1 rather than stacking. The yoyo runs 1 → 1.2 → 1 over two 0.3 s loops and
                // ends at scale 1.
                rect.DOKill();
                rect.localScale = Vector3.one;
                rect.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
            }
        }

        [EventBinding(nameof(GameEventDefines.Event_UIBeofreHide))]
        private void OnWindoBeforeHide(BaseEventArgs args)
        {
            // Only a hide event that carries an int equal to 197 affects this row. Any other args
            // type or value is ignored.
            if (args is EventArgsOne<int> { param1: 197 } )
            {
                if (cfg.PassLevel == 1 && !GameEntity.DataCtrl.Hallowmas.IsVipGetReward(1))
                {
                    ui.vipSpineNode.SetActive(false);
                }
            }
        }
    }
}
