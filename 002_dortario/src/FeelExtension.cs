/*
 * Plays a Feel feedback player forward or backward, with an optional callback when it completes.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class FeelExtension
{
    public static void PlayForward(this MMF_Player mmfPlayer, System.Action onComplete=null)
    {
        mmfPlayer.Direction = MMFeedbacks.Directions.TopToBottom;
        // After firing, this removes every OnComplete listener, including any added elsewhere, so
        // each call's callback runs once and callbacks do not pile up across plays.
        mmfPlayer.Events.OnComplete.AddListener(() =>
        {
            onComplete?.Invoke();
            mmfPlayer.Events.OnComplete.RemoveAllListeners();
        });
        mmfPlayer.PlayFeedbacks();
        
    }
    public static void PlayBackward(this MMF_Player mmfPlayer ,System.Action onComplete = null)
    {
        mmfPlayer.Direction = MMFeedbacks.Directions.BottomToTop;
        mmfPlayer.Events.OnComplete.AddListener(() =>
        {
            onComplete?.Invoke();
            mmfPlayer.Events.OnComplete.RemoveAllListeners();
        });
        mmfPlayer.PlayFeedbacks();
    }
   
}
