/*
 * Extends turntable reward rows so their count is computed by GamePropCfgHelper from the reward id
 * and the base count.
 */
using UnityEngine;

namespace Dortario.Game
{
    public static class TurntableCfgExtend
    {
        public static double GetRewardCount(this Data_Turntable_Reward cfg)
        {
            return GamePropCfgHelper.GetAwardPropCount(cfg.RewardId, cfg.RewardCount);
        }
    }
}
