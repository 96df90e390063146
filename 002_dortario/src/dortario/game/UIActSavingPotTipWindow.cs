/*
 * Tip popup for the activity saving pot. On awake it wires the close button and fills three images
 * with tip art for the current activity scene, using the numbers 1, 2 and 3. OnDestroy releases
 * nothing.
 */
using ET;
using Dortario.Framework;
using UnityEngine.Events;

namespace Dortario.Game
{
    [UIWindowConfigBinding(135)]
    public class UIActSavingPotTipWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIActSavingPotTipWindow ui;
        
        protected override async ETTask OnAwake()
        {
            ui.CloseBtn.onClick.AddListener(()=> ToCloseWindow());
            var activityIndex = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
            ui.img1.SetSpritePath(ActivityTerrainCfgHelper.GetActSavingPotTipImg(activityIndex, 1));
            ui.img2.SetSpritePath(ActivityTerrainCfgHelper.GetActSavingPotTipImg(activityIndex, 2));
            ui.img3.SetSpritePath(ActivityTerrainCfgHelper.GetActSavingPotTipImg(activityIndex, 3));
        }

        protected override void OnDestroy()
        {
        }
    }
}
