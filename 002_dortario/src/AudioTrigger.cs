/*
 * Plays a configured sound by id, either as a 3D sound at this object's position or as a 2D sound,
 * and can fire on its own each time the component is enabled.
 */
using UnityEngine;
using Dortario.Framework;

/// <summary>
/// 音效触发器
/// </summary>
[DisallowMultipleComponent]
public class AudioTrigger : MonoBehaviour
{
    [Tooltip("关联的音效Id")] 
    public int bindId = -1;
    
    [Tooltip("是否自动播放")] 
    public bool autoPlay = false;
    
    [Tooltip("是否是2d音效")]
    public bool is2DAudio = false;

    private void Awake()
    {
        
    }

    private void OnEnable()
    {
        // This runs on every enable, so a re-enabled object replays its sound; autoPlay set later
        // through SetParams takes effect only on the next enable.
        if (autoPlay)
        {
            PlayAudio();
        }
    }

    public void SetParams(int audioId, bool autoPlay)
    {
        this.bindId = audioId;
        this.autoPlay = autoPlay;
    }

    public void PlayAudio()
    {
        // An id missing from the audio config returns silently and plays no sound.
        if (!AudioCfgHelper.Contains(bindId))
        {
            return;
        }
        //在当前位置播放3d音效
        if (!is2DAudio)
        {
            GameEntity.AudioCtrl.PlayAudio3D(bindId, transform.position, true);
        }
        //2d音效
        else
        {
            GameEntity.AudioCtrl.PlayAudio2D(bindId);
        }
    }
}
