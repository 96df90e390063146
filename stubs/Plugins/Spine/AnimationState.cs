// Stand-in for the Spine runtime (spine-csharp): AnimationState and TrackEntry. Tracks play their animation's
// duration in time given by Update, fire its events halfway, then Complete (each loop), and End when replaced or cleared.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationStateData
    {
        public SkeletonData SkeletonData { get; }
        public float DefaultMix { get; set; }
        readonly Dictionary<(string, string), float> _mixes = new Dictionary<(string, string), float>();
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public void SetMix(string fromName, string toName, float duration) => _mixes[(fromName, toName)] = duration;
        public float GetMix(Animation from, Animation to) => from != null && to != null && _mixes.TryGetValue((from.Name, to.Name), out var d) ? d : DefaultMix;
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1;
        public float MixDuration { get; set; }
        public TrackEntry Next { get; internal set; }
        public float AnimationEnd => Animation?.Duration ?? 0;
        public bool IsComplete => TrackTime >= AnimationEnd;

        public event AnimationState.TrackEntryDelegate Start, End, Complete;
        public event AnimationState.TrackEntryEventDelegate Event;

        internal bool started;
        internal int completions;

        internal void OnStart() { Start?.Invoke(this); }
        internal void OnEnd() { End?.Invoke(this); }
        internal void OnComplete() { Complete?.Invoke(this); }
        internal void OnEvent(Event e) { Event?.Invoke(this, e); }
        public override string ToString() => Animation?.Name ?? "<none>";
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        static readonly Animation EmptyAnimation = new Animation("<empty>", 0);

        public event TrackEntryDelegate Start, End, Complete;
        public event TrackEntryEventDelegate Event;

        public AnimationStateData Data { get; }
        public float TimeScale { get; set; } = 1;
        public ExposedList<TrackEntry> Tracks { get; } = new ExposedList<TrackEntry>();

        public AnimationState(AnimationStateData data) { Data = data ?? throw new ArgumentNullException(nameof(data)); }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < Tracks.Count ? Tracks[trackIndex] : null;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            return SetAnimation(trackIndex, animation, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            var entry = NewEntry(trackIndex, animation, loop);
            entry.MixDuration = Data.GetMix(GetCurrent(trackIndex)?.Animation, animation);
            Replace(trackIndex, entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
            => AddAnimation(trackIndex, Data.SkeletonData.FindAnimation(animationName), loop, delay);

        /// <summary>Queues the animation after the last one on the track; a delay of 0 or less counts from that one's end.</summary>
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            var last = GetCurrent(trackIndex);
            if (last == null) { var e = SetAnimation(trackIndex, animation, loop); e.Delay = Math.Max(0, delay); e.TrackTime = -e.Delay; return e; }
            while (last.Next != null) last = last.Next;
            var entry = NewEntry(trackIndex, animation, loop);
            // A delay of 0 or less adds the last entry's whole duration and subtracts no mix time;
            // Spine also takes off the mix duration and, for a looping entry, counts from the end
            // of its current loop.
            entry.Delay = delay > 0 ? delay : Math.Max(0, last.AnimationEnd + delay);
            entry.MixDuration = Data.GetMix(last.Animation, animation);
            last.Next = entry;
            return entry;
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            var entry = SetAnimation(trackIndex, EmptyAnimation, false);
            entry.MixDuration = mixDuration;
            return entry;
        }

        public void ClearTrack(int trackIndex) => Replace(trackIndex, null);

        public void ClearTracks()
        {
            for (int i = 0; i < Tracks.Count; i++) ClearTrack(i);
            Tracks.Clear();
        }

        TrackEntry NewEntry(int trackIndex, Animation animation, bool loop)
            => new TrackEntry { Animation = animation ?? throw new ArgumentNullException(nameof(animation)), TrackIndex = trackIndex, Loop = loop };

        void Replace(int trackIndex, TrackEntry entry)
        {
            while (Tracks.Count <= trackIndex) Tracks.Add(null);
            var old = Tracks[trackIndex];
            Tracks[trackIndex] = entry;
            if (old != null)
            {
                // The replaced entry ends at once with no crossfade; in Spine it gets Interrupt,
                // keeps mixing out over the new entry's MixDuration, and only then gets End.
                if (old.started) FireEnd(old);
                // Queued entries that never started get End here; Spine gives them Dispose
                // instead.
                for (var n = old.Next; n != null; n = n.Next) FireEnd(n);
            }
        }

        internal void FireEnd(TrackEntry e) { e.OnEnd(); End?.Invoke(e); }

        /// <summary>Advances every track by <paramref name="delta"/> seconds (times the state's and the entry's time scale).</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < Tracks.Count; i++)
            {
                var entry = Tracks[i];
                if (entry == null) continue;
                // Start fires on the first Update after the entry is set; Spine fires it before
                // SetAnimation returns.
                if (!entry.started) { entry.started = true; entry.OnStart(); Start?.Invoke(entry); if (Tracks[i] != entry) continue; }
                float end = entry.AnimationEnd, before = entry.TrackTime;
                entry.TrackTime += delta * entry.TimeScale;
                if (!FireEvents(entry, before, end, i)) continue;
                int completions = end <= 0 ? (entry.TrackTime >= 0 ? 1 : 0) : (int)(entry.TrackTime / end);
                if (!entry.Loop) completions = Math.Min(completions, 1);
                while (entry.completions < completions && Tracks[i] == entry)
                {
                    entry.completions++;
                    entry.OnComplete();
                    Complete?.Invoke(entry);
                }
                if (Tracks[i] != entry) continue;
                var next = entry.Next;
                if (next != null && entry.TrackTime >= next.Delay)
                {
                    float over = entry.TrackTime - next.Delay;
                    entry.Next = null;
                    Replace(i, next);
                    next.started = true;
                    next.OnStart();
                    Start?.Invoke(next);
                    if (Tracks[i] == next) next.TrackTime = over * next.TimeScale;
                }
            }
        }

        /// <summary>Fires the placeholder's events keyed halfway through each play of the animation that the track passed; false if a handler replaced the entry.</summary>
        bool FireEvents(TrackEntry entry, float before, float end, int i)
        {
            if (end <= 0) return true;
            int Passed(float t) => t < end / 2 ? 0 : entry.Loop ? (int)((t - end / 2) / end) + 1 : 1;
            for (int n = Passed(entry.TrackTime) - Passed(before); n > 0; n--)
                foreach (var name in SkeletonData.PlaceholderEvents)
                {
                    if (SkeletonData.PlaceholderEventAnimations.TryGetValue(name, out var keyedIn) && (entry.Loop || Array.IndexOf(keyedIn, entry.Animation.Name) < 0)) continue;
                    var e = new Event(end / 2, Data.SkeletonData.FindEvent(name));
                    entry.OnEvent(e);
                    Event?.Invoke(entry, e);
                    if (Tracks[i] != entry) return false;
                }
            return true;
        }

        /// <summary>Poses the skeleton; the placeholder art has no keys, so there is nothing to set.</summary>
        public bool Apply(Skeleton skeleton) => skeleton != null;
    }
}
