/*
 * Serializable holder for named positions grouped by PositionsType, plus a combat bounding box and
 * a combat check point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Level
{
    [Serializable]
    public class Positions
    {
        public readonly Dictionary<PositionsType, List<(string, Vector3)>> Map = new Dictionary<PositionsType, List<(string, Vector3)>>();
        public Bounds CombatBounds;
        public Vector3 CombatCheck;
        
        /// <summary>
        /// The indexer throws KeyNotFoundException for a type with no entry.
        /// </summary>
        private List<(string, Vector3)> GetPositions(PositionsType type)
        {
            return Map[type];
        }
    }
}
