/*
 * Base reward-ad helper with no real provider. ShowReward counts the request and stores its tag
 * and callbacks. A later RewardSuccess or RewardFail invokes the matching callback, clears it and
 * raises a global ad event. Cached announces that an ad has loaded, and subclasses override
 * readiness, loading and display.
 */
using DG.Tweening;
using Dortario.Framework;

namespace Dortario.Game
{
    public abstract class AdDefaultHelper
    {
        private string _videoTag;
        //视频次数统计
        private int _videoTimes;
        public int VideoTimes => _videoTimes;
        public VideoCallBacks VideoCallBacks;
        public virtual string Name { get; } = "Default";
        
        public virtual void Awake()
        {
            
        }

        public virtual void Cached()
        {
            GameEntity.EventCtrl.TriggerEvent("Event_AD_Is_Loaded");
        }

        public virtual bool IsReadyReward()
        {
            return true;
        }

        public virtual void LoadReward() { }

        public virtual void RewardFail()
        {
            if (VideoCallBacks != null && VideoCallBacks.ShowVideoFail != null)
            {
                VideoCallBacks.ShowVideoFail();
            }
            // The callbacks are cleared after use, so a second result for the same request finds
            // them null and fires nothing.
            VideoCallBacks = null;
            GameEntity.EventCtrl.TriggerEvent("Event_AD_Watch_Fail");
        }

        public virtual void RewardSuccess()
        {
            if (VideoCallBacks != null && VideoCallBacks.ShowVideoSuccess != null)
            {
                VideoCallBacks.ShowVideoSuccess();
            }
            VideoCallBacks = null;
            // Only the success event carries the stored video tag; the failure event is raised
            // without it.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_AD_Watch_Success", _videoTag));
        }

        public virtual void ShowReward(string videoTag, VideoCallBacks callBacks)
        {
            // The count goes up on each request before any result arrives, so views that later
            // fail are included in VideoTimes.
            _videoTimes++;
            _videoTag = videoTag;
            VideoCallBacks = callBacks;
        }

        public virtual void Reload(string msg)
        {
            float timer = 0;
            // Tweens a local float to 0 over 20 seconds and never reads the value, so the only
            // effect is a LoadReward retry after that delay; msg is not used.
            DOTween.To(() =>
            {
                return timer;
            }, x =>
            {
                timer = x;
            }, 0, 20).OnComplete(() =>
            {
                LoadReward();
            });
        }
    }
}
