using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json;
using DG.Tweening;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;



/// <summary>
/// Starts the income timer once the terrain is in and whenever the system opens or the battle
/// level changes.
/// </summary>
public class BattleAFKIncomeEventCenter: MonoEventBinder
{   
    #region EventRegion
    private bool isCanGet = true;
    #endregion
    
    #region EventProc
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    void OnEnterGame(BaseEventArgs args)
    {
        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Afkincome))
            GameEntity.BattleAFKIncome.AddRewardTimer();
    }
    /// <summary>
    /// Runs on a battle level change, filtered by the AFK income system status binding.
    /// </summary>
    [EventBinding(GameEventDefines.Battle_Lv_Change)]
    [SystemStatusEventBinding(SystemIDEnum.Afkincome)]
    void OnAfkIncomeOpen(BaseEventArgs args)
    {
        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Afkincome))
            GameEntity.BattleAFKIncome.AddRewardTimer();
    }


    #endregion
}
