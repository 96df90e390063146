/*
 * Shows the battle turn counter as a localized label followed by turn/max, updated by ResetUI or
 * by turn-change events.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

public class UIBattleTurnItem : UIElement
{
    [UIViewBinding]
    private uiUIBattleTurnItem ui;
    /// <summary>
    /// Set by SetTurnLimit and read only by ResetUI; it stays 0 until SetTurnLimit is called.
    /// </summary>
    private int turnLimit = 0;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void SetTurnLimit(int turnLimit)
    {
        this.turnLimit = turnLimit;
    }

    /// <summary>
    /// Shows turn 1 against the stored limit; for example, a limit of 20 displays the label
    /// followed by 1/20.
    /// </summary>
    public void ResetUI()
    {
        UpdateUI(1, turnLimit);
    }

    public void UpdateUI(int turn, int maxTurn)
    {
        string turnStr = GameEntity.LanguageCtrl.GetById("Common_90");
        ui.txtTurn.SetText($"{turnStr} {turn}/{maxTurn}");
    }

    #region Event

    /// <summary>
    /// The event's first int is the current turn and its second is the maximum turn.
    /// </summary>
    [EventBinding("Battle_Turn_Change")]
    private void OnTurnChange(BaseEventArgs args)
    {
        if (args is EventArgsTwo<int, int> eventArgs)
        {
            int turn = eventArgs.param1;
            int maxTurn = eventArgs.param2;
            UpdateUI(turn, maxTurn);
        }
    }

    #endregion
}
