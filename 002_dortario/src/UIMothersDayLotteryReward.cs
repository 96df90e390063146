/*
 * Shows one reward for reaching a total draw count and lets the player claim it. InitView builds a
 * reward item from the config, chooses the tactical, blueprint or plain layout, writes the amount
 * and the required total, then calls RefreshView. RefreshView works out claimed, not reached or
 * claimable from the MothersDay entity. A click on the claimable background checks the total
 * again, records the claim, fires events and grants the reward. The click handlers use the reward
 * and config set by InitView, so InitView must run before any click.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖池集装券奖励item
/// </summary>
public class UIMothersDayLotteryReward : UIElement {
	[UIViewBinding] private uiUIMothersDayLotteryReward ui;
	private Data_MothersDayLotteryReward currentConfig;
	private BaseRewardItem reward;

	/// <summary>
	/// Listeners are added once per element.
	/// </summary>
	protected override async ETTask OnAwake() {
		ui.CommonBackground.AddListener(OnClickCommon);
		ui.CanReceiveBackground.AddListener(OnCLickCanReceive);
	}

	protected override void OnDestroy() { }

	public void InitView(Data_MothersDayLotteryReward config) {
		currentConfig = config;
		reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
		// The type of the built reward picks the layout. Tactical rewards use the tactical
		// background, stars and icon. Blueprint rewards use the equip background. Every other type
		// shows the plain Icon.
		switch (reward) {
			case TacticalRewardItem tac: {
				ui.TacticalBackground_Image.SetActive(true);
				ui.EquipBackground_Image.SetActive(false);
				ui.Icon.SetActive(false);
				EquipQuality quality = tac.TacticalConfig.Quality;
				// The Star template stays in StarArea, so GetStar() - 1 clones give GetStar()
				// stars in total. For example, a 3-star quality adds 2 clones to the 1 template.
				for (int i = 0; i < quality.GetStar() - 1; i++) {
					GameObject.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
				}
				ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality), false);
				ui.TaticalIcon.SetSpritePath(tac.TacticalConfig.IconPath, false);
				break;
			}
			case Blueprint_DynamicLv_RewardItem equip: {
				ui.TacticalBackground_Image.SetActive(false);
				ui.EquipBackground_Image.SetActive(true);
				ui.EquipIcon.SetSpritePath(reward.IconPath, false);
				ui.Icon.SetActive(false);
				break;
			}
			default: {
				ui.TacticalBackground_Image.SetActive(false);
				ui.EquipBackground_Image.SetActive(false);
				ui.Icon.SetSpritePath(reward.IconPath, false);
				break;
			}
		}

		ui.Count_MyText.SetText($"x{currentConfig.RewardNumber}");
		ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());
		RefreshView();
	}


	public void RefreshView() {
		// 已领取
		if (GameEntity.MothersDay.HasClaimedDrawReward(currentConfig.Id)) {
			ui.RedDot.SetActive(false);
			ui.CheckedBackground.SetActive(true);
			ui.CanReceiveBackground.SetActive(false);
			return;
		}

		// 未达成
		if (GameEntity.MothersDay.GetTotalDrawTimes() < currentConfig.TotalCount) {
			ui.RedDot.SetActive(false);
			ui.CheckedBackground.SetActive(false);
			ui.CanReceiveBackground.SetActive(false);
			return;
		}

		// 可领取
		ui.RedDot.SetActive(true);
		ui.CheckedBackground.SetActive(false);
		ui.CanReceiveBackground.SetActive(true);
	}


	private void OnClickCommon() {
		reward.OnClick(ui.CommonBackground.transform);
	}


	private void OnCLickCanReceive() {
		// A click does nothing while the draw total is below the target. For example, 9 draws
		// against a target of 10 returns here.
		if (GameEntity.MothersDay.GetTotalDrawTimes() < currentConfig.TotalCount) {
			return;
		}

		// The claim is stored before the events fire. Listeners of the changed event then read
		// this id as claimed.
		GameEntity.MothersDay.AddClaimedDrawRewardId(currentConfig.Id);
		GameEntity.EventCtrl.TriggerEvent("MothersDay_LotteryRewardChanged");
		// The config matching the last cumulative total is the big prize. Its props go straight
		// into the backpack, a skin window opens with the first prop parameter, and the skin
		// pickup is tracked.
		if (currentConfig.Id == MothersDayConfigHelper.LastLotteryTotalItem.Id) {
			GameEntity.EventCtrl.TriggerEvent("MothersDay_ReceiveLotteryBigPrize");
			GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
			//显示时装
			GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) => {
				win.InitView(currentConfig.RewardId.GetPropParams()[0]);
			});
			GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery,
				BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber));
		}
		else {
			BaseRewardItem item = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
			// Role-piece props show the skin award window built from the first prop parameter,
			// then are granted with RewardGet(false).
			if (item.RewardType == RewardTypeEnum.GameProps &&
			    item.PropId.GetPropType() == GamePropsTypeEnum.RolePiece) {
				GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) => {
					win.InitView(item.PropId.GetPropParams()[0]);
				});
				item.RewardGet(false);
			}
			else if (item.RewardType == RewardTypeEnum.TacticalEquip) {
				var tacRewardItem = item as TacticalRewardItem;
				GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>((win) => {
					win.InitView(tacRewardItem.TacticalId);
				});
				item.RewardGet(false);
			}
			else if (item.RewardType == RewardTypeEnum.Pet) {
				// Pet rewards look up the reward config by AwardPropId and cast its first
				// parameter to EquipQuality for the box-opening window.
				var config = RewardCfgHelper.GetCfgByID(item.AwardPropId);
				GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>((win) => {
					win.InitView(config.PropId, (EquipQuality)config.Params[0], null);
				});
				item.RewardGet(false);
			}
			else {
				// Rewards without their own window pass true, 1 and this background's world
				// position to RewardGet.
				item.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
			}
		}

		// Redraws this item so it shows as claimed.
		RefreshView();
	}


	/// <summary>
	/// Each reward item listens for the big prize event, so claiming the big prize refreshes every
	/// item that is alive.
	/// </summary>
	[EventBinding("MothersDay_ReceiveLotteryBigPrize")]
	private void OnReceiveBigPrize(BaseEventArgs args) {
		RefreshView();
	}
}
