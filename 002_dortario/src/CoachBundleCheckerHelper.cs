/*
 * Registers the three numbered checkers that CheckByType reaches through the int value of a check
 * type; each takes up to three int arguments and returns whether its condition holds.
 */
using UnityEngine;

/*  检查器的ID不可修改，因为策划配置用的是这里的id，不需要和枚举的名字相同，只需要ID相同，要从1开始连续，用来区分教官礼包什么时候可以触发 */
public class CoachBundleCheckerHelper : CheckerHelperBase
{
    public override void InitCheckers()
    {
        AddChecker(1, (int openMinutes, int _, int _) =>
        {
            return GameEntity.ActivityTerrain.GetStartMinutes() >= openMinutes;
        });

        AddChecker(2, (int phase, int _, int _) =>
        {
            return GameEntity.ActivityTerrain.GetCurPhase() >= phase;
        });

        AddChecker(3, (int deviceId, int needReachLv, int _) =>
        {
            return GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.DataCtrl.TerrainData.CurrentScene, deviceId) >= needReachLv;
        });
    }
}
