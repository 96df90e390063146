/*
 * Shows arena tickets as current count over daily natural cap. The text is redrawn on any ticket
 * change, consume or recover event, and the button jumps to ticket buying.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

partial class UIMainTopArenaItem : UIElement
{
    private void UpdateView()
    {
        // For example, 3 tickets with a daily cap of 5 shows "3/5".
        ui.ticketCountTxt.SetText($"{DungeonCfgHelper.GetTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID)}/{DungeonCfgHelper.GetDailyNaturalTicketUplimit(ArenaCfgHelper.ARENA_DUNGEON_ID)}");
    }

    private void OnClickBtn()
    {
        GameEntity.Arena.OnJumpBuyTicket();
    }
    
    /// <summary>
    /// The cast yields null if the bound transform is not a RectTransform.
    /// </summary>
    public RectTransform GetRectTransform()
    {
        return ui.transform as RectTransform;
    }

    #region = Message Handling ===================================
    
    [EventBinding("Event_ArenaTicket_Change")]
    [EventBinding("DungeonTicketConsume")]
    [EventBinding("DungeonTicketRecover")]
    private void OnTicketChange(BaseEventArgs args)
    {
        UpdateView();
    }
    
    #endregion
}
