/*
 * Wraps the decoration sub-message of the player save and exposes its Christmas-tree reward flag.
 * It raises Decoration_IsGetChristmasTreeRewardChange only when a set actually changes the stored
 * value, so repeated equal writes stay silent.
 */
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public class DecorationDataService
{
    public DecorationDataService(DecorationData data)
    {
        this.data = data;
    }

    private DecorationData data { get; set; }

    public bool IsGetChristmasTreeReward
    {
        get
        {
            return data.IsGetChristmasTreeReward;
        }
        set
        {
            if (data.IsGetChristmasTreeReward != value)
            {
                data.IsGetChristmasTreeReward = value;

                GameEntity.EventCtrl.TriggerEvent("Decoration_IsGetChristmasTreeRewardChange");
            }
        }
    }
}
