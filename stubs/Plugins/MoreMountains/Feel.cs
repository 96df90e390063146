// Stand-in for Feel (MoreMountains.Feedbacks): MMF_Player plays its feedbacks on the frame loop, then fires OnComplete.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MoreMountains.Feedbacks
{
    public class MMFeedbacksEvents
    {
        public UnityEvent OnPlay = new UnityEvent();
        public UnityEvent OnComplete = new UnityEvent();
    }

    public class MMFeedbacks : MonoBehaviour
    {
        public enum Directions { TopToBottom, BottomToTop }
        public Directions Direction = Directions.TopToBottom;
        public readonly MMFeedbacksEvents Events = new MMFeedbacksEvents();
    }

    public abstract class MMF_Feedback
    {
        public MMF_Player Owner { get; internal set; }
        public virtual float FeedbackDuration => 0;
        /// <summary>Shows the feedback at <paramref name="progress"/> (0..1) of its run.</summary>
        internal abstract void Apply(float progress, bool forward);
    }

    /// <summary>Scales its target from 0 to 1 (played top to bottom) or from 1 to 0 (bottom to top).</summary>
    public class MMF_Scale : MMF_Feedback
    {
        public Transform AnimateScaleTarget;
        public float AnimateScaleDuration = 0.2f;
        public override float FeedbackDuration => AnimateScaleDuration;

        internal override void Apply(float progress, bool forward)
        {
            if (AnimateScaleTarget == null) return;
            float s = forward ? progress : 1 - progress;
            AnimateScaleTarget.localScale = new Vector3(s, s, s);
        }
    }

    public class MMF_Player : MMFeedbacks
    {
        /// <summary>The feedbacks set in the prefab (missing art: empty until one is asked for).</summary>
        public readonly List<MMF_Feedback> FeedbacksList = new List<MMF_Feedback>();
        float _time = -1, _duration;
        bool _forward;

        public bool IsPlaying => _time >= 0;

        /// <summary>The first feedback of this type; the prefab's list is missing, so one is added when there is none.</summary>
        public T GetFeedbackOfType<T>() where T : MMF_Feedback, new()
        {
            foreach (var f in FeedbacksList) if (f is T t) return t;
            var made = new T { Owner = this };
            FeedbacksList.Add(made);
            return made;
        }

        public void Initialization()
        {
            foreach (var f in FeedbacksList) f.Owner = this;
        }

        public void PlayFeedbacks()
        {
            _forward = Direction == Directions.TopToBottom;
            _duration = 0;
            foreach (var f in FeedbacksList) _duration = Mathf.Max(_duration, f.FeedbackDuration);
            _time = 0;
            Events.OnPlay.Invoke();
            Step(0);
        }

        void Update() { if (_time >= 0) Step(Time.deltaTime); }

        void Step(float dt)
        {
            _time += dt;
            foreach (var f in FeedbacksList)
                f.Apply(f.FeedbackDuration <= 0 ? 1 : Mathf.Clamp01(_time / f.FeedbackDuration), _forward);
            if (_time < _duration) return;
            _time = -1;
            Events.OnComplete.Invoke();
        }
    }
}
