// Stand-in for AssetKits.ParticleImage: a UI particle emitter. Nothing is drawn; a play emits the burst particles, each
// living for a time within the lifetime range, and the finish events follow the frame loop (first particle, every
// particle, last particle, after which the emitter has stopped).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace AssetKits.ParticleImage
{
    public class ParticleImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        readonly SortedDictionary<int, (float time, int count)> m_Bursts = new SortedDictionary<int, (float, int)>();
        readonly List<float> m_Finishes = new List<float>();
        float m_Time;
        int m_Finished;

        public Texture texture { get => m_Texture; set => m_Texture = value; }
        public override Texture mainTexture => m_Texture;
        public Transform attractorTarget { get; set; }
        public ParticleSystem.MinMaxCurve lifetime { get; set; } = new ParticleSystem.MinMaxCurve(1f);
        public UnityEvent onFirstParticleFinish = new UnityEvent();
        public UnityEvent onParticleFinish = new UnityEvent();
        public UnityEvent onLastParticleFinish = new UnityEvent();
        public bool isPlaying { get; private set; }
        public bool isStopped { get; private set; } = true;

        public void SetBurst(int index, float time, int count) => m_Bursts[index] = (time, count);

        /// <summary>Emits the bursts (one particle if none is set); the particles of a burst end spread over the lifetime range.</summary>
        public void Play()
        {
            Clear();
            var bursts = m_Bursts.Count > 0 ? new List<(float, int)>(m_Bursts.Values) : new List<(float, int)> { (0f, 1) };
            var life = lifetime;
            foreach (var (time, count) in bursts)
                for (int i = 0; i < count; i++)
                    m_Finishes.Add(time + Mathf.Lerp(life.constantMin, life.constantMax, count > 1 ? i / (float)(count - 1) : 0));
            m_Finishes.Sort();
            isPlaying = m_Finishes.Count > 0;
            isStopped = !isPlaying;
        }
        public void Stop() { isPlaying = false; isStopped = m_Finished >= m_Finishes.Count; }
        public void Stop(bool stopAndClear) { Stop(); if (stopAndClear) Clear(); }
        public void Clear()
        {
            m_Finishes.Clear();
            m_Time = 0;
            m_Finished = 0;
            isPlaying = false;
            isStopped = true;
        }

        protected virtual void Update()
        {
            if (isStopped) return;
            m_Time += Time.deltaTime;
            while (m_Finished < m_Finishes.Count && m_Finishes[m_Finished] <= m_Time)
            {
                if (m_Finished == 0) onFirstParticleFinish.Invoke();
                onParticleFinish.Invoke();
                if (++m_Finished == m_Finishes.Count)
                {
                    isPlaying = false;
                    isStopped = true;
                    onLastParticleFinish.Invoke();
                }
            }
        }
    }
}
