/*
 * Holds per-prop check thresholds loaded from config and answers whether a prop's starting value
 * or change amount falls below them. Init fills a static dictionary keyed by prop id. The check
 * methods return true for props missing from the config. For configured props they return true
 * when the value is below the threshold and false otherwise.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public static class PluginCheckCfgHelper
    {
        private static Dictionary<int, Data_PropCheck> _propCheckCfg = new Dictionary<int, Data_PropCheck>();

        public static void Init(Data_PropCheck[] propCheckCfg)
        {
            foreach (var propCheck in propCheckCfg)
            {
                // Uses Dictionary.Add and nothing clears the map, so an id repeated in the array,
                // or already loaded by an earlier Init, throws ArgumentException.
                _propCheckCfg.Add((int)propCheck.id, propCheck);
            }
        }

        public static Dictionary<int, Data_PropCheck> GetAllPropCheckCfg()
        {
            return _propCheckCfg;
        }

        public static bool IsPropNeedCheck(int propId)
        {
            return _propCheckCfg.ContainsKey(propId);
        }

        /// <summary>
        /// Example: with DefaultVal 100, a value of 80 returns true and 100 or more returns false.
        /// </summary>
        public static bool CheckPropInit(int propId, double nowVal)
        {
            if (!_propCheckCfg.TryGetValue(propId, out var propCheck) ||
                nowVal < propCheck.DefaultVal)
                return true;

            return false;
        }

        /// <summary>
        /// Reduces to the delta form. Example: origin 100 and now 150 give a change of 50, which
        /// returns true when ChangeVal is 100.
        /// </summary>
        public static bool CheckPropChange(int propId, double originVal, double nowVal)
        {
            return CheckPropChange(propId, nowVal - originVal);
        }

        /// <summary>
        /// A zero or negative change is below any positive ChangeVal, so it returns true.
        /// </summary>
        public static bool CheckPropChange(int propId, double changeVal)
        {
            if (!_propCheckCfg.TryGetValue(propId, out var propCheck) ||
                changeVal < propCheck.ChangeVal)
                return true;

            return false;
        }
    }
}
