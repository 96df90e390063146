/*
 * Sets the top bar's background visibility from the CoinResColumn unlock. It also sets the
 * background height and window visibility from the scene, the current tab and the open windows.
 */
using Dortario;
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

public partial class UITopWindow : UIWindow
{
    private void RefreshUIActive()
    {
        bool b = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.CoinResColumn);
        ui.imgBg.SetActive(b);
    }
    
    private void RefreshBgHeight()
    {
        // In an activity scene, both the height and the window visibility are left unchanged.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return;
        }
        bool mainTaskUnlock =  GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MainTask);
        // The tall height of 387 needs all three conditions: the Terrain tab, MainTask unlocked,
        // and the skin window closed. Otherwise the height is 290.
        if (GameEntity.MainTab.CurrentTab.Equals(MainTabEnum.Terrain) && 
            mainTaskUnlock
            && !GameEntity.UICtrl.HasOpen<UISkinWindow>()
           )
        {
            SetBgHeight(Height_HasMainWindow);
        }
        else
        {
            SetBgHeight(Height_NoMainWindow);
        }
        // The whole top bar is hidden on the GearBag tab.
        this.SetActivatedState(GameEntity.MainTab.CurrentTab != MainTabEnum.GearBag);
    }
}
