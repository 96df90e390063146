/*
 * Displays one reward tier that unlocks after a total number of draws, and lets the player claim
 * it. InitView builds the reward, picks a tactical, blueprint or generic layout, then calls
 * RefreshView. RefreshView compares the draw total and claimed ids kept on GameEntity.BirthdayOne
 * against this tier's TotalCount. A claim click records the claim, fires a change event, grants
 * the reward and refreshes. The big-prize event makes every listening tier refresh too.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
[ComponentMenu(typeof(UIElement))]
public class UIBirthdayOneLotteryReward : UIElement{
	[UIViewBinding]
	private uiUIBirthdayOneLotteryReward ui;

	private Data_BirthdayOneLotteryReward currentConfig;

	/// <summary>
	/// Built in InitView and reused by OnClickCommon, so InitView must run before CommonBackground
	/// is clicked.
	/// </summary>
	private BaseRewardItem reward;

	protected override async ET.ETTask OnAwake() {
		// 在这里赋值就行了
		ui.CommonBackground.AddListener(OnClickCommon);
		// These listeners are attached once in OnAwake.
		ui.CanReceiveBackground.AddListener(OnCLickCanReceive);
    }


	protected override void OnDestroy() {

    }
	
	public void InitView(Data_BirthdayOneLotteryReward config)
	{
		currentConfig = config;
		reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
		switch (reward)
		{
			case TacticalRewardItem tactical:
				ui.TacticalBackground_Image.SetActive(true);
				ui.EquipBackground_Image.SetActive(false);
				ui.Icon.SetActive(false);

				EquipQuality quality = tactical.TacticalConfig.Quality;
				// 战术道具显示不同的星级
				for (int i = 0; i < quality.GetStar() - 1; i++)
				{
					// The Star child already in StarArea counts as one, so a 3-star quality clones
					// it twice and three stars show.
					Object.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
				}
				ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
				ui.TaticalIcon.SetSpritePath(tactical.TacticalConfig.IconPath);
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
		// RewardNumber 5 shows as "x5"; Point shows the draw total this tier needs.
		ui.Count_MyText.SetText(string.Format("x{0}", currentConfig.RewardNumber));
		ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());
		RefreshView();
	}

	// 表现
	public void RefreshView()
	{
		// A claimed tier stays checked whatever the draw count. Otherwise a tier with TotalCount
		// 30 stays locked at 29 draws and turns claimable, with the red dot, at 30.
		if (GameEntity.BirthdayOne.HasClaimedDrawReward(currentConfig.Id))
		{
			ui.RedDot.SetActive(false);
			ui.CheckedBackground.SetActive(true);
			ui.CanReceiveBackground.SetActive(false);
		}
		else if(GameEntity.BirthdayOne.GetTotalDrawTimes() < currentConfig.TotalCount)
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
		reward.OnClick((ui.CommonBackground.transform));
	}

	private void OnCLickCanReceive()
	{
		// Repeats RefreshView's threshold check so a click cannot claim early; a claimed tier has
		// this button hidden.
		if (GameEntity.BirthdayOne.GetTotalDrawTimes() < currentConfig.TotalCount) return;
		// The claim is recorded and the change event fired before any reward is granted or window
		// opened.
		GameEntity.BirthdayOne.AddClaimedDrawRewardId(currentConfig.Id);
		GameEntity.EventCtrl.TriggerEvent("BirthdayOne_LotteryRewardChanged");
		// 大奖特殊处理
		if (currentConfig.Id == BirthdayOneConfigHelper.LastLotteryTotalItem.Id)
		{
			GameEntity.EventCtrl.TriggerEvent("BirthdayOne_ReceiveLotteryBigPrize");
			// The big prize adds props straight to the backpack and opens the skin window with the
			// first prop parameter, bypassing RewardGet.
			GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
			GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
			{
				win.InitView(currentConfig.RewardId.GetPropParams()[0]);
			});
			GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery, BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber));
		}
		else
		{
			var item = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
			if (item.RewardType == RewardTypeEnum.GameProps
			    && item.PropId.GetPropType() == GamePropsTypeEnum.RolePiece)
			{
				GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
				{
					win.InitView(item.PropId.GetPropParams()[0]);
				});
				item.RewardGet(false);
			}
			else if (item.RewardType == RewardTypeEnum.TacticalEquip)
			{
				var tacRewardItem = item as TacticalRewardItem;
				GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win => { win.InitView(tacRewardItem.TacticalId); });
				item.RewardGet(false);
			}
			else if (item.RewardType == RewardTypeEnum.Pet)
			{
				var config = item.AwardPropId.GetCfgByID();
				GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win =>
				{
					win.InitView(config.PropId, (EquipQuality)config.Params[0],null);
				});
				item.RewardGet(false);
			}
			else
			{
				// Other rewards go through RewardGet with the claim button's world position; the
				// three branches above pass false after opening their own award window.
				item.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
			}
		}
		RefreshView();
	}
	
    [EventBinding("BirthdayOne_ReceiveLotteryBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshView();
    }
}
