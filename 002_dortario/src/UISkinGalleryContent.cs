/*
 * Shows a recycling scroll list with one cell per relation config, above a line counting owned
 * roles against all roles. OnAwake gets the scroll component, then InitView registers the cell
 * callback, sizes the list and fills the count, in that order. Each GameObject the scroll view
 * hands out gets one cached UISkinGalleryItem. A role-owned event only refreshes the count line
 * here; each cell handles its own refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;
using Sirenix.Utilities;
using ET;
using Dortario.Framework;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class UISkinGalleryContent:UIElement
{
	// 玩家数据
	readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;
	[UIViewBinding]
	private uiUISkinGalleryContent ui;
	/// <summary>
	/// Keyed by cell GameObject, so a recycled cell reuses its already awoken item instead of
	/// creating another.
	/// </summary>
	readonly Dictionary<GameObject, UISkinGalleryItem> galleryItemDict = new Dictionary<GameObject, UISkinGalleryItem>();

	private UICircularScrollView circular;

	protected override async ETTask OnAwake()
	{
		circular = ui.GalleryScroll.GetComponent<UICircularScrollView>();
		InitView();
	}

	protected override void OnDestroy()
	{
		galleryItemDict.Values.ForEach(e => e.Destroy());
	}

	private void InitView()
	{
		circular.Init(CircularCallBack);
		circular.ShowList(PlayerCfgHelper.GetRelationConfigCount(),true);
		RefreshView();
	}

	private void RefreshView()
	{
		ui.SkinProgressText.SetTextID("Skin_14",playerService.GetOwnedRoleCount(),PlayerCfgHelper.GetRoleCount());
	}
	/// <summary>
	/// cell 生成回调
	/// </summary>
	private void CircularCallBack(GameObject go, int number)
	{
		async ETTask InitCell()
		{
			//有预制体，就直接激活，否则就生成一个新的cell
			if (galleryItemDict.TryGetValue(go, out UISkinGalleryItem uiSkinGalleryItem) == false)
			{
				uiSkinGalleryItem = new UISkinGalleryItem();
				await uiSkinGalleryItem.Awake(go,null);
				galleryItemDict.Add(go,uiSkinGalleryItem);
			}
			// Cell numbers start at 1 here: cell 1 reads RelationConfigList[0].
			await uiSkinGalleryItem.InitView(PlayerCfgHelper.RelationConfigList[number-1]);
		}
		InitCell().Coroutine();
	}

	[EventBinding("Player_RoleOwned_Change")]
	void OnRoleUnlock(BaseEventArgs args)
	{
		RefreshView();
	}
}
