/*
 * Shows a player's avatar, frame, level and VIP corner icon, with setters that return the item for
 * chaining. When the data belongs to the signed-in account, it switches to local player data and
 * marks the item as self. Only then do level, weekly-card and avatar events refresh it. The level
 * and VIP-icon visibility options persist across updates.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class CommonPlayerItem: UIElement
{
	[UIViewBinding]
	private uiCommonPlayerItem ui;

	public int itemType = 1;
	private Action onClick;
	private bool isShowLv = true;
	private bool isShowVipCornerIcon = true;
	private bool isSelf = false;

	protected override async ETTask OnAwake()
	{
		ui.Btn.onClick.AddListener(OnClick);
	}

	protected override void OnDestroy()
	{
	}

	public CommonPlayerItem SetOnClickAction(Action onClick)
	{
		this.onClick = onClick;
		return this;
	}

	public CommonPlayerItem UpdateInfo(ActivityRankData data)
	{
		// Comparing the rank entry's code with the account uid picks the local data path, so the
		// player's own row reflects current values.
		if (data.Code == GameEntity.Account.AccountInfo.Uid)
		{
			return UpdateSelfInfo();
		}
		isSelf = false;
		return UpdateInfo(data.Avatar, data.Level, data.IsVip);
	}

	public CommonPlayerItem UpdateSelfInfo()
	{
		isSelf = true;
		return UpdateInfo(GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId(), GameEntity.DataCtrl.Blueprint.GetLv(), GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard);
	}

	public CommonPlayerItem UpdateInfo(int avatarId, int level, bool isVip)
	{
		// Ids below 1 fall back to 1, e.g. 0 or -3 become 1.
		avatarId = Math.Max(1, avatarId);
		UpdateAvatarFrame(isVip);
		UpdateAvatar(avatarId);
		UpdateLv(level);
		UpdateVipCornerIconShowState(isVip);
		return this;
	}

	public CommonPlayerItem ShowLv(bool isShow)
	{
		this.isShowLv = isShow;
		UpdateLvShowState();
		return this;
	}

	public CommonPlayerItem ShowVipCornerIcon(bool isShow)
	{
		this.isShowVipCornerIcon = isShow;
		UpdateVipCornerIconShowState();
		return this;
	}

	private void UpdateAvatar(int avatarId)
	{
		var spritePath = PlayerCfgHelper.GetAvatarPath(avatarId);
		var color = PlayerCfgHelper.GetAvatarBgColor(avatarId);
		var avatarQuality = PlayerCfgHelper.GetAvatarQuality(avatarId);
		ui.img_head_Image.SetSpritePath(spritePath);
		ui.img_headBg.SetColor(color);
		ui.streamLight.SetActive(PlayerCfgHelper.IsAvatarShowStreamLight(avatarId));

		if (PlayerCfgHelper.IsAvatarHasSpine(avatarId))
		{
			ui.spine.SetActive(true);
			// The animation is played in the callback passed to SetDataAsset, after the data asset
			// is set.
			ui.spine.SetDataAsset(PlayerCfgHelper.GetAvatarSpinePath(avatarId), "default", () =>
			{
				ui.spine.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId));
			});
		}
		else
		{
			ui.spine.SetActive(false);
		}
	}

	private void UpdateLv(int level)
	{
		ui.txt_level.text = $"Lv.{level}";
	}

	private void UpdateLvShowState()
	{
		ui.txt_level.SetActive(this.isShowLv);
		// Only the player's own level is refreshed here; another player's shown level is whatever
		// UpdateInfo last set.
		if (this.isShowLv && this.isSelf)
		{
			this.UpdateLv(GameEntity.DataCtrl.Blueprint.GetLv());
		}
	}

	private void UpdateAvatarFrame(bool isVip)
	{
		// VIP picks the VIP frame sprite; for the player's own item, VIP means the weekly card
		// subscription.
		var spritePath = isVip ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Img_AvatarBox_VIP.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Img_AvatarBox.png";
		ui.img_headFrame.SetSpritePath(spritePath);
	}

	private void UpdateVipCornerIconShowState()
	{
		// Uses the option alone, without the VIP condition; UpdateInfo reapplies both.
		ui.img_vip.SetActive(this.isShowVipCornerIcon);
	}

	private void UpdateVipCornerIconShowState(bool isVip)
	{
		// The icon shows only when the option is on and the player is VIP.
		ui.img_vip.SetActive(this.isShowVipCornerIcon & isVip);
	}

	private void OnClick()
	{
		onClick?.Invoke();
	}

	[EventBinding(GameEventDefines.Blueprint_ShopLv_Change)]
	private void OnPlayerLvChange(BaseEventArgs args)
	{
		// Other players' items ignore these events because the handlers read local data.
		if (!isSelf)
		{
			return;
		}
		
		if (!isShowLv)
		{
			return;
		}
		var lv = GameEntity.DataCtrl.Blueprint.GetLv();
		UpdateLv(lv);
	}

	[EventBinding(GameEventDefines.Event_Store_SubscriptionWeeklyCard_Change)]
	private void OnPlayerVipChange(BaseEventArgs args)
	{
		if (!isSelf)
		{
			return;
		}
		var isVip = GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard;
		UpdateVipCornerIconShowState(isVip);
		UpdateAvatarFrame(isVip);
	}

	[EventBinding(GameEventDefines.Player_Avatar_Change)]
	private void OnPlayerAvatarChange(BaseEventArgs args)
	{
		if (!isSelf)
		{
			return;
		}
		var avatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
		UpdateAvatar(avatarId);
	}
}
