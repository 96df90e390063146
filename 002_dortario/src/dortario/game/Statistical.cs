/*
 * Keeps a per-terrain breakdown of play time and a count of watched ads, both read from saved
 * data. Awake subscribes to the ad-success event, reads the register time and the ad count, and
 * builds the play-time table. Update rebuilds the table every frame, and ExecuteInEditMode makes
 * this happen in the editor too. OnDestroy removes the listener.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    [ExecuteInEditMode]
    public class Statistical : MonoBehaviour
    {
        private DateTime m_RegisterTime { get; set; }
        private string m_TotalPlayTime { get; set; }
        private int m_TotalAdsCount { get; set; }
        
        /// <summary>
        /// Keyed by scene name. Each rebuild overwrites the entries for terrains 1 to
        /// CurrentTerrainScene and never removes any.
        /// </summary>
        Dictionary<string, string> m_PlayTime = new Dictionary<string, string>();

        public void Awake()
        {
            GameEntity.EventCtrl.AddListener("Event_AD_Watch_Success", OnADWatchSuccess);
            m_RegisterTime = GameEntity.DataCtrl.TerrainData.GetRegisterTime();
            m_TotalAdsCount = GameEntity.DataCtrl.AdData.GetAdTotalCount();
            UpdateTerrainPlayTime();
        }

        public void Update()
        {
            UpdateTerrainPlayTime();
        }

        private void OnDestroy()
        {
            GameEntity.EventCtrl.RemoveListener("Event_AD_Watch_Success", OnADWatchSuccess);
        }

        private void UpdateTerrainPlayTime()
        {
            TimeSpan total = TimeSpan.Zero;
            // The loop bound is inclusive: CurrentTerrainScene 3 visits ids 1, 2 and 3.
            for (int i = 1; i < GameEntity.DataCtrl.TerrainData.CurrentTerrainScene + 1; i++)
            {
                var cfg = TerrainCfgHelper.GetTerrainCfg(i);
                var playTime = GameEntity.DataCtrl.TerrainData.GetPlayTimeByTerrainId(i);
                var str = playTime.Format();
                m_PlayTime[cfg.SceneName] = str;
                total += playTime;
            }

            m_TotalPlayTime = total.Format();
        }

        private void OnADWatchSuccess(BaseEventArgs obj)
        {
            // Re-reads the stored total instead of incrementing, so the value stays equal to the
            // saved count.
            m_TotalAdsCount = GameEntity.DataCtrl.AdData.GetAdTotalCount();
        }
    }
}
