/*
 * Shows a ranking window. Each show wires the finish-reward sub-view to close the window and
 * awaits pooled rank rows built from SlotMachinecfgHelper.RankDisorder. It then writes the
 * countdown, starts a keyed timer whose callback animates the next row on each call, and shifts
 * the content's top edge by aspect ratio. Rows use the Act1 row type with the Act7 prefab. Hiding
 * removes the timer by the same key and calls OnHide on each row.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ET;

[UIWindowConfigBinding(188)]
public class UISlotMachineRank_Act7 : UIWindow
{
	#region 参数绑定

    [UIViewBinding] 
    private uiUISlotMachineRank_Act7 ui;


	#endregion
	
	//生命周期中的代码可以用于参考，如果生成的代码中没有，但生命周期中有，可以把对应生命周期中的代码粘贴补充进来
	#region UI生命周期(仅供参考)
	
	#region BtnExit
	
	private UISlotMachineFinishRankReward uiUISlotMachineFinishRankReward = new UISlotMachineFinishRankReward();
	/// <summary>
	/// UI的OnAwake生命周期
	/// </summary>
	protected override async ETTask OnAwake()
	{
		//向对应Button注册点击回调示例
		ui.btnColse.AddListener(ToCloseWindow);

		uiUISlotMachineFinishRankReward.Awake(ui.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
	}
	#endregion



	#region MaskButton

    protected override void OnDestroy()
    {
        itemList.ForEach(item => item.Destroy());
		uiUISlotMachineFinishRankReward.Destroy();
    }
    protected override async ETTask OnBeforeShow(params object[] args)
	{
		// InitView is not awaited, so OnBeforeShow completes while rows may still be created.
		InitView().Coroutine();
	}
	
	protected override async ETTask OnBeforeHide()
	{
		GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRankAct7TimerKey);
		itemList.ForEach(x => x.OnHide());
	}
	#endregion
	#endregion

	private List<UISlotMachineRankItem_Act1> itemList = new List<UISlotMachineRankItem_Act1>();
	private string      UISlotMachineRankAct7TimerKey = "UISlotMachineRankAct7TimerKey";
	/// <summary>
	/// Passed whole to each row's PlayAnim along with that row's index.
	/// </summary>
	private float[]     times                            = new[] { 3f, 3.5f, 3.9f, 4.4f, 4.88f, 5f };


	public async ETTask InitView()
	{
		uiUISlotMachineFinishRankReward.InitView(ToCloseWindow);
		
		// Awaited here because PlayRoleAnim indexes itemList and must see the rows just created.
		await CreateItem();

		OnRankCountDown();
		PlayRoleAnim();
		AdjustUIForResolution();
	}
	
	private async ETTask CreateItem()
	{
		var sortList = SlotMachinecfgHelper.RankDisorder();
		var cfgRankCount = sortList.Count;
		// Only the shortfall is created: 4 pooled rows and 6 entries add 2; 8 pooled rows and 6
		// entries add none and deactivate rows 6 and 7.
		if (cfgRankCount > itemList.Count)
		{
			var needCount = cfgRankCount - itemList.Count;
			await CreateRankItems(needCount);
		}
		
		for (int i = 0; i < itemList.Count; i++)
		{
			var item = itemList[i];
			if (i < cfgRankCount)
			{
				item.InitView(sortList[i], SlotMachineWindowType.Activity7);
				item.SetActivatedState(true);
			}
			else
			{
				item.SetActivatedState(false);
			}
		}
	}

	private async ETTask CreateRankItems(int needCount)
	{
		for (int i = 0; i < needCount; i++)
		{
			var rankItem = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act1>(ui.content.transform,
				"Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachineRankItem_Act7.prefab");
			itemList.Add(rankItem);
		}
	}
	
	private void PlayRoleAnim()
	{
		// Count is read once and index lives in the closure, so the nth callback animates
		// itemList[n]; count includes deactivated pooled rows.
		var count = itemList.Count;
		var index = 0;

		GameEntity.TimerCtrl.AddTimer(UISlotMachineRankAct7TimerKey, 0.1f, count, () =>
		{
			itemList[index].PlayAnim(index, times);
			index++;
		}, "Default");
	}
	
	private void AdjustUIForResolution()
	{
		// 获取当前分辨率的宽高比
		float currentAspectRatio = (float)Screen.height / (float)Screen.width;

		// 设定一个基准比例
		float baseAspectRatio = 19.5f/9f;
		// Same mapping as the other rank windows: matching 19.5/9 exactly gives 0, and being 0.18
		// or more away gives −160.
		float dis =  -160;

		float dis_x =  0; 
		float minAspectRatio =  0.82f;//最小宽高比
		float maxAspectRatio = 1f; //最大宽高比
		// 根据宽高比差异调整顶部偏移
		float value = ((Mathf.Clamp(maxAspectRatio - Mathf.Abs(baseAspectRatio - currentAspectRatio),minAspectRatio,maxAspectRatio) - minAspectRatio) / (maxAspectRatio-minAspectRatio ) )*(dis_x-dis)+dis;
		ui.contentNode.offsetMax = new Vector2(0, value);
	}

	[EventBinding(GameEventDefines.Event_OnSlotMachineRank_CountDown)]
	private void OnRankCountDown(BaseEventArgs args = null)
	{
		// Called directly with null at show time as well as on the event; a null clock string
		// shows as empty.
		ui.duringTimeTxt.SetTextID("BattlePass_2", TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond())??"");
	}
}
