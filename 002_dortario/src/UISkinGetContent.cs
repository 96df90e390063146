/*
 * Shows every role as a cell in a recycling scroll list sized by the role id count. Each
 * GameObject the scroll view hands out gets one cached UISkinGetItem, awoken once and then
 * re-initialised with the role config for its cell number.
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

public class UISkinGetContent:UIElement
{
	[UIViewBinding]
	private uiUISkinGetContent ui;
	readonly Dictionary<GameObject, UISkinGetItem> getItemDict = new Dictionary<GameObject, UISkinGetItem>();

	private UICircularScrollView circular;

	protected override async ETTask OnAwake()
	{
		circular = ui.SkinScroll.GetComponent<UICircularScrollView>();
		InitView();
	}

	protected override void OnDestroy()
	{
		getItemDict.Values.ForEach(e => e.Destroy());
	}

	private void InitView()
	{
		circular.Init(CircularCallBack);
		circular.ShowList(PlayerCfgHelper.GetRoleIdList.Count,true);
	}

	/// <summary>
	/// cell 生成回调
	/// </summary>
	private void CircularCallBack(GameObject go, int number)
	{
		async ETTask InitCell()
		{
			//有预制体，就直接激活，否则就生成一个新的cell
			if (getItemDict.TryGetValue(go, out UISkinGetItem uiSkinGetItem) == false)
			{
				uiSkinGetItem = new UISkinGetItem();
				await uiSkinGetItem.Awake(go,null);
				getItemDict.Add(go,uiSkinGetItem);
			}
			// Cell numbers start at 1: cell 1 takes GetRoleIdList[0] and looks up that id's role
			// config.
			await uiSkinGetItem.InitView(PlayerCfgHelper.GetRoleCfg(PlayerCfgHelper.GetRoleIdList[number-1]));
		}
		InitCell().Coroutine();
	}
}
