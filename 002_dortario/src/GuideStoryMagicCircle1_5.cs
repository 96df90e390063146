/*
 * Drives the Spine animation and collider of the Story1-5 magic circle. Awake disables the
 * collider and loops "complete" if Story1_5_2 is already done, otherwise "break". While the circle
 * is enabled, guide events turn the collider on after guide Story1-5_5 and switch to the looping
 * "complete" once group 1052 finishes. PlayChangeAnim plays "change" once, then checks the guide
 * and runs the caller's callback.
 */
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;

public class GuideStoryMagicCircle1_5 : MonoBehaviour
{
    private BoxCollider2D boxCollider;
    private SkeletonAnimation skeletonAnimation;
    
    private void Awake()
    {
        // The collider starts off, so the circle can't be clicked until guide Story1-5_5 finishes
        // (see OnFinishGuide).
        boxCollider = GetComponent<BoxCollider2D>();
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        skeletonAnimation = GetComponent<SkeletonAnimation>();

        var animName = GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_5_2) ? "complete" : "break";

        if (skeletonAnimation != null)
        {
            skeletonAnimation.Play(animName, 0, true);
        }
    }

    private void OnEnable()
    {
        // Handlers are registered only while the object is enabled, so guide events raised while
        // it is inactive are not seen here.
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGuide", OnFinishGuide);
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGroup", OnFinishGroup);
    }

    private void OnDisable()
    {
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGuide", OnFinishGuide);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGroup", OnFinishGroup);
    }

    public void PlayChangeAnim(System.Action callback)
    {
        // Requires both components found in Awake. The collider is switched off so the circle
        // takes no clicks during the one-shot "change".
        boxCollider.enabled = false;
        var track = skeletonAnimation.Play("change", 0, false);
        // The guide check and the callback wait for the non-looping "change" track to complete, so
        // callers such as ShowBox run after the animation.
        track.OnComplete(t =>
        {
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
            
            callback?.Invoke();
        });
    }

    private void OnFinishGuide(BaseEventArgs args)
    {
        string guideID = (args as EventArgsOne<string>).param1;
        // Only the end of Story1-5_5 makes the circle clickable; every other guide ID is ignored.
        if (guideID != "Story1-5_5")
        {
            return;
        }
        
        if(boxCollider!=null)boxCollider.enabled = true;
    }
    
    private void OnFinishGroup(BaseEventArgs args)
    {
        int groupId = (args as EventArgsOne<int>).param1;

        // Only group 1052 finishing switches the circle to its looping "complete" state.
        if (groupId != 1052)
        {
            return;
        }
        
        if (skeletonAnimation != null)
        {
            skeletonAnimation.Play("complete", 0, true);
        }
    }
}
