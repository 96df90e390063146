/*
 * Shows a dungeon's change instructions. InitView records the dungeon id and loads the ticket
 * image, the changed-content image and the description text from the dungeon config. The button
 * closes the window, and any hide marks the instructions as opened for that dungeon through the
 * dungeon data service.
 */
using Dortario.Framework;
using Dortario.Game;
using ET;
using UnityEngine;

[UIWindowConfigBinding(194)]
public class DungeonChangeInstructionWindow : UIWindow
{
    [UIViewBinding]
    private uiDungeonChangeInstructionWindow ui;

    private int currentDungeonID;

    private static DungeonDataService dataService => GameEntity.DataCtrl.Dungeon;

    protected override async ETTask OnAwake()
    {
        ui.Button.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {

    }

    protected override ETTask OnBeforeHide()
    {
        dataService.SetOpenedInstructionFlag(currentDungeonID,true);
        return base.OnBeforeHide();
    }

    public void InitView(int dungeonID)
    {
        currentDungeonID = dungeonID;

        Data_Dungeon cfg = DungeonCfgHelper.GetDungeonCfg(currentDungeonID);
        ui.Ticket.SetSpritePath(cfg.IconPath);
        ui.AfterChange.SetSpritePath(cfg.ContentPath);
        ui.ChangeDescription_MyText.SetTextID(cfg.ContentDescription);
    }
}
