/*
 * One row of the prop pool popup: it shows a prop's icon and count, and sends taps to where that
 * prop can be bought. UpdatePropInfo must be called first, because it stores the unlock id that
 * OnJumpShop reads again later.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class UITopPropItem : UIElement
{
    [UIViewBinding]
    private uiUITopPropItem ui;
    private ButtonPress jumpBtn;
    private int propUnlockId;

    protected override async ETTask OnAwake()
    {
        // The whole row and the add button both route to OnJumpShop.
        jumpBtn = transform.GetComponent<ButtonPress>();
        jumpBtn.AddListener(OnJumpShop);
        ui.AddBtn.onClick.AddListener(OnJumpShop);
    }

    protected override void OnDestroy()
    {
    }

    public void UpdatePropInfo(int propUnlockId)
    {
        this.propUnlockId = propUnlockId;
        Data_GamePropUnlock unlockCfg = GamePropCfgHelper.GetPropUnlockCfg(propUnlockId);
        ui.PropIcon.SetPropSprite(unlockCfg.PropId, false);
        // Arena tickets are counted from the arena dungeon's ticket pool, not from the backpack.
        if (unlockCfg.PropId == PropsIdEnum.ArenaTicket)
        {
            ui.PropCount.SetCurrencyCountText(DungeonCfgHelper.GetTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID));
        }
        else if (unlockCfg.PropId == PropsIdEnum.SupervisorLevelUpPropLow)
        {
            // This prop's count is floored before display, for example 2.7 shows as 2.
            double propNum = System.Math.Floor(GameEntity.BackpackCtrl.GetPropsCount(unlockCfg.PropId, true));
            ui.PropCount.SetCurrencyCountText(propNum);
        }
        else
        {
            ui.PropCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(unlockCfg.PropId, true));
        }
    }

    private void OnJumpShop()
    {
        Data_GamePropUnlock unlockCfg = GamePropCfgHelper.GetPropUnlockCfg(propUnlockId);
        // Arena tickets skip the store and use the arena's own buy flow.
        if (unlockCfg.PropId == PropsIdEnum.ArenaTicket)
        {
            GameEntity.Arena.OnJumpBuyTicket();
            return;
        }

        // If the store jump fails, a tip using the key "Tips_4" rises from y 600 to 700 over 1
        // second.
        if (!GameEntity.Store.JumpToShop(unlockCfg.JumpProductId))
        {
            GameEntity.TipCtrl.Tip("Tips_4", 600f, 700f, 1f, true);
        }
    }
}
