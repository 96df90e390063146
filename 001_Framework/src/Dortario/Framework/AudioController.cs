// =============================================================================
/// @file        AudioController
/// @brief       单个声音对象
// =============================================================================

//==============================================================================
using DG.Tweening;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// Thin wrapper over one AudioSource: every property and method reads or writes audioSource
    /// directly, so that field must be assigned before any of them is used, and SetPosition moves
    /// this component's transform, which carries the source's position for 3D sound.
    /// </summary>
    public class AudioController : MonoBehaviour
    {
        //播放音效
        public AudioSource audioSource;

        public bool IsPlaying
        {
            get { return audioSource.isPlaying; }
        }

        /// <summary>
        /// 静音
        /// </summary>
        public bool IsMute
        {
            get { return audioSource.mute; }
            set { audioSource.mute = value; }
        }

        /// <summary>
        /// 音量
        /// </summary>
        public float Volume
        {
            get { return audioSource.volume; }
            set { audioSource.volume = value; }
        }

        /// <summary>
        /// 循环播放
        /// </summary>
        public bool IsLoop
        {
            get { return audioSource.loop; }
            set { audioSource.loop = value; }
        }

        public void SetPosition(Vector3 pos)
        {
            transform.position = pos;
        }

        /// <summary>
        /// 是否为3d声音
        /// </summary>
        public void SetSpatialBlend(bool is3D)
        {
            // Unity's spatialBlend runs from 0 (fully 2D) to 1 (fully 3D); only the two ends are
            // used here.
            audioSource.spatialBlend = is3D ? 1 : 0;
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="isMute">静音</param>
        /// <param name="is3D">3d声音</param>
        /// <param name="volume">声音大小</param>
        public void Play(bool isMute, bool is3D, float volume = 1)
        {
            // Mute is set before playback starts, and the volume below overwrites the current
            // level, including a level left by FadeVolume; with the default argument that level is
            // 1.
            IsMute = isMute;
            //同一个声音对象播放时，停止原来播放
            if (IsPlaying)
            {
                Stop();
            }

            audioSource.volume = volume;
            audioSource.Play();
            SetSpatialBlend(is3D);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            audioSource.Stop();
        }

        /// <summary>
        /// 仅用于设置 3D 空间效果的参数
        /// 参考文档：https://docs.unity3d.com/cn/2018.4/Manual/class-AudioSource.html
        /// </summary>
        /// <param name="mode">音频范围的值拉灭曲线，可选线性或者对数模式下降</param>
        /// <param name="minDist">音量开始按照值拉灭模式下降的距离。</param>
        /// <param name="maxDist">设置声音不被远离进一步消减的距离。</param>
        public void Set3DRollOff(AudioRolloffMode mode, float minDist, float maxDist)
        {
            // These settings only shape loudness by distance once spatialBlend is above 0, for
            // example after Play with is3D true.
            audioSource.rolloffMode = mode;
            audioSource.minDistance = minDist;
            audioSource.maxDistance = maxDist;
        }

        //临时Tweener，控制音量使用
        private Tweener tweenVolume;
        /// <summary>
        /// 渐变音量效果
        /// </summary>
        /// <param name="volume">Volume.</param>
        public void FadeVolume(float volume)
        {
            // A fade that is still running is killed first so two tweens never write Volume at
            // once; a finished tween is simply replaced.
            if (null != tweenVolume)
            {
                if (tweenVolume.IsPlaying())
                {
                    tweenVolume.Kill();
                }
            }
            // Tweens Volume from its current value to the target over 0.5 seconds through the
            // property's getter and setter, so fading from 1 to 0 goes silent after half a second.
            tweenVolume = DOTween.To(() => Volume, r => Volume = r, volume, 0.5f);
        }
    }
}
