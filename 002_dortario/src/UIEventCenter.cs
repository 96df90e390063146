/*
 * Handles UI-wide events. After a window hides, it may show the hoist tip or leave the arena
 * battle. It then tries a temporary window, then the queued windows. Only if neither opens and the
 * scene is Terrain does it check whether the current tab still shows a window, firing
 * Event_NoWindow when none does so the screen is not left blank. After a watched ad, it may offer
 * the new-player pack or else the privilege window.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using Dortario.Game;
using Dortario.Game.Battle;
using Debug = UnityEngine.Debug;

internal class UIEventCenter : MonoEventBinder
{
    /// <summary>
    /// Names of windows whose closing tries the hoist tip; a name repeated in a HashSet is kept
    /// once.
    /// </summary>
    private static HashSet<string> hs = new HashSet<string> { "UIShowTacRewardWindow" , "UIFlagUpgradeSuccWindow", "UIPetBoxOpenWindow",
        "UIFlagUpgradeSuccWindow", "UIUpgradeTacticalsResultWindow", "UIPlayerLevelUpWindow" 
    };

    [EventBinding(GameEventDefines.Event_Has_FullScreen_Window)]
    private void CheckShowCamera3d(BaseEventArgs args)
    {
        GameEntity.UICtrl.CheckSetCamera3DEnable();
    }
    
    //窗口隐藏后
    [EventBinding(GameEventDefines.Event_UIAfterHide)]
    private void OnUIAfterHide(BaseEventArgs args)
    {
        // Events whose args are not a single int window id are ignored.
        if (args is EventArgsOne<int> { param1: var windowID })
        {
            var windowName = GameEntity.UICtrl.GetUIAttributeCfgByID(windowID).windowName;
            
            //战力变化弹窗不做额外操作
            if (windowID == 1)
            {
                return;
            }
        
            if (hs.Contains(windowName))
            {
                GameEntity.DelayShow.TryShowHoistTip();
            }
            else if (windowID == 82)
            {
                GameEntity.Battle.ExitBattleWorld(BattleType.Arena);
            }

            //弹出临时窗口
            if (GameEntity.WindowPop.TryPopTempWin(windowID))
                return;
            //弹出队列
            if (GameEntity.WindowPop.PopWindow())
                return;
            //识别场景类型并统计窗口存在数量, 确保界面未丢失, 否则容易停滞于黑屏
            if (GameEntity.GameSceneCtrl.CurSceneType != SceneType.Terrain) return;
            // Defaults to true, so tabs other than Terrain and Explore never fire Event_NoWindow.
            var hasWindow = true;
            if (GameEntity.MainTab.CurrentTab == MainTabEnum.Terrain)
            {          
                hasWindow = GameEntity.UICtrl.HasOpenWindow();
                // The task tip is tried on the Terrain tab only while no upgrade window is open.
                if (!GameEntity.UICtrl.HasOpenWindow_Upgrade())
                {
                    GameEntity.ActivityTerrainTask.TryShowTaskCompletedTip();
                }
            }
            else if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore)
            {
                hasWindow = GameEntity.UICtrl.HasOpenWindow_Explore();
            }

            if (!hasWindow)
            {
                //若没有窗口，直接刷新界面UI
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_NoWindow);
            }
        }
    }

    // 观看广告成功回调
    [EventBinding(GameEventDefines.Event_AD_Watch_Success)]
    private void OnAdWatchSuccess(BaseEventArgs args)
    {
        // 如果是周卡订阅用户直接返回
        if (GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            return;
        }
        
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageClub))
        {
            return;
        }
        
        if (GameEntity.GuideCtrl.IsGuiding)
            return;
        if (GameEntity.UICtrl.HasOpen<UIGrowthPackWindow>())
        {
            return;
        }
        var adTimeToday = GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish;
        // Fires on the 1st finished ad of the day and on every multiple of 3: counts 1, 3, 6 and 9
        // open a window, while 2, 4 and 5 do not.
        if (adTimeToday == 1 || 
            (adTimeToday > 0 && adTimeToday % 3 == 0))
        {
            // 尝试弹新手商城界面
            if (GameEntity.Store.TryShowNewPlayerPackWindow())
            {
                return;
            }
            // Reached only when the new-player pack did not open.
            GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
        }
    }
}
