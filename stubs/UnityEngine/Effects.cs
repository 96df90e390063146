// Stand-in for Unity (UnityEngine): ParticleSystem, Animator, Animation and audio — they keep what is set and track play state by the frame clock; nothing is simulated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemShapeType { Sphere, Hemisphere = 2, Cone = 4, Box = 5, Circle = 10, Edge = 12, Rectangle = 18 }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constantMin, constantMax;
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constantMax = constant; }
            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
            public float constant { get => constantMax; set => constantMin = constantMax = value; }
            public float Evaluate(float time) => mode == ParticleSystemCurveMode.TwoConstants ? Mathf.Lerp(constantMin, constantMax, time) : constantMax;
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
        public struct MinMaxGradient
        {
            public Color color, colorMin, colorMax;
            public MinMaxGradient(Color color) { this.color = colorMin = colorMax = color; }
            public MinMaxGradient(Color min, Color max) { color = max; colorMin = min; colorMax = max; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
        public struct Burst
        {
            public float time, repeatInterval, probability;
            public int cycleCount;
            public MinMaxCurve count;
            public Burst(float time, short count) : this(time, (float)count) { }
            public Burst(float time, float count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1; }
            public Burst(float time, MinMaxCurve count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1; }
            public short minCount { get => (short)count.constantMin; set => count.constantMin = value; }
            public short maxCount { get => (short)count.constantMax; set => count.constantMax = value; }
        }
        internal sealed class Data
        {
            public float duration = 5, simulationSpeed = 1;
            public bool loop = true, playOnAwake = true;
            public int maxParticles = 1000;
            public MinMaxCurve startLifetime = 5, startSpeed = 5, startSize = 1, startDelay = 0, startRotation = 0, rateOverTime = 10;
            public MinMaxGradient startColor = Color.white;
            public ParticleSystemSimulationSpace simulationSpace;
            public bool emissionEnabled = true, shapeEnabled = true;
            public List<Burst> bursts = new List<Burst>();
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public float radius = 1, angle = 25, arc = 360;
            public Vector3 scale = Vector3.one, position, rotation;
        }
        internal readonly Data m_Data = new Data();

        public struct MainModule
        {
            readonly Data d;
            internal MainModule(Data d) { this.d = d; }
            public float duration { get => d.duration; set => d.duration = value; }
            public bool loop { get => d.loop; set => d.loop = value; }
            public bool playOnAwake { get => d.playOnAwake; set => d.playOnAwake = value; }
            public int maxParticles { get => d.maxParticles; set => d.maxParticles = value; }
            public float simulationSpeed { get => d.simulationSpeed; set => d.simulationSpeed = value; }
            public MinMaxCurve startLifetime { get => d.startLifetime; set => d.startLifetime = value; }
            public MinMaxCurve startSpeed { get => d.startSpeed; set => d.startSpeed = value; }
            public MinMaxCurve startSize { get => d.startSize; set => d.startSize = value; }
            public MinMaxCurve startDelay { get => d.startDelay; set => d.startDelay = value; }
            public MinMaxCurve startRotation { get => d.startRotation; set => d.startRotation = value; }
            public MinMaxGradient startColor { get => d.startColor; set => d.startColor = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => d.simulationSpace; set => d.simulationSpace = value; }
        }
        public struct EmissionModule
        {
            readonly Data d;
            internal EmissionModule(Data d) { this.d = d; }
            public bool enabled { get => d.emissionEnabled; set => d.emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => d.rateOverTime; set => d.rateOverTime = value; }
            public int burstCount { get => d.bursts.Count; set { while (d.bursts.Count > value) d.bursts.RemoveAt(d.bursts.Count - 1); while (d.bursts.Count < value) d.bursts.Add(new Burst(0, 30f)); } }
            public Burst GetBurst(int index) => d.bursts[index];
            public void SetBurst(int index, Burst burst) => d.bursts[index] = burst;
            public void SetBursts(Burst[] bursts) { d.bursts.Clear(); d.bursts.AddRange(bursts); }
            public int GetBursts(Burst[] bursts) { d.bursts.CopyTo(0, bursts, 0, Math.Min(bursts.Length, d.bursts.Count)); return d.bursts.Count; }
        }
        public struct ShapeModule
        {
            readonly Data d;
            internal ShapeModule(Data d) { this.d = d; }
            public bool enabled { get => d.shapeEnabled; set => d.shapeEnabled = value; }
            public ParticleSystemShapeType shapeType { get => d.shapeType; set => d.shapeType = value; }
            public float radius { get => d.radius; set => d.radius = value; }
            public float angle { get => d.angle; set => d.angle = value; }
            public float arc { get => d.arc; set => d.arc = value; }
            public Vector3 scale { get => d.scale; set => d.scale = value; }
            public Vector3 position { get => d.position; set => d.position = value; }
            public Vector3 rotation { get => d.rotation; set => d.rotation = value; }
        }
        public MainModule main => new MainModule(m_Data);
        public EmissionModule emission => new EmissionModule(m_Data);
        public ShapeModule shape => new ShapeModule(m_Data);

        bool m_Playing, m_Paused;
        float m_StartTime;
        public bool isPlaying => m_Playing && !m_Paused && (m_Data.loop || Time.time - m_StartTime < m_Data.duration);
        public bool isPaused => m_Paused;
        public bool isStopped => !isPlaying && !m_Paused;
        public bool isEmitting => isPlaying && m_Data.emissionEnabled;
        /// <summary>
        /// Always zero, because no particles are ever spawned here; Unity reports the number of
        /// particles that are alive.
        /// </summary>
        public int particleCount => 0;
        public float time { get => m_Playing ? Time.time - m_StartTime : 0; set => m_StartTime = Time.time - value; }
        public float totalTime => time;
        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in Systems(withChildren)) { if (!p.m_Paused) p.m_StartTime = Time.time; p.m_Playing = true; p.m_Paused = false; } }
        public void Stop() => Stop(true);
        /// <summary>
        /// stopBehavior is ignored, while Unity's StopEmittingAndClear also removes the live
        /// particles.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) { foreach (var p in Systems(withChildren)) { p.m_Playing = false; p.m_Paused = false; } }
        public void Pause(bool withChildren = true) { foreach (var p in Systems(withChildren)) if (p.m_Playing) p.m_Paused = true; }
        /// <summary>
        /// Empty, while Unity removes every particle.
        /// </summary>
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true) { foreach (var p in Systems(withChildren)) { p.m_StartTime = Time.time - t; p.m_Paused = true; p.m_Playing = true; } }
        /// <summary>
        /// Empty, while Unity spawns count particles at once.
        /// </summary>
        public void Emit(int count) { }
        /// <summary>
        /// Here this only mirrors isPlaying; Unity stays true as long as any particle is still
        /// alive, even after emission has stopped.
        /// </summary>
        public bool IsAlive(bool withChildren = true) => isPlaying;
    }
    public sealed class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh { get; set; }
        public float sortingFudge { get; set; }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public class Motion : Object { }
    public sealed class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
    }
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public struct AnimatorStateInfo
    {
        internal string m_Name; internal float m_Start, m_Length; internal bool m_Loop;
        public bool IsName(string name) => m_Name == name || (m_Name != null && m_Name.EndsWith("." + name));
        public int shortNameHash => Animator.StringToHash(m_Name ?? "");
        public int fullPathHash => shortNameHash;
        public int nameHash => shortNameHash;
        public float length => m_Length;
        public float normalizedTime => m_Length <= 0 ? 1 : (Time.time - m_Start) / m_Length;
        public float speed => 1;
        public bool loop => m_Loop;
    }

    /// <summary>Keeps parameters and the state last played; a state counts as one second long (there are no clips).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        AnimatorStateInfo m_State;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool keepAnimatorStateOnDisable { get; set; }
        public bool isInitialized => true;
        public int layerCount => 1;
        public bool hasBoundPlayables => false;
        /// <summary>
        /// Uses a simple 17/31 polynomial hash, so the values differ from Unity's StringToHash, and
        /// a hash stored by code that ran under Unity will not match.
        /// </summary>
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
        /// <summary>
        /// An id that matches no stored name becomes a "#"+id key, and Set calls on unknown names
        /// add them without a word, while Unity logs a warning when the controller has no such
        /// parameter.
        /// </summary>
        string Key(int hash) { foreach (var k in m_Params.Keys) if (StringToHash(k) == hash) return k; return "#" + hash; }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            m_State = new AnimatorStateInfo { m_Name = stateName, m_Start = Time.time - (float.IsInfinity(normalizedTime) ? 0 : normalizedTime), m_Length = 1f };
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play("#" + stateNameHash, layer, normalizedTime);
        /// <summary>
        /// The transition duration is ignored, and the state switches at once; Unity blends from
        /// the old state into the new one over that time.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0) => Play(stateName, layer, normalizedTimeOffset);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0) => Play(stateName, layer, fixedTimeOffset);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => m_State;
        /// <summary>
        /// Always true, while Unity checks whether the controller has that state.
        /// </summary>
        public bool HasState(int layerIndex, int stateID) => true;
        public void SetTrigger(string name) => m_Params[name] = true;
        public void SetTrigger(int id) => SetTrigger(Key(id));
        public void ResetTrigger(string name) => m_Params[name] = false;
        public void ResetTrigger(int id) => ResetTrigger(Key(id));
        public void SetBool(string name, bool value) => m_Params[name] = value;
        public void SetBool(int id, bool value) => SetBool(Key(id), value);
        public bool GetBool(string name) => m_Params.TryGetValue(name, out var v) && v is bool b && b;
        public bool GetBool(int id) => GetBool(Key(id));
        public void SetFloat(string name, float value) => m_Params[name] = value;
        public void SetFloat(int id, float value) => SetFloat(Key(id), value);
        public float GetFloat(string name) => m_Params.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public float GetFloat(int id) => GetFloat(Key(id));
        public void SetInteger(string name, int value) => m_Params[name] = value;
        public void SetInteger(int id, int value) => SetInteger(Key(id), value);
        public int GetInteger(string name) => m_Params.TryGetValue(name, out var v) && v is int i ? i : 0;
        public int GetInteger(int id) => GetInteger(Key(id));
        public void Rebind() { m_Params.Clear(); m_State = default; }
        /// <summary>
        /// Empty, while Unity evaluates the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }
    }

    public sealed class Animation : Behaviour
    {
        string m_Playing; float m_Start;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => m_Playing != null && IsPlaying(m_Playing);
        public bool IsPlaying(string name)
        {
            if (m_Playing != name) return false;
            var c = clip;
            return c == null || c.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || Time.time - m_Start < c.length;
        }
        public bool Play() => Play(clip != null ? clip.name : "");
        /// <summary>
        /// Always returns true, even when no clip has that name; Unity returns false when it cannot
        /// play the animation.
        /// </summary>
        public bool Play(string animation) { m_Playing = animation; m_Start = Time.time; return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        public void Stop() => m_Playing = null;
        public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
        public void Rewind() => m_Start = Time.time;
        /// <summary>
        /// Empty, while Unity applies the current animation state to the object.
        /// </summary>
        public void Sample() { }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 2;
        public int frequency { get; set; } = 44100;
        public AudioDataLoadState loadState { get; private set; } = AudioDataLoadState.Loaded;
        public bool LoadAudioData() { loadState = AudioDataLoadState.Loaded; return true; }
        public bool UnloadAudioData() { loadState = AudioDataLoadState.Unloaded; return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
    }
    public class AudioBehaviour : Behaviour { }
    public sealed class AudioSource : AudioBehaviour
    {
        bool m_Playing, m_Paused; float m_Start;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }
        public float time { get => m_Playing ? Time.time - m_Start : 0; set => m_Start = Time.time - value; }
        public bool isPlaying => m_Playing && !m_Paused && (loop || clip == null || Time.time - m_Start < clip.length);
        public void Play() { m_Playing = true; m_Paused = false; m_Start = Time.time; }
        /// <summary>
        /// The delay is ignored, and playback starts at once; Unity delays the start by that many
        /// samples.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); m_Start += delay; }
        /// <summary>
        /// Both PlayOneShot overloads have empty bodies and change no state, while Unity plays the
        /// clip alongside the current one.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() => m_Paused = true;
        public void UnPause() => m_Paused = false;
        /// <summary>
        /// Empty, while Unity creates a temporary object with an AudioSource at that position and
        /// plays the clip there.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1f) { }
    }
    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
