/*
 * Reads and writes per-terrain main task progress held in a MainTaskData object: the set of
 * completed task IDs and the highest claimed reward box ID. Every method taking a terrainId treats
 * a negative value as the current scene.
 */
using Dortario.PB;
using System.Linq;

public class MainTaskDataService
{
    MainTaskData data;
    public MainTaskDataService(MainTaskData d)
    {
        data = d;
    }

    public bool IsTaskCompleted(int taskID)
    {
        int terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        return IsTaskCompleted(taskID, terrainId);
    }

    public bool IsTaskCompleted(int taskID, int terrainId)
    {
        return data.CompletedTaskDic.GetOrAdd(terrainId).Contains(taskID);
    }

    public void CompleteTask(int taskID, int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        data.CompletedTaskDic.GetOrAdd(terrainId).Add(taskID);
    }

    public int GetCompleteTaskCount(int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        return data.CompletedTaskDic.GetOrAdd(terrainId).Count;
    }

    public int GetLastCompleteTaskID(int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        // Yields the default value when the terrain has no completed tasks.
        return data.CompletedTaskDic.GetOrAdd(terrainId).LastOrDefault();
    }

    public void CollectBox(int rewardedBoxID, int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        // Box IDs must rise per terrain. With 3 stored, 0 or 2 is rejected as out of range, 3 as a
        // repeat, and 5 is stored. With nothing stored the baseline is 0, so the first box must be
        // above 0.
        if (rewardedBoxID == 0 || rewardedBoxID < GetRewardedBoxID(terrainId))
        {
            UnityEngine.Debug.LogError($"rewarded box id is out of range, box id:{rewardedBoxID}");
            return;
        }
        if (rewardedBoxID == GetRewardedBoxID(terrainId))
        {
            UnityEngine.Debug.LogError($"rewarded box is collect repeatedly, box id:{rewardedBoxID}");
            return;
        }
        data.ClaimedRewardBoxdDic[terrainId] = rewardedBoxID;
    }

    public int GetRewardedBoxID(int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        return data.ClaimedRewardBoxdDic.ContainsKey(terrainId) ? data.ClaimedRewardBoxdDic[terrainId] : 0;
    }

    public void ClearTerrainData(int terrainId)
    {
        // Both the completed tasks and the claimed box for the terrain are dropped.
        // MainTaskCtrl.ClearTerrainData also removes the matching statistics.
        data.CompletedTaskDic.Remove(terrainId);
        data.ClaimedRewardBoxdDic.Remove(terrainId);
    }
}
