/*
 * Event hooks: when no window is open on the Explore tab, shows any cached loot equipment and
 * tries the shovel upgrade pack; unlocking Explore grants a configured shovel count.
 */
using Dortario.PB;
using Dortario.Framework;


// 事件命令收集类，不做逻辑
namespace Dortario.Game
{
	public class LootEventCenter : MonoEventBinder
	{
		[EventBinding("Event_NoWindow")]
		void OnNoWindow(BaseEventArgs args)
		{
			if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore)
			{
				GameEntity.Loot.TryShowUIEquipInfoWindow();
				GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_sholveupgrade);
			}
		}

		[SystemStatusEventBinding(SystemIDEnum.Explore)]
		void OnExploreSystemUnlock(BaseEventArgs args)
		{
			GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Shovel, NormalCfgHelper.Data.ExploreUnlockGetShovelNum);
		}
	}
}
