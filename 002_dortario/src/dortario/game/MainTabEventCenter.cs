/*
 * Reacts to the tab events fired by MainTabCtrl.SetTab. Open arrives first and opens the new tab's
 * window with its tags, then Close shuts the old tab's window, so during a switch both windows
 * exist briefly. MainTab_JumpToShop routes an outside request into SetTab(Store) with page and
 * subpage tags. Opening Explore also replays deferred popups in a fixed order: victory, battle
 * fail, level up, cached loot equipment, then the shovel upgrade pack.
 */
using Dortario.Game;
using Dortario.Framework;

// 每一个新的背包标签页对应一个SetTab事件时的处理
// 每一个页签点击

namespace Dortario.Game
{
	public class MainTabEventCenter : MonoEventBinder
	{
		// tabkey 参数传递到 TabEvent
		[EventBinding("MainTab_JumpToShop")]
		void OnExternalClick(BaseEventArgs args)
		{
			// Events with any other argument shape are ignored; param1 becomes the store page tag
			// and param2 the subpage tag.
			if (args is EventArgsTwo<int, int> realArgs)
			{
				// Windows are closed only when coming from another tab. From Store itself, SetTab
				// still fires Open again, so the page changes in place.
				if (GameEntity.MainTab.CurrentTab != MainTabEnum.Store)
				{
					GameEntity.UICtrl.CloseAllWindow();
				}
				GameEntity.MainTab.SetTab(MainTabEnum.Store, realArgs.param1, realArgs.param2);
			}
		}

		// 关闭页签时关闭页签下组件打开的窗口，资源释放
		[EventBinding("MainTab_Tab_Close")]
		void OnTabClose(BaseEventArgs args)
		{
			if (args is EventArgsOne<MainTabEnum> realArgs)
			{
				var tab = realArgs.param1;
				ProcessTabClose(tab);
			}
		}

		// 新页签组件运行准备
		[EventBinding("MainTab_Tab_Open")]
		void OnTabOpen(BaseEventArgs args)
		{
			if (args is EventArgsThree<MainTabEnum, int, int> realArgs)
			{
				var tab = realArgs.param1;
				ProcessTabOpen(tab, realArgs.param2, realArgs.param3);
			}
		}

		private void ProcessTabClose(MainTabEnum tab)
		{
			// Tabs with no case here close nothing.
			switch (tab)
			{
				case MainTabEnum.GearBag:
					GameEntity.UICtrl.CloseWindow<UIGearWindow>();
					break;
				case MainTabEnum.Explore:
					GameEntity.UICtrl.CloseWindow<UIExploreWindow>();
					break;
				case MainTabEnum.Terrain:
					// Picks the window with the same IsInActivityScene test the open path uses.
					if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
					{
						GameEntity.UICtrl.CloseWindow<UIActMainWindow>();
					}
					else
					{
						GameEntity.UICtrl.CloseWindow<MainWindow>();
					}
					break;
				case MainTabEnum.Challenge:
					GameEntity.UICtrl.CloseWindow<UIDungeonEntranceWindow>();
					// Leaving Challenge also exits the arena, besides closing the entrance window.
					GameEntity.Arena.ExitArena();
					break;
				case MainTabEnum.Store:
					GameEntity.UICtrl.CloseWindow<UIStoreWindow>();
					break;
				case MainTabEnum.Supervisor:
					GameEntity.UICtrl.CloseWindow<UISupervisorInventoryWindow>();
					break;
				case MainTabEnum.Leaderboard_Act:
					GameEntity.UICtrl.CloseWindow<UIActTerrRankWindow>();
					break;
				case MainTabEnum.Device_Act:
					GameEntity.UICtrl.CloseWindow<UIActDeviceDirectoryWindow>();
					break;
				case MainTabEnum.Manager_Act:
					GameEntity.UICtrl.CloseWindow<UIManagerDirectoryWindow>();
					break;
			}
		}

