/*
 * Loads an external behavior asset by path for a behavior tree without blocking the caller, then
 * initializes and enables the tree once loading finishes.
 */
using ET;
using Dortario.Framework;

//================行为树行为相关==============
public static class BehaviorTreeExtension
{
    public static void SetExternalBehavior(this BehaviorDesigner.Runtime.BehaviorTree behaviorTree, string path)
    {
        if (null == behaviorTree || string.IsNullOrEmpty(path))
        {
            return;
        }
        LoadExternalBehavior().Coroutine();

        async ETTask LoadExternalBehavior()
        {
            // The load is tied to the tree under the key "ExternalBehavior"; the tree is left
            // unchanged until this await completes.
            var reference = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<BehaviorDesigner.Runtime.ExternalBehavior>(path, behaviorTree, "ExternalBehavior");
            behaviorTree.ExternalBehavior = reference;
            behaviorTree.ExternalBehavior.Init();
            behaviorTree.EnableBehavior();
        }
    }
}
