/*
 * Fills one relation-group cell: its name, an HP/ATK percentage bonus line, a row of group items
 * with one per included role, an unlock count and an activate button. InitView stores the config,
 * writes the texts, grows the row to the role count, then refreshes states. Clicking activate,
 * when allowed, plays the Spine start animation, and the relation is only activated when that
 * animation emits its change event. Role-owned and relation-active events are filtered to this
 * cell's config before refreshing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Spine;
using Spine.Unity;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using MoreMountains.Feedbacks;
using UnityEngine.UI;
using ET;
using Dortario.Framework;
using Event = Spine.Event;

public class UISkinGalleryItem : UIElement
{
	// 玩家数据
	readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;
	[UIViewBinding]
	private uiUISkinGalleryItem ui;
	/// <summary>
	/// Grows to the largest role count seen as the cell is recycled and never shrinks; every entry
	/// is destroyed in OnDestroy.
	/// </summary>
	readonly List<UISkinGroupItem> groupItemList =  new List<UISkinGroupItem>();
	private Data_Player_Relation currentConfig;
	protected override async ETTask OnAwake()
	{
		ui.ActivateButton.AddListener(OnActivateClick);
		ui.Spine.AnimationState.Event += HandleEvent;
	}

	protected override void OnDestroy()
	{
		groupItemList.ForEach(e=>e.Destroy());
	}

	public async ETTask InitView(Data_Player_Relation relationConfig)
	{
		currentConfig = relationConfig;
		var needBuffConfig = PlayerCfgHelper.GetRelationBattleInfo(currentConfig.ID);
		var hpName = BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP);
		var atkName = BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK);
		ui.GroupNameText_MyText.SetTextID(relationConfig.Name);
		// Builds a line of the HP name, a plus sign and the HP_Percentage value, then two spaces
		// and the same for ATK.
		ui.BuffInfoText_MyText.SetText(hpName+"+"+needBuffConfig.GetValueStrByAttribute(BattleAttributeEnum.HP_Percentage)+"  "+atkName+"+"+needBuffConfig.GetValueStrByAttribute(BattleAttributeEnum.ATK_Percentage));

		await CreateView();
		RefreshView();
	}

	private async ETTask CreateView()
	{
		if(currentConfig.IncludedRoles.Length <= groupItemList.Count)
			return;
		// Example: 4 roles and 2 existing items creates 2 more; 3 roles and 5 items returns at
		// once and keeps all 5.
		var needCount = currentConfig.IncludedRoles.Length - groupItemList.Count;
		for (int i = 0; i < needCount; i++)
		{
			var groupItem = await GameEntity.UICtrl.CreateElement<UISkinGroupItem>(ui.GroupArea.transform,
				"Assets/ResBundles/Prefabs/UI/Skin/UISkinGroupItem.prefab");
			groupItemList.Add(groupItem);
		}
	}
	private void RefreshView()
	{
		RefreshProgressText();
		RefreshActivateButton();
		for (int i = 0;i < groupItemList.Count;i++)
		{
			var groupItem = groupItemList[i];
			// Items left from an earlier, larger group stay in the list and are only hidden, e.g.
			// items 3 and 4 for a 3-role group.
			if (i < currentConfig.IncludedRoles.Length )
			{
				groupItem.SetActivatedState(true);
				groupItem.InitView(PlayerCfgHelper.GetRoleCfg(currentConfig.IncludedRoles[i]));
			}
			else
			{
				groupItem.SetActivatedState(false);
			}
		}
	}

	private void RefreshProgressText()
	{
		// Counts the group's roles the player has unlocked, shown as e.g. (2/3) for two of three.
		var unlockCount = currentConfig.IncludedRoles.Count(e => playerService.IsRoleUnlock(e));
		var needCount = currentConfig.IncludedRoles.Length;
		ui.GroupProgressText_MyText.SetText(string.Format("({0}/{1})",unlockCount,needCount));
	}

	private void RefreshActivateButton()
	{
		var isActivate = playerService.IsRelationActive(currentConfig.ID);
		//激活状态按钮不可见
		ui.ActivateButton.SetActive(!isActivate);
		RefreshBuffInfoTextColor(isActivate);
		
		// Separate from activation state: the sprite, text colours and red dot show whether
		// activation is possible right now.
		if (PlayerCfgHelper.IsRelationCanActive(currentConfig.ID))
		{
			ui.ActivateButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1_2.png");
			ui.ActivateText.SetColor(Color.white);
			ui.ActivateText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
			ui.RedDot.SetActive(true);
		}
		else
		{
			ui.ActivateButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1_3.png");
			ui.ActivateText.SetColor(ColorUtils.HexToColor("DADDE1"));
			ui.ActivateText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("3A3C55");
			ui.RedDot.SetActive(false);
		}
	}
	
	private void RefreshBuffInfoTextColor(bool isActicity)
	{
		ui.ActivityText_MyText.SetActive(isActicity);
		if (isActicity)
		{
			ui.BuffInfoText_MyText.SetColor(ColorUtils.HexToColor("85FF4F"));
			ui.BuffInfoText_MyText.gameObject.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("203617");
		}
		else
		{
			ui.BuffInfoText_MyText.SetColor(ColorUtils.HexToColor("EFE7CE"));
			ui.BuffInfoText_MyText.gameObject.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("7C6E64");
		}
	}

	private void OnActivateClick()
	{
		if (PlayerCfgHelper.IsRelationCanActive(currentConfig.ID) == false)
		{
			GameEntity.TipCtrl.Tip("Skin_2");
			return;
		}
		
		// Activation is not done on click; it waits for the animation's change event in
		// HandleEvent.
		ui.Spine.AnimationState.SetAnimation(0,"start",false);
	}

	private void HandleEvent(TrackEntry trackEntry, Event e)
	{
		// Reads currentConfig when the event fires, not when the click was made.
		if(e.Data.Name == "change")
			GameEntity.Player.ActiveRelation(currentConfig.ID);
	}

	[EventBinding("Player_RoleOwned_Change")]
	void OnRoleUnlock(BaseEventArgs args)
	{
		// Skips events that carry no int role id or whose role is outside this cell's relation.
		if(!(args is EventArgsOne<int> eventArgs)||
		   !PlayerCfgHelper.GetRelationIncludedRoleIds(currentConfig.ID).Contains(eventArgs.param1))
			return;
		RefreshView();
	}
	
	[EventBinding("Player_Relation_Active")]
	void OnRelationActive(BaseEventArgs args)
	{
		// Only the button and buff text depend on activation, so progress text and group items are
		// not redrawn.
		if(!(args is EventArgsOne<int> eventArgs)||eventArgs.param1 != currentConfig.ID)
			return;
		RefreshActivateButton();
	}
}
