/*
 * Binds named pet events to reactions. Level, quality and active-pet changes refresh player battle
 * stats. Unlocking the pet system starts the guarantee period at now and starts its timer. A
 * quality change, which PetCtrl.Fuse raises, also opens the chest-result window for the fused pet
 * and closes the fuse window.
 */
using Dortario.Framework;
using Dortario.PB;

	public class PetEventCenter : MonoEventBinder
	{
		#region 宠物数据变化后，触发UI与战斗表现更新
		/// <summary>
		/// 宠物数据变化
		/// </summary>
		[EventBinding("Pet_Quality_Change")]
		[EventBinding("Pet_Lv_Change")]
		[EventBinding("Pet_UsingPet_Change")]
		private void OnPetDataChange(BaseEventArgs args)
		{
			//刷新战斗属性
			BattleCfgHelper.RefreshPlayerBattleInfo();
		}
		#endregion
		
		/// <summary>
		/// 宠物模块解锁
		/// </summary>
		[SystemStatusEventBinding(SystemIDEnum.Pet)]
		void OnPetUnlock(BaseEventArgs args)
		{
			//宠物模块解锁时，进入时间开始，显示倒计时，用户不会感觉到一打开倒计时就过去一半了 
			GameEntity.DataCtrl.Pet.SetGuaranteeDrawStartTime(GameEntity.DateTime.Now);
			GameEntity.Pet.CheckGuaranteeCDTimer();
		}
		
		[EventBinding("Pet_Quality_Change")]
		void OnFuseSucc(BaseEventArgs args)
		{
			// Only an EventArgsOne<int> carries the pet uid; the fuse window is closed either way.
			if (args is EventArgsOne<int> fuseSuccEvent)
			{
				var newPetUid = fuseSuccEvent.param1;
				GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>((win) =>
				{
					win.InitView(newPetUid,default,false);
				});
			}
			GameEntity.UICtrl.CloseWindow<UIPetFuseWindow>();
		}
	}
