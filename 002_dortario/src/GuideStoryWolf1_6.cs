/*
 * Controls the group of characters under this object during the Node1_6 guide. It deactivates at
 * once if that group is complete or guides are skipped. Otherwise it disables a child collider and
 * listens for guide group events. Starting Node1_6_AddEmoji gives every direct child a crying
 * "Help" bubble. Starting Node1_6 gives each one a smile bubble 2 seconds later. Finishing Node1_6
 * deactivates the object.
 */
using UnityEngine;
using Dortario.Framework;
using ET;

public class GuideStoryWolf1_6 : MonoBehaviour
{
    private BoxCollider2D boxCollider;
    private void Awake()
    {
        if (GameEntity.DataCtrl.Guide.IsGroupComplete((int)GuideGroup.Node1_6) || GameEntity.GuideCtrl.IsJumpGuide)
        {
            gameObject.SetActive(false);
            return;
        }

        // Only the first BoxCollider2D found on this object or its children is disabled.
        boxCollider = GetComponentInChildren<BoxCollider2D>();
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }
        GameEntity.EventCtrl.AddListener("Event_Guide_StartGroup", OnStartGuideGroup);
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGroup", OnFinishGroup);
    }

    /// <summary>
    /// Runs when OnFinishGroup deactivates the object, so that deactivation also unsubscribes both
    /// listeners.
    /// </summary>
    private void OnDisable()
    {
        GameEntity.EventCtrl.RemoveListener("Event_Guide_StartGroup", OnStartGuideGroup);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGroup", OnFinishGroup);
    }

    private void OnStartGuideGroup(BaseEventArgs args)
    {
        int _type = (args as EventArgsOne<int>).param1;
        if (_type == (int)GuideGroup.Node1_6_AddEmoji)
        {
            int _childCount = transform.childCount;
            for (int _i = 0; _i < _childCount; ++_i)
            {
                ShowEmojiCry(transform.GetChild(_i)).Coroutine();
            }
        }
        else if (_type == (int)GuideGroup.Node1_6)
        {
            // The child count is read when the timer fires, so it covers whichever children exist
            // after the 2 s delay.
            GameEntity.TimerCtrl.Delay(2f, () =>
            {
                int _childCount = transform.childCount;
                for (int _i = 0; _i < _childCount; ++_i)
                {
                    ShowEmojiSmile(transform.GetChild(_i)).Coroutine();
                }
            },true);
        }
    }

    private void OnFinishGroup(BaseEventArgs args)
    {
        int _type = (args as EventArgsOne<int>).param1;
        if (_type != (int)GuideGroup.Node1_6)
        {
            return;
        }
        gameObject.SetActive(false);
    }

    private async ETTask ShowEmojiCry(Transform parent)
    {
        // The inner await loads a bubble 1 unit above the child, and the outer await then waits
        // for its 2 s "Help" cry display.
        await (await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<SayItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/SayItem.prefab", parent, float.MaxValue, new Vector3(0f, 1f, 0), default(Vector3), "Default")).OnShow(
            "Help", 2f, EmojiType.Cry);
    }

    private async ETTask ShowEmojiSmile(Transform parent)
    {
        await (await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<SayItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/SayItem.prefab", parent, float.MaxValue, new Vector3(0f, 1f, 0), default(Vector3), "Default")).OnShow(
            EmojiType.Smile, 2f);
    }
}
