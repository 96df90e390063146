/*
 * Turns pipe transfer events into milestone score. For each event carrying a double amount, the
 * pipe's Spine animation plays once; when it finishes, the amount is added to the activity
 * milestone score, a floating score item is spawned at the "animPos" child's position, and the
 * skeleton stops. Awake caches the skeleton and that position, which the handler and
 * MilestoneScoreAnim rely on.
 */
using System;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class Pipe : MonoEventBinder
{
    private const string Name_Spine = "start";
    private SkeletonAnimation skeleton;
    Vector3 mileStoneScoreAnimPos;

    private void Awake()
    {
        base.Awake();
        skeleton = GetComponent<SkeletonAnimation>();
        mileStoneScoreAnimPos = transform.Find("animPos").position;
    }

    private void OnDestroy()
    {
        base.OnDestroy();
    }

    [EventBinding("ActivityTerrain6_PipeTransferOre")]
    private void OnPipeTransferOre(BaseEventArgs args)
    {
        // Arguments that are not EventArgsOne<double> are ignored.
        EventArgsOne<double> eventArgs = args as EventArgsOne<double>;
        if (eventArgs != null)
        {
            double ore = eventArgs.param1;
            skeleton.Play(Name_Spine, 0, false).OnComplete((t) =>
            {
                // Score is added only after the animation completes, not when the event arrives.
                GameEntity.ActivityTerrain.AddMilestoneScore(ore);
                MilestoneScoreAnim(ore).Coroutine();
                skeleton.Stop();
            });
        }
    }

    private async ET.ETTask MilestoneScoreAnim(double score)
    {
        var entity = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab",
            target: null,
            leastTime: 1,
            offSet: Vector3.zero,
            followPos: mileStoneScoreAnimPos
        );

        entity.OnShow(true, ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId), score);
    }
}
