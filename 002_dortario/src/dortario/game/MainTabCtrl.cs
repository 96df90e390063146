/*
 * Tracks the current main tab, starting at Terrain. On a change it fires MainTab_Tab_Open for the
 * new tab, then MainTab_Tab_Close for the old one; reselecting Store fires Open again with the new
 * tags and no Close.
 */
namespace Dortario.Game
{
	using Dortario.PB;
	using Dortario.Framework;
	using System;

	public class MainTabCtrl : BaseCtrl
	{
		public MainTabEnum CurrentTab { get; private set; } = MainTabEnum.Terrain;

		public void SetTab(MainTabEnum newTab, int parentTag = -1, int subTag = -1)
		{
			bool isSameTab = CurrentTab.Equals(newTab);
			if (isSameTab
				&& newTab != MainTabEnum.Store)
			{
				// TabEvent 不需要冗余的trigger
				return;
			}
			MainTabEnum oldTab = CurrentTab;
			CurrentTab = newTab;

			// 按照顺序发送事件，先打开后关闭
			GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("MainTab_Tab_Open", CurrentTab, parentTag, subTag));
			if (!isSameTab)
			{
				GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1("MainTab_Tab_Close", oldTab));
			}
		}
	}
}
