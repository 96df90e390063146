/*
 * Registers slot machine conditions 1 to 4 as int predicates: activity-terrain start minutes at
 * least the first value, the first value as an achievable task, a current-scene device's level at
 * least the second value, and activity-terrain phase at least the first value.
 */
using System.Data.SqlTypes;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SlotMachineCheckerHelper : CheckerHelperBase
{
    public override void InitCheckers()
    {
        AddChecker(1, (openhours, _, __) => GameEntity.ActivityTerrain.GetStartMinutes() >= openhours);
        AddChecker(2, (taskId, _, __) => MainTaskCfgHelper.IsActTaskAchievable(taskId));
        AddChecker(3, (int deviceId, int needReachLv, int _) => GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.DataCtrl.TerrainData.CurrentScene,deviceId) >= needReachLv);
        AddChecker(4, (int phase, int _, int __) => GameEntity.ActivityTerrain.GetCurPhase() >= phase);
    }
}
