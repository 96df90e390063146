/*
 * Shows one pooled Christmas tree on the current terrain and grants a weighted random reward from
 * it, recording the claim in the decoration data service. CreateChristmasTree keeps at most one
 * instance and releases it if the terrain changed during the async load. Dispose returns the tree
 * to the pool, and ResetChristmasTreeRewardState clears the claim flag.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using ET;

public class DecorationCtrl : BaseCtrl
{
    private ChristmasTree christmasTree;

    public override void InitCtrl()
    {

    }

    public async ETTask CreateChristmasTree(Vector3 spawnPosition)
    {
        //防止创建2次产生问题
        if(christmasTree != null)
        {
            return;
        }

        // The terrain id is captured before the await and compared after it, so a tree loaded for
        // one terrain is never shown on another.
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        
        christmasTree= await GameEntity.GameObjectPool.Show<ChristmasTree>("Assets/ResBundles/Prefabs/Decoration/ChristmasTree.prefab");

        if(tempId==GameEntity.Terrain.CurrentTerrainId)
        {
            christmasTree.OnShow(spawnPosition);
        }
        else
        {
            // The terrain changed during the load, so the object goes back to the pool and the
            // field is cleared.
            GameEntity.GameObjectPool.Release(christmasTree);
            christmasTree = null;
        }
        
    }

    public void Dispose()
    {
        if(christmasTree != null)
        {
            GameEntity.GameObjectPool.Release(christmasTree);
            christmasTree = null;
        }
    }

    public bool IsUnlockChristmasTree()
    {
        return GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ChristmasTreeDecoration, true) > 0;
    }

    public void GetChristmasTreeReward()
    {
        int[] weights = ChristmasCfgHelper.Const.ChristmasTreeRewardWeight;
        int[] rewardIds = ChristmasCfgHelper.Const.ChristmasTreeRewardIds;
        int[] rewardNums = ChristmasCfgHelper.Const.ChristmasTreeRewardNums;

        // idx selects the same position in the parallel id and count arrays, so all three config
        // arrays need matching lengths.
        int idx = RandomUtils.GetRandomIndexOfWeights(weights);
        BaseRewardItem.CreateByRewardId(rewardIds[idx], rewardNums[idx]).RewardGet();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
        {
            // A second reward item is built from the same id and count for display only; the grant
            // already happened above.
            win.InitView(BaseRewardItem.CreateByRewardId(rewardIds[idx], rewardNums[idx]));
        });

        // The flag is set after the grant and the window; DecorationDataService raises its change
        // event only if the value actually changes.
        GameEntity.DataCtrl.Decoration.IsGetChristmasTreeReward = true;
    }

    public void ResetChristmasTreeRewardState()
    {
        GameEntity.DataCtrl.Decoration.IsGetChristmasTreeReward = false;
    }

}
