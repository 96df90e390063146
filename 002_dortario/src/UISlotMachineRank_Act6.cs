/*
 * Shows a slot machine ranking window. Each show wires the finish-reward sub-view to close the
 * window, fills pooled rank rows from SlotMachinecfgHelper.RankDisorder, writes the countdown and
 * shifts the content's top edge to suit the aspect ratio. Row creation is not awaited, so the
 * countdown and layout steps run first. Hiding calls OnHide on every pooled row and removes the
 * timer under UISlotMachineRank_Act6TimerKey.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ET;

[UIWindowConfigBinding(177)]
public class UISlotMachineRank_Act6 : UIWindow
{
	#region 参数绑定

    [UIViewBinding] 
    private uiUISlotMachineRank_Act6 ui;


	#endregion
	
	//生命周期中的代码可以用于参考，如果生成的代码中没有，但生命周期中有，可以把对应生命周期中的代码粘贴补充进来
	#region UI生命周期(仅供参考)

	private UISlotMachineFinishRankReward   uiSlotMachineFinishRankReward = new UISlotMachineFinishRankReward();
	
	#region BtnExit
	
	/// <summary>
	/// UI的OnAwake生命周期
	/// </summary>
	protected override async ETTask OnAwake()
	{
		//向对应Button注册点击回调示例
		ui.btnColse.AddListener(ToCloseWindow);

		// Started without awaiting, so OnAwake can return before the sub-view finishes loading.
		uiSlotMachineFinishRankReward.Awake(ui.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
		
	}
	#endregion


	#region MaskButton

    protected override void OnDestroy()
    {
        uiSlotMachineFinishRankReward.Destroy();
        uiSlotMachineFinishRankReward = null;
    }
    protected override async ETTask OnBeforeShow(params object[] args)
	{
		InitView();
	}
	
	protected override async ETTask OnBeforeHide()
	{
		itemList.ForEach(x => x.OnHide());
		GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act6TimerKey);
	}
	#endregion
	#endregion

	private List<UISlotMachineRankItem_Act6> itemList = new List<UISlotMachineRankItem_Act6>();
	private string UISlotMachineRank_Act6TimerKey = "UISlotMachineRank_Act6TimerKey";

	public void InitView()
	{
		uiSlotMachineFinishRankReward.InitView(ToCloseWindow);

		CreateItem().Coroutine();
		OnRankCountDown();
		AdjustUIForResolution();
	}

	private async ETTask CreateItem()
	{
		var sortList = SlotMachinecfgHelper.RankDisorder();
		var cfgRankCount = sortList.Count;
		// Only the shortfall is created: with 3 rows pooled and 5 entries, 2 are added; with 7
		// pooled and 5 entries, none are added and rows 5 and 6 are deactivated below.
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
				item.InitView(sortList[i]);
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
			var rankItem = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act6>(ui.content.transform,
				"Assets/ResBundles/Prefabs/UI/SlotMachine/Act6/UISlotMachineRankItem_Act6.prefab");
			itemList.Add(rankItem);
		}
	}
	
	private void AdjustUIForResolution()
	{
		// 获取当前分辨率的宽高比
		float currentAspectRatio = (float)Screen.height / (float)Screen.width;
		
		// 设定一个基准比例
		float baseAspectRatio = 19.5f/9f;
		// Worked example: a height/width ratio equal to 19.5/9 gives an offset of 0; a ratio 0.09
		// away gives t = 0.5 and −80; a ratio 0.18 or more away clamps to −160.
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
		// Called directly with null at show time, not only on the event; a null clock string shows
		// as empty.
		ui.duringTimeTxt.SetTextID("BattlePass_2", TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond())??"");
	}
	
}
