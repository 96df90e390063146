/*
 * Shows one cumulative-draw milestone reward and lets the player claim it. InitView builds the
 * reward item and picks a tactical, blueprint or plain icon display by type. It writes the count
 * and the required total draws, then calls RefreshView. RefreshView derives one of three states
 * from the Easter entity: locked, claimable or claimed. Claiming records the id, raises
 * "Easter_LotteryRewardChanged", grants the reward along a path chosen by its kind, and refreshes.
 * Every instance also refreshes when "Easter_ReceiveLotteryBigPrize" is raised.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIEasterSpinReward : UIElement
{
    [UIViewBinding]
    private uiUIEasterSpinReward ui;

    private Data_EasterSpinCumReward currentConfig;
    private BaseRewardItem reward;

    protected override async ETTask OnAwake()
    {
        ui.CommonBackground.AddListener(OnBtnClick);
        ui.CanReceiveBackground.AddListener(OnCLickCanReceive);
    }

    protected override void OnDestroy()
    {
    }

    public async ETTask InitView(Data_EasterSpinCumReward rewardData)
    {
        currentConfig = rewardData;
        reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
        switch (reward)
        {
            case TacticalRewardItem tacticalReward:
                ui.TacticalBackground_Image.SetActive(true);
                ui.EquipBackground_Image.SetActive(false);
                ui.Icon.SetActive(false);
                EquipQuality quality = tacticalReward.TacticalConfig.Quality;
                // This adds one Star clone for each star beyond the template's first. Clones are
                // never removed, so they build up if InitView runs again.
                for (int i = 0; i < quality.GetStar() - 1; i++)
                {
                    GameObject.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
                }

                ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
                ui.TaticalIcon.SetSpritePath(tacticalReward.TacticalConfig.IconPath);
                break;
            case Blueprint_DynamicLv_RewardItem:
                ui.TacticalBackground_Image.SetActive(false);
                ui.EquipBackground_Image.SetActive(true);
                ui.EquipIcon.SetSpritePath(reward.IconPath);
                ui.Icon.SetActive(false);
                break;
            default:
                ui.TacticalBackground_Image.SetActive(false);
                ui.EquipBackground_Image.SetActive(false);
                ui.Icon.SetSpritePath(reward.IconPath);
                break;
        }

        ui.Count_MyText.SetText(string.Format("x{0}", currentConfig.RewardNumber));
        ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());
        RefreshView();
    }


    public void RefreshView()
    {
        // Cases are tested in order. An unclaimed reward with total draws below TotalCount is
        // locked. Any other unclaimed reward is claimable, with the red dot and claim button
        // shown. A claimed reward falls to default. For example, with TotalCount 10, seven draws
        // give locked and ten give claimable.
        switch (GameEntity.Easter.HasClaimedDrawReward(currentConfig.Id))
        {
            case false when GameEntity.Easter.GetTotalDrawTimes() < currentConfig.TotalCount:
                ui.RedDot.SetActive(false);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(false);
                break;
            case false:
                ui.RedDot.SetActive(true);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(true);
                break;
            default:
                ui.RedDot.SetActive(false);
                ui.CheckedBackground.SetActive(true);
                ui.CanReceiveBackground.SetActive(false);
                break;
        }
    }

    private void OnBtnClick()
    {
        reward.OnClick(ui.CommonBackground.transform);
    }

    private void OnCLickCanReceive()
    {
        // The draw count is checked again at click time, so a click with too few draws does
        // nothing.
        if (GameEntity.Easter.GetTotalDrawTimes() < currentConfig.TotalCount)
        {
            return;
        }

        // The id is recorded and the change event raised before any reward is granted or any
        // window opens.
        GameEntity.Easter.AddClaimedDrawRewardId(currentConfig.Id);
        GameEntity.EventCtrl.TriggerEvent("Easter_LotteryRewardChanged");

        //翻盘奖励
        if (currentConfig.Id == BirthdayOneConfigHelper.LastLotteryTotalItem.Id)
        {
            // This branch runs only for the milestone whose id matches
            // BirthdayOneConfigHelper.LastLotteryTotalItem. Props go straight into the backpack,
            // and a skin award window opens with the prop's first parameter. A skin-get tracking
            // event is then sent with a freshly built reward item.
            GameEntity.EventCtrl.TriggerEvent("Easter_ReceiveLotteryBigPrize");
            GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
            {
                win.InitView(GamePropCfgHelper.GetPropParams(currentConfig.RewardId)[0]);
            });

            //自定义打点
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery,
                BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber));
        }
        else
        {
            // A new local reward item is built here and shadows the field of the same name.
            BaseRewardItem reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
            // The award window is chosen by reward kind. Each window branch calls
            // RewardGet(false). Only the last branch calls RewardGet(true, 1, …), passing the
            // claim button's world position.
            if (reward.RewardType == RewardTypeEnum.GameProps
                && GamePropCfgHelper.GetPropType(reward.PropId) == GamePropsTypeEnum.RolePiece)
            {
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                {
                    win.InitView(GamePropCfgHelper.GetPropParams(reward.PropId)[0]);
                });
                reward.RewardGet(false);
            }
            else if (reward.RewardType == RewardTypeEnum.TacticalEquip)
            {
                TacticalRewardItem tacRewardItem = reward as TacticalRewardItem;
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win =>
                {
                    win.InitView(tacRewardItem.TacticalId);
                });
                reward.RewardGet(false);
            }
            else if (reward.RewardType == RewardTypeEnum.Pet)
            {
                // For pets, the reward config is looked up by AwardPropId, and its first Params
                // entry is cast to EquipQuality for the pet box window.
                Data_Reward config = reward.AwardPropId.GetCfgByID();
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win => { win.InitView(config.PropId, (EquipQuality)config.Params[0]); });
                reward.RewardGet(false);
            }
            else
            {
                reward.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
            }
        }

        // Refreshing here moves the element to the claimed state right away.
        RefreshView();
    }

    [EventBinding("Easter_ReceiveLotteryBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        // The grand prize branch raises this event, so every listening milestone element redraws,
        // not only the one that was clicked.
        RefreshView();
    }
}
