/*
 * Displays one cumulative-draw milestone reward and lets the player claim it. InitView stores the
 * config, builds a reward item from its id and amount, picks a tactical, blueprint or plain icon
 * layout by the item's runtime type, then calls RefreshView. RefreshView sets the received, locked
 * or claimable state from the draw total and received ids held on GameEntity.NewYear. A claim
 * click records the id, raises events, grants the reward and opens a window chosen by reward type.
 * The click handlers read the fields set by the latest InitView, so InitView must run before any
 * click.
 */
using Dortario.Framework;

namespace Dortario
{
    public class UINewYearLotteryTotalCell : UIElement
    {
        [UIViewBinding] private uiUINewYearLotteryTotalCell ui;

        private Data_NewYearLotteryTotalItem currentConfig;

        /// <summary>
        /// Kept so the plain click can forward to the reward's own OnClick; it is replaced on each
        /// InitView.
        /// </summary>
        private BaseRewardItem reward;

        protected override async ETTask OnAwake()
        {
            // Listeners are added once here.
            ui.CommonBackground.AddListener(OnClickCommon);
            ui.CanReceiveBackground.AddListener(OnCLickCanReceive);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(Data_NewYearLotteryTotalItem config)
        {
            currentConfig = config;

            reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);

            // Pattern matching on the runtime type: TacticalRewardItem is tested first, then
            // Blueprint_DynamicLv_RewardItem, and any other type falls to default.
            switch (reward)
            {
                case TacticalRewardItem tactical:
                {
                    ui.TacticalBackground_Image.SetActive(true);
                    ui.EquipBackground_Image.SetActive(false);
                    ui.Icon.SetActive(false);
                    var quality = tactical.TacticalConfig.Quality;
                    // The template Star already sits under StarArea, so only GetStar() - 1 copies
                    // are added; a star value of 3 adds 2 copies, for 3 stars in all.
                    for (var i = 0; i < quality.GetStar() - 1; i++)
                    {
                        UnityEngine.Object.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
                    }

                    ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
                    ui.TaticalIcon.SetSpritePath(tactical.TacticalConfig.IconPath);

                    break;
                }
                case Blueprint_DynamicLv_RewardItem:
                {
                    ui.TacticalBackground_Image.SetActive(false);
                    ui.EquipBackground_Image.SetActive(true);
                    ui.EquipIcon.SetSpritePath(reward.IconPath);
                    ui.Icon.SetActive(false);
                    break;
                }
                default:
                    ui.TacticalBackground_Image.SetActive(false);
                    ui.EquipBackground_Image.SetActive(false);
                    ui.Icon.SetSpritePath(reward.IconPath);
                    break;
            }

            // A RewardNumber of 5 shows as "x5"; Point shows the draw total this milestone needs.
            ui.Count_MyText.SetText($"x{currentConfig.RewardNumber}");
            ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());
            RefreshView();
        }

        public void RefreshView()
        {
            // Received is tested first so a claimed milestone stays marked even though its draw
            // total is still met. With TotalCount 50: 30 draws shows neither marker nor button,
            // and 50 or more shows the red dot and claim button.
            if (GameEntity.NewYear.HasReceivedTotalReward(currentConfig.Id))
            {
                ui.RedDot.SetActive(false);
                ui.CheckedBackground.SetActive(true);
                ui.CanReceiveBackground.SetActive(false);
            }
            else if (GameEntity.NewYear.GetTotalDrawTimes() < currentConfig.TotalCount)
            {
                ui.RedDot.SetActive(false);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(false);
            }
            else
            {
                ui.RedDot.SetActive(true);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(true);
            }
        }

        private void OnClickCommon()
        {
            reward.OnClick(ui.CommonBackground.transform);
        }

        private void OnCLickCanReceive()
        {
            // Repeats the threshold test from RefreshView so a click cannot claim before the draw
            // total reaches TotalCount.
            if (GameEntity.NewYear.GetTotalDrawTimes() < currentConfig.TotalCount)
            {
                return;
            }

            GameEntity.NewYear.AddReceivedTotalRewardId(currentConfig.Id);
            GameEntity.EventCtrl.TriggerEvent("NewYear_ReceiveTotalReward");

            // Only the last configured total item takes this branch: it adds the props straight to
            // the backpack, shows the skin award window with the prop's first parameter, and logs
            // a skin-get tracking event.
            if (currentConfig.Id == NewYearConfigHelper.LastLotteryTotalItem.Id)
            {
                GameEntity.EventCtrl.TriggerEvent("NewYear_ReceiveLotteryBigPrize");
                GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(
                    win => { win.InitView(GamePropCfgHelper.GetPropParams(currentConfig.RewardId)[0]); });
                GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery,
                    BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber));
            }
            else
            {
                var item = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
                // Other rewards are granted through RewardGet, with the award window picked by
                // type: role-piece props and tactical equipment open their own windows, and pets
                // read the reward config by AwardPropId and pass its PropId and first param as the
                // quality.
                if (item.RewardType == RewardTypeEnum.GameProps && GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece)
                {
                    GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(
                        win => { win.InitView(GamePropCfgHelper.GetPropParams(item.PropId)[0]); });
                    item.RewardGet();
                }
                else if (item.RewardType == RewardTypeEnum.TacticalEquip)
                    {
                        var tacRewardItem = item as TacticalRewardItem;
                        GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win => { win.InitView(tacRewardItem.TacticalId); });
                        item.RewardGet();
                    }
                else if (item.RewardType == RewardTypeEnum.Pet)
                {
                    var config = RewardCfgHelper.GetCfgByID(item.AwardPropId);
                    GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(
                        win => { win.InitView(config.PropId, (PB.EquipQuality)config.Params[0], null); });
                    item.RewardGet();
                }
                else
                {
                    // Remaining types call RewardGet with extra arguments, including the claim
                    // button's world position.
                    item.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
                }
            }

            RefreshView();
        }

        /// <summary>
        /// Bound by attribute to the event raised in the big-prize branch above, so the view
        /// refreshes again when that event fires.
        /// </summary>
        [EventBinding("NewYear_ReceiveLotteryBigPrize")]
        private void OnReceiveBigPrize(BaseEventArgs args)
        {
            RefreshView();
        }
    }
}
