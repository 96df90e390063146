/*
 * Lists slot-machine reward entries as items in a scroll grid. Items are created asynchronously on
 * the first show, one per entry in the reward dictionary, and each is initialised and activated.
 * Once items exist, later shows return early, so the list keeps the data from its first build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[UIWindowConfigBinding(144)]
public class UISlotMachineFinishingInfo : UIWindow
{
	[UIViewBinding]
	private uiUISlotMachineFinishingInfo ui;

	private List<UISlotFinishInfoItem> itemList = new List<UISlotFinishInfoItem>();

	protected override async ETTask OnAwake()
	{
		ui.btnClose.AddListener(ToCloseWindow);
	}

	protected override void OnDestroy()
	{
		// Destroys every item this window created.
		itemList.ForEach(x => x.Destroy());
	}

	protected override async ETTask OnBeforeShow(params object[] args)
	{
		InitView();
	}

	private void InitView()
	{
		// After the first build this returns, so later shows neither rebuild nor refresh the
		// items.
		if (itemList.Count > 0)
		{
			return;
		}
		CreateItem().Coroutine();
	}
	
	private async ETTask CreateItem()
	{
		var dataDic = GameEntity.SlotMachine.GetSlotMachineRewardBaseData().rewardDic;
		// Item order follows the enumeration order of the dictionary's Values.
		var dataList = dataDic.Values.ToList();
		int dataCount = dataList.Count;
		if (dataCount > itemList.Count)
		{
			int needCount = dataCount - itemList.Count;
			await CreateQuickBuyItems(needCount);
		}
		UISlotFinishInfoItem item;
		for (int i = 0; i < itemList.Count; i++)
		{
			item = itemList[i];
			if (i < dataCount)
			{
				item.InitView(dataList[i]);
				item.SetActivatedState(true);
			}
			else
			{
				item.SetActivatedState(false);
			}
		}
	}
	
	private async ETTask CreateQuickBuyItems(int needCount)
	{
		for (int i = 0; i < needCount; i++)
		{
			// Each item is awaited before the next starts and is parented to the grid content, so
			// the layout group positions it.
			UISlotFinishInfoItem item = await GameEntity.UICtrl.CreateElement<UISlotFinishInfoItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotFinishInfoItem.prefab", null);
			itemList.Add(item);
		}
	}
}
