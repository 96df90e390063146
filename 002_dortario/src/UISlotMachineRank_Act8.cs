/*
 * Shows a ranking window. Each show wires the finish-reward sub-view to close it and fills pooled
 * rank rows, without awaiting, from SlotMachinecfgHelper.RankDisorder, giving each row a per-rank
 * time value. It then writes the countdown, registers an update that scrolls the dynamicTop
 * material, and shifts the content's top edge by aspect ratio. The update shares
 * UISlotMachineRank_Act8TimerKey with OnBeforeHide, which removes it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ET;

[UIWindowConfigBinding(192)]
public class UISlotMachineRank_Act8 : UIWindow
{
	#region 参数绑定

    [UIViewBinding] 
    private uiUISlotMachineRank_Act8 ui;


	#endregion
	
	//生命周期中的代码可以用于参考，如果生成的代码中没有，但生命周期中有，可以把对应生命周期中的代码粘贴补充进来
	#region UI生命周期(仅供参考)
	
	#region BtnExit
	
	UISlotMachineFinishRankReward uiSlotMachineFinishRankReward = new UISlotMachineFinishRankReward();
	/// <summary>
	/// UI的OnAwake生命周期
	/// </summary>
	protected override async ETTask OnAwake()
	{
		//向对应Button注册点击回调示例
		ui.btnColse.AddListener(ToCloseWindow);

		uiSlotMachineFinishRankReward.Awake(ui.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
	}
	#endregion



	#region MaskButton

    protected override void OnDestroy()
    {
        uiSlotMachineFinishRankReward.Destroy();
        uiSlotMachineFinishRankReward = null;
		
		itemList.ForEach(item => item.Destroy());
		itemList.Clear();
		itemList = null;
    }
    protected override async ETTask OnBeforeShow(params object[] args)
	{
		InitView();
	}
	
	protected override async ETTask OnBeforeHide()
	{
		GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act8TimerKey);
		itemList.ForEach(x => x.OnHide());
	}
	#endregion
	#endregion

	private List<UISlotMachineRankItem_Act8> itemList = new List<UISlotMachineRankItem_Act8>();
	private string UISlotMachineRank_Act8TimerKey = "UISlotMachineRank_Act8TimerKey";
	/// <summary>
	/// Indexed by rankId − 1, so the six entries cover ranks 1 to 6 in order.
	/// </summary>
	private float[] times = new[] { 0.2f, 0.15f, 0.1f, 0f, -0.05f, -0.1f };

	private void InitView()
	{
		uiSlotMachineFinishRankReward.InitView(ToCloseWindow);
		
		CreateItem().Coroutine();
		OnRankCountDown();
		 
		PlayAnimOnInt();
		AdjustUIForResolution();
	}
	private void AdjustUIForResolution()
	{
		// 获取当前分辨率的宽高比
		float currentAspectRatio = (float)Screen.height / (float)Screen.width;

		// 设定一个基准比例
		float baseAspectRatio = 19.5f/9f;
		// Matching 19.5/9 exactly gives 0; a ratio 0.09 off gives −80; a ratio 0.18 or more off
		// clamps to −160.
		float dis =  -160;

		float dis_x =  0; 
		float minAspectRatio =  0.82f;//最小宽高比
		float maxAspectRatio = 1f; //最大宽高比
		// 根据宽高比差异调整顶部偏移
		float value = ((Mathf.Clamp(maxAspectRatio - Mathf.Abs(baseAspectRatio - currentAspectRatio),minAspectRatio,maxAspectRatio) - minAspectRatio) / (maxAspectRatio-minAspectRatio ) )*(dis_x-dis)+dis;
		ui.contentNode.offsetMax = new Vector2(0, value);
	}
	
	private async ETTask CreateItem()
	{
		var sortList = SlotMachinecfgHelper.RankDisorder();
		var cfgRankCount = sortList.Count;
		// Only the shortfall is created; surplus pooled rows are deactivated below.
		if (cfgRankCount > itemList.Count)
		{
			var needCount = cfgRankCount - itemList.Count;
			await CreateItems(needCount);
		}
		
		for (int i = 0; i < itemList.Count; i++)
		{
			var item = itemList[i];
			if (i < cfgRankCount)
			{
				item.SetActivatedState(true);
				var rankInfo = sortList[i];
				// Example: rankId 1 gives 0.2, rankId 4 gives 0, and rankId 0 or 7 fails the
				// bounds check and keeps 0.
				var rank     = rankInfo.rankId - 1;
				float time   = 0;
				if (rank >= 0 && rank <= times.Length - 1)
				{
					time = times[rank];
				}

				item.InitView(rankInfo, time);
			}
			else
			{
				item.SetActivatedState(false);
			}
		}
	}

	private async ETTask CreateItems(int needCount)
	{
		for (int i = 0; i < needCount; i++)
		{
			var rankItem = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act8>(ui.content.transform,
				"Assets/ResBundles/Prefabs/UI/SlotMachine/Act8/UISlotMachineRankItem_Act8.prefab");
			itemList.Add(rankItem);
		}
	}

	private void PlayAnimOnInt()
	{
		// The material is fetched once and reused by every update call.
		var mat = ui.dynamicTop.material;

		GameEntity.TimerCtrl.AddUpdate(UISlotMachineRank_Act8TimerKey, () =>
		{
			// The offset moves a fixed 0.03 per call and is not scaled by elapsed time, so the
			// scroll rate follows how often the update runs.
			mat.mainTextureOffset += new Vector2(0.03f, 0);
		});
	}

	[EventBinding(GameEventDefines.Event_OnSlotMachineRank_CountDown)]
	private void OnRankCountDown(BaseEventArgs args = null)
	{
		// Called directly with null at show time as well as on the event; a null clock string
		// shows as empty.
		ui.duringTimeTxt.SetTextID("BattlePass_2", TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond())??"");
	}
}
