/*
 * Detects a sped-up clock by comparing frame time summed in OnUpdate with wall time from
 * GameEntity.DateTime. After each 30 summed seconds it measures the real span since the previous
 * check. If that span is under 80% of the interval, it reports a TimeSpeedError violation and
 * shows the speed error.
 */
using System;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class GameSpeedHelper
    {
        private const int CHECK_INTERVAL = 30; //30秒检查一次

        private float _checkSpeedIntervalAdd;
        private GuardDateTime _checkTime = DateTime.Now;

        public GameSpeedHelper()
        {
            _checkTime = new GuardDateTime(GameEntity.DateTime.Now);
        }

        public void OnUpdate(float dt)
        {
            CheckGameSpeedPlug(dt);
        }

        private void CheckGameSpeedPlug(float dt)
        {
            _checkSpeedIntervalAdd += dt;
            if (_checkSpeedIntervalAdd < CHECK_INTERVAL)
                return;

            // Resetting to zero drops any overshoot past 30, and the ratio below still divides by
            // CHECK_INTERVAL rather than by the summed dt.
            _checkSpeedIntervalAdd = 0;

            var elapsed = GameEntity.DateTime.Now - _checkTime; //实际过了的时间
            _checkTime = GameEntity.DateTime.Now;

            // Example: 30 summed seconds against 20 real seconds gives 20 / 30 ≈ 0.67, which is
            // below 0.8, so the violation is sent with 20. With 25 real seconds the ratio is 0.83
            // and the check passes.
            if (elapsed.TotalSeconds / CHECK_INTERVAL < 0.8f)
            {
                GameEntity.PluginCheck.SendViolation(ViolationType.TimeSpeedError, (long)elapsed.TotalSeconds);
                GameEntity.PluginCheck.ShowSpeedError();
            }
        }
    }
}
