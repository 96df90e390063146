/*
 * Shows the battle-failure window. InitView chooses the title and description text IDs from the
 * max-turn flag and stores that flag. After the window hides, only an ordinary failure tries to
 * pop the military helmet push pack and fires the fail-window-close event. If InitView is never
 * called, the flag stays false.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 通用战斗失败
/// </summary>

[UIWindowConfigBinding(609)]
public class UICommonBattleFail : UIWindow
{
    [UIViewBinding]
    private uiUICommonBattleFail ui;


    protected override async ETTask OnAwake()
    {
        
        ui.BtnOne.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }

    private bool isReachMaxTurn;
    public void InitView(bool isReachMaxTurn = false)
    {
        this.isReachMaxTurn = isReachMaxTurn;
        if (isReachMaxTurn)
        {
            ui.Title.SetTextID("Dungeon_13");
            ui.Desc.SetTextID("Dungeon_14");     
            return;
        }

        ui.Title.SetTextID("Tips_37");
        ui.Desc.SetTextID("Tips_38");
    }

    protected override async ETTask OnAfterHide()
    {
        // A max-turn failure skips both the push pack and the close event.
        if(!isReachMaxTurn)
        {
            GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_militaryhelment);
            GameEntity.EventCtrl.TriggerEvent("Battle_BattleFail_WinClose");
        }
    }
}
