/*
 * Shows a ranking window. Each show wires the finish-reward sub-view to close it, fills pooled
 * rank rows from SlotMachinecfgHelper.RankDisorder without awaiting, writes the countdown and
 * shifts the content's top edge by aspect ratio. Rows persist across shows. Hiding calls OnHide on
 * each row and removes the timer under UISlotMachineRank_Act5TimerKey.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ET;

namespace Dortario.Game
{
	[UIWindowConfigBinding(177)]
	public class UISlotMachineRank_Act5 : UIWindow
	{
		#region 参数绑定

        [UIViewBinding] 
        private uiUISlotMachineRank_Act5 ui;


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

			// Found from this window's own transform rather than the bound view's, and started
			// without awaiting.
			uiSlotMachineFinishRankReward.Awake(this.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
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
			GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act5TimerKey);
		}
		#endregion
		#endregion
		
		private List<UISlotMachineRankItem_Act5> itemList = new List<UISlotMachineRankItem_Act5>();
		private string UISlotMachineRank_Act5TimerKey = "UISlotMachineRank_Act5TimerKey";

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
			// Only the shortfall is created: 2 pooled rows and 5 entries add 3; 6 pooled rows and
			// 5 entries add none and deactivate row 5.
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
					item.InitView(sortList[i]);
					item.SetActivatedState(true);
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
				var rankItem = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act5>(ui.content.transform,
					"Assets/ResBundles/Prefabs/UI/SlotMachine/Act5/UISlotMachineRankItem_Act5.prefab");
				itemList.Add(rankItem);
			}
		}

		private void AdjustUIForResolution()
		{
			// 获取当前分辨率的宽高比
			float currentAspectRatio = (float)Screen.height / (float)Screen.width;
			
			// 设定一个基准比例
			float baseAspectRatio = 19.5f/9f;
			// Unlike the other rank windows, the offset reaches −200 and the clamp floor is 0.82
			// divided by the base, about 0.378.
			float dis =  -200;

			float dis_x =  0; 
			// Example: a 1080×1920 portrait screen gives a ratio of 1.778, which is 0.389 from the
			// base; clamp(0.611) minus 0.378, divided by 0.622, is 0.374, so the offset is about
			// −125. An exact 19.5/9 screen gives 0.
			float minAspectRatio =  0.82f/ baseAspectRatio;//最小宽高比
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
}
