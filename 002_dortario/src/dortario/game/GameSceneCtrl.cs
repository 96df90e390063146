/*
 * Switches the game into terrain scenes and queues callbacks to run when a scene finishes loading.
 * EnterTerrain checks or unlocks the target terrain, updates the last and current scene types and
 * sets IsLoadingScene. It then hands the actual load to whatever handles the CMD_EnterTerrain
 * event. Callbacks are kept per scene type and per string key. InvokeOnFinishLoadAction runs them
 * and then discards them, and that run is also what clears IsLoadingScene.
 */
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    public class GameSceneCtrl : BaseCtrl
    {

        public SceneType? LastSceneType { get; private set; }
        public SceneType? CurSceneType { get; private set; }
        public bool IsLoadingScene { get; private set; }


        /// <summary>
        /// InitCtrl creates a dictionary only for SceneType.Terrain. The Set, Add, Cancel and
        /// Invoke methods index this dictionary directly, so any other scene type throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<SceneType, Dictionary<string, Action>> onFinishLoadActions = new();
        public override void InitCtrl()
        {
            onFinishLoadActions.Add(SceneType.Terrain, new Dictionary<string, Action>());
        }

        public void EnterTerrain(int targetTerrainId, bool isShowLoadTitle = false)
        {
            Debug.Log("进入沙盘");

            //尝试直接解锁活动沙盘
            if (!GameEntity.DataCtrl.TerrainData.IsTerrainUnlock(targetTerrainId))
            {
                // A locked activity terrain is unlocked on the spot. Any other locked terrain is
                // refused with an error log.
                if (ActivityTerrainCfgHelper.IsActivityTerrain(targetTerrainId))
                {
                    GameEntity.DataCtrl.TerrainData.InitTerrainData(targetTerrainId);
                    GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("UnlockTerrain", targetTerrainId));
                }
                else
                {
                    Debug.LogError($"沙盘{targetTerrainId}未解锁");
                    return;
                }
            }


            // Re-entering the terrain already shown in a terrain scene does nothing, so the
            // loading flag is not set again.
            if (GameEntity.DataCtrl.TerrainData.CurrentScene == targetTerrainId && CurSceneType == SceneType.Terrain)
            {
                return;
            }
            IsLoadingScene = true;
            GameEntity.UICtrl.CloseAllWindow();
            LastSceneType = CurSceneType;
            CurSceneType = SceneType.Terrain;
            // This action is added under the default key, so it stacks with any other actions
            // added under that key.
            AddOnFinishLoadAction(CurSceneType.Value, () =>
            {
                IsLoadingScene = false;
            });
            GameEntity.EventCtrl.TriggerEvent(EventArgsTwo<int, bool>.Create("CMD_EnterTerrain", targetTerrainId, isShowLoadTitle));
        }

        public void BackToCurMainTerrain()
        {
            EnterTerrain(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
        }

        public void SetOnFinishLoadAction(SceneType type, Action act, string key)
        {
            var actions = onFinishLoadActions[type];
            if (!actions.ContainsKey(key))
            {
                // An empty delegate seeds a new key. The next line then overwrites it, replacing
                // whatever was queued under that key.
                actions.Add(key, () => { });
            }
            actions[key] = act;
        }

        public void AddOnFinishLoadAction(SceneType type, Action act, string key = "CommonKey")
        {
            var actions = onFinishLoadActions[type];
            if (!actions.ContainsKey(key))
            {
                actions.Add(key, () => { });
            }
            // += combines delegates, so repeated adds under one key all run, in the order they
            // were added.
            actions[key] += act;
        }

        public void CancelOnFinishLoadAction(SceneType type, string key)
        {
            var actions = onFinishLoadActions[type];
            if (actions.ContainsKey(key))
            {
                // Removes every action queued under the key at once.
                actions.Remove(key);
            }
        }

        public void InvokeOnFinishLoadAction(SceneType type)
        {
            var actions = onFinishLoadActions[type];
            try
            {
                // An exception from one action stops the rest of this loop, including later
                // delegates under the same key. Only the exception message is logged.
                foreach (var item in actions.Values)
                {
                    item?.Invoke();
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
            finally
            {
                // The finally block empties the queue even after an exception, so each queued
                // action runs at most once.
                actions.Clear();
            }
        }

    }
}