		private void ProcessTabOpen(MainTabEnum tab, int parentTag = -1, int subTag = -1)
		{
			// The BGM follows the current tab, which SetTab has already updated before firing
			// Open.
			AudioCtrlExtension.PlayCurrentTabBGM(GameEntity.AudioCtrl);
			switch (tab)
			{
				case MainTabEnum.GearBag:
					BagSelectTab selectTab = BagSelectTab.All;
					// Tags of zero or less keep All; a subTag of 1 turns on SetBagTab's second
					// flag, and any other value passes false.
					if (parentTag > 0)
					{
						selectTab = (BagSelectTab)parentTag;
					}
					GameEntity.UICtrl.OpenWindow<UIGearWindow>(
						win =>
						{
							win.SetBagTab(selectTab, subTag == 1);
						});

					// 这里会尝试开启UICompare界面，用以查看使用中装备和背包中装备高大上程度
					GameEntity.AutoBuildGear.TryShowUIGearCompareWindow();
					break;
				case MainTabEnum.Explore:
					GameEntity.UICtrl.OpenWindow<UIExploreWindow>();

					// 设置战斗镜头
					if (!GameEntity.CameraCtrl.IsExistCameraArgs(CameraArgsSource.Battle))
					{
						GameEntity.CameraCtrl.AddOrUpdateCameraArgs(
							CameraArgsSource.Battle, NormalCfgHelper.GetBattleFieldCameraArgs());
					}
					GameEntity.CameraCtrl.ChangeUsingCameraArgs(CameraArgsSource.Battle);

					GameEntity.Battle.TryShowFightVictoryWindow();
					if (GameEntity.Battle.HaveFailTipNeedPop)
					{
						// 探险失败弹窗
						GameEntity.Battle.SetFailTipPopState(true);
						GameEntity.UICtrl.OpenWindow<UICommonBattleFail>(win =>
						{
							win.InitView(GameEntity.Battle.IsExploreBattleReachMaxTurn);
						});
					}
					GameEntity.Player.TryShowPlayerLevelUpWindow();
					GameEntity.Loot.TryShowUIEquipInfoWindow();
					GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_sholveupgrade);
					break;
				case MainTabEnum.Terrain:
					if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
					{
						GameEntity.UICtrl.OpenWindow<UIActMainWindow>();
					}
					else
					{
						GameEntity.UICtrl.OpenWindow<MainWindow>();

						if (GameEntity.OfflineIncome.IsJumpStore)
						{
							GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>(win =>
							{
								win.InitView(OfflineWindowType.Offline, 0, 0);
							});
						}

						GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().ShowTaskCompleteBubble(false);
					}

					GameEntity.CameraCtrl.ChangeUsingCameraArgs(CameraArgsSource.Terrain);
					break;
				case MainTabEnum.Challenge:
					GameEntity.UICtrl.OpenWindow<UIDungeonEntranceWindow>();
					break;
				case MainTabEnum.Store:
					StorePageEnum page;
					StoreSubPageEnum subPage;
					// Example: tags (3, 2) open page 3, subpage 2. Tags (3, 0) or the defaults
					// (-1, -1) ignore parentTag and open SpecialOffer with no subpage.
					if (subTag <= 0)
					{
						// 默认界面
						page = StorePageEnum.SpecialOffer;
						subPage = StoreSubPageEnum.None;
					}
					else
					{
						// 指定界面
						page = (StorePageEnum)parentTag;
						subPage = (StoreSubPageEnum)subTag;
					}
					GameEntity.UICtrl.OpenWindow<UIStoreWindow>(win =>
					{
						if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
						{
							win.InitView(page, subPage);
						}
						else
						{
							// In an activity scene only the subpage is passed and the page is
							// ignored.
							win.InitViewInActivityScene(subPage);
						}
					});
					GameEntity.NativeCtrl.TrackAppLovinEvent("game_shop_enter");
					break;
				case MainTabEnum.Supervisor:
					GameEntity.UICtrl.OpenWindow<UISupervisorInventoryWindow>(win =>
					{
						win.Refresh().Coroutine();
					});
					break;
				case MainTabEnum.Leaderboard_Act:
					// Leaderboard_Act opens through ActivityTerrain's async call, while the close
					// path closes UIActTerrRankWindow directly.
					GameEntity.ActivityTerrain.OpenRankWindow().Coroutine();
					break;
				case MainTabEnum.Device_Act:
					// parentTag is handed to the window as its only open argument.
					GameEntity.UICtrl.OpenWindow<UIActDeviceDirectoryWindow>(new object[] { parentTag });
					break;
				case MainTabEnum.Manager_Act:
					GameEntity.UICtrl.OpenWindow<UIManagerDirectoryWindow>();
					break;
			}
		}
	}
}
