/*
 * Shows one cumulative-draw milestone reward and lets the player claim it. InitView builds the
 * reward from the config, picks one of three looks by the reward's runtime type, fills in the
 * amount and draw threshold, and then calls RefreshView. RefreshView chooses claimed, locked or
 * claimable from dataService's stored flag and its TotalDrawTimes. The claim click checks the
 * threshold again, stores the claimed flag, raises an event and grants the reward by type. The big
 * prize also raises a second event, and OnReceiveBigPrize handles it by refreshing. InitView must
 * run before RefreshView or any click, because currentConfig and reward are null until then.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIThanksgivingLotteryTotalCell : UIElement
{
    [UIViewBinding]
    private uiUIThanksgivingLotteryTotalCell ui;

    /// <summary>
    /// Read once when the field is initialized and kept for the cell's lifetime; every claim check
    /// and flag read goes through it.
    /// </summary>
    private readonly ThanksgivingDataService dataService = GameEntity.DataCtrl.Thanksgiving;
    private Data_ThanksgivingLotteryTotal    currentConfig;

    /// <summary>
    /// Kept only for OnClickCommon; the claim path builds a separate local reward instance.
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

    public void InitView(Data_ThanksgivingLotteryTotal config)
    {
        currentConfig = config;
        reward        = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);

        // The first case whose type matches the reward's runtime type wins, and only that case's
        // widgets are set.
        switch (reward)
        {
            case TacticalRewardItem tacRewardItem:
                ui.TacticalBackground_Image.gameObject.SetActive(true);
                ui.EquipBackground_Image.gameObject.SetActive(false);
                ui.Icon.gameObject.SetActive(false);
                EquipQuality quality = tacRewardItem.TacticalConfig.Quality;
                // The Star template already counts as one star, so the loop clones GetStar() - 1
                // more. For example, 3 stars gives 2 clones plus the template. A value of 1 or
                // less adds none.
                for (int i = 0; i < quality.GetStar() - 1; i++)
                {
                    // Clones are parented to StarArea so its layout group arranges them beside the
                    // template.
                    GameObject starInst = UnityEngine.Object.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
                }

                ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
                ui.TaticalIcon.SetSpritePath(tacRewardItem.TacticalConfig.IconPath);
                break;
            // 进入此分支表示是稀有生物
            case Blueprint_DynamicLv_RewardItem petItem:
                // Only EquipIcon gets the sprite here; the plain Icon is hidden so the creature is
                // not drawn twice.
                ui.TacticalBackground_Image.gameObject.SetActive(false);
                ui.EquipBackground_Image.gameObject.SetActive(true);
                ui.EquipIcon.SetSpritePath(reward.IconPath);
                ui.Icon.gameObject.SetActive(false);
                break;
            default:
                // Any other reward uses the plain Icon image with both framed backgrounds hidden.
                ui.TacticalBackground_Image.gameObject.SetActive(false);
                ui.EquipBackground_Image.gameObject.SetActive(false);
                ui.Icon.SetSpritePath(reward.IconPath);
                break;
        }

        // Example: RewardNumber 5 shows "x5", while Point_MyText shows the draw count the
        // milestone needs.
        ui.Count_MyText.SetText($"x{currentConfig.RewardNumber}");
        ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());

        RefreshView();
    }

    public void RefreshView()
    {
        // The claimed flag is checked first and returns early, so a claimed milestone never shows
        // the red dot, even when draws exceed its threshold.
        bool hasChecked = dataService.GetTotalRewardState(currentConfig.Id);
        if (hasChecked)
        {
            ui.RedDot.SetActive(false);
            ui.CheckedBackground.SetActive(true);
            ui.CanReceiveBackground.SetActive(false);
            return;
        }

        // Example: with TotalCount 50, 49 draws keeps it locked and 50 draws makes it claimable,
        // because the test is a strict less-than.
        if (dataService.TotalDrawTimes < currentConfig.TotalCount)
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
        // Lets the reward item present itself, anchored at the CommonBackground transform.
        reward.OnClick(ui.CommonBackground.transform);
    }

    private void OnCLickCanReceive()
    {
        // Repeats RefreshView's threshold test so a click cannot claim a milestone that has not
        // been reached.
        if (dataService.TotalDrawTimes < currentConfig.TotalCount)
        {
            return;
        }

        // Stored before any event fires, so handlers that refresh during those events already see
        // the claimed state.
        dataService.SetTotalRewardState(currentConfig.Id, true);

        // Every successful claim raises this event; the big prize raises a second one below.
        GameEntity.EventCtrl.TriggerEvent($"{GameEventDefines.Thanksgiving_ReceiveTotalReward}");

        // 如果是点击的终极大奖
        if (currentConfig.Id == ThanksgivingCfgHelper.LotteryBigPrize.Id)
        {
            GameEntity.EventCtrl.TriggerEvent($"{GameEventDefines.Thanksgiving_ReceiveBigPrize}");
            // The big prize is added straight to the backpack. The skin window is then shown with
            // the first parameter of that prop, and the tracking event gets a freshly built reward
            // item.
            GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) =>
                                                            {
                                                                win.InitView(
                                                                    GamePropCfgHelper
                                                                       .GetPropParams(currentConfig.RewardId)[0]);
                                                            });
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.thanksgivingturntable,
                                                     BaseRewardItem.CreateByRewardId(currentConfig.RewardId,
                                                         currentConfig.RewardNumber));
        }
        else
        {
            //动态生成奖励
            BaseRewardItem reward =
                BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);

            //等级皮肤的特殊处理
            if (reward.RewardType == RewardTypeEnum.GameProps &&
                GamePropCfgHelper.GetPropType(reward.PropId) == GamePropsTypeEnum.RolePiece)
            {
                //拉起界面展示等级皮肤
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) =>
                                                                {
                                                                    // Role piece props open the skin window with the
                                                                    // prop's first parameter; granting follows
                                                                    // separately through RewardGet().
                                                                    win.InitView(GamePropCfgHelper
                                                                        .GetPropParams(reward.PropId)[0]);
                                                                });
                //执行无界面领奖
                reward.RewardGet();
            }
            //战术芯片的特殊处理方式
            else if (reward.RewardType == RewardTypeEnum.TacticalEquip)
            {
                //拉起战术芯片的展示界面
                TacticalRewardItem tacRewardItem = reward as TacticalRewardItem;
                // tacRewardItem comes from an `as` cast, so this branch relies on TacticalEquip
                // rewards being TacticalRewardItem instances; otherwise the lambda would see null.
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>((win) => { win.InitView(tacRewardItem.TacticalId); }
                                                                   );
                //执行无界面领奖
                reward.RewardGet();
            }
            else if (reward.RewardType == RewardTypeEnum.Pet)
            {
                // The pet window takes its prop ID and quality from the reward config found by
                // AwardPropId, with Params[0] read as an EquipQuality.
                Data_Reward cfg = RewardCfgHelper.GetCfgByID(reward.AwardPropId);
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(
                    (win) => { win.InitView(cfg.PropId, (EquipQuality)cfg.Params[0]); });
                reward.RewardGet();
            }
            else
            {
                // All other reward types pass the claim button's world position into RewardGet.
                reward.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
            }
        }

        // Refreshing afterwards switches this cell to the checked state, because the flag was
        // stored above.
        RefreshView();
    }

    // 收到抽终极大奖消息
    [EventBinding(nameof(GameEventDefines.Thanksgiving_ReceiveBigPrize))]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        // Runs when the big prize event fires, so the cell re-reads its claimed flag and draw
        // count.
        RefreshView();
    }
}
