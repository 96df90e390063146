/*
 * Gear instruction window. Each time it is shown it marks the blueprint instructions as opened,
 * and its only button closes it. After it hides, it opens the print convert popup only if
 * GameEntity.Blueprint.AllDirBlueprints has at least one entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Dortario.Framework;
using ET;
using Text = TMPro.TextMeshProUGUI;


[UIWindowConfigBinding((int)UIWindowEnum.WindowID_Gear_Instructions)]
public class UIGearInstructionWindow : UIWindow
{
    [UIViewBinding] private uiUIGearInstructionWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.Button.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {

    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // The flag is set before the window appears, so it is already on even if the player closes
        // the window at once.
        GameEntity.DataCtrl.Blueprint.HasOpenedInstructionFlag = true;
    }

    protected override async ETTask OnAfterHide()
    {
        PrintInfo[] printInfos = GameEntity.Blueprint.AllDirBlueprints;
        // A null or empty array skips the popup, and the window just stays closed.
        if (GameEntity.Blueprint.AllDirBlueprints == null || printInfos.Length == 0)
        {
            return;
        }
        GameEntity.UICtrl.OpenWindow<UIGearPrintConvertPopWindow>();
    }
}
