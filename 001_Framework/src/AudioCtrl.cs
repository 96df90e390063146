/*
 * Manages game audio from a BaseCtrl component. It holds config records keyed by id, pooled
 * players for 2D and 3D sounds, one player per background track, and mute flags saved in
 * PlayerPrefs. InitAudioCfgs must run before any play call, because every play path looks the id
 * up in m_Cfg. CreateNewAudio makes players on demand by instantiating the configured resource
 * under this object's transform, and the players are then kept and reused. Mute changes are saved
 * and pushed to existing players, and new sounds read AudioIsMute or BgmIsMute when they start.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class AudioCtrl : BaseCtrl
{
    /// <summary>
    /// Config records by id, filled by InitAudioCfgs and read by every play path and by
    /// CreateNewAudio.
    /// </summary>
    private Dictionary<int, AudioCfgData> m_Cfg = new Dictionary<int, AudioCfgData>();

    /// <summary>
    /// One player per background track id. Players stay here after stopping and are replayed by a
    /// later PlayBGM.
    /// </summary>
    private Dictionary<int, AudioController> m_BgmPool = new Dictionary<int, AudioController>();

    /// <summary>
    /// Per-id lists of players. New players are only created while a list is shorter than the
    /// config's maxCount.
    /// </summary>
    private MyDictionaryList<int, AudioController> m_Audio2dPool = new MyDictionaryList<int, AudioController>();

    private MyDictionaryList<int, AudioController> m_Audio3dPool = new MyDictionaryList<int, AudioController>();

    /// <summary>
    /// Id of the track last started by PlayBGM. StopBGM sets it to -1.
    /// </summary>
    public int PlayingBGM { get; private set; }

    public const string SAVEKEY_AUDIO = "SAVEKEY_AUDIO";

    public const string SAVEKEY_BGM = "SAVEKEY_BGM";

    public bool AudioIsMute;

    public bool BgmIsMute;
    public void Awake()
    {
        // Flags are stored as 0/1 ints. A missing key reads as 0, so sound starts unmuted.
        AudioIsMute = Convert.ToBoolean(PlayerPrefs.GetInt(SAVEKEY_AUDIO, 0));
        BgmIsMute = Convert.ToBoolean(PlayerPrefs.GetInt(SAVEKEY_BGM, 0));
    }

    public void InitAudioCfgs(AudioCfgData[] cfgList)
    {
        foreach (var one in cfgList)
        {
            if (m_Cfg.ContainsKey(one.id))
            {
                // Duplicate ids are logged and skipped, so the first record for an id is kept.
                Debug.LogWarning("Warning: Same Audio Cfg id:" + one.id);
                continue;
            }

            m_Cfg.Add(one.id, one);
        }
    }

    public void PlayAudio(int audioID, bool is3D = false, Vector3 posIn3D = default)
    {
        // Fire-and-forget: the task runs via Coroutine and the returned controller is discarded.
        PlayAudioAsync(audioID, is3D, posIn3D).Coroutine();
    }

    /// <summary>
    /// Plays at a world position; is3D false plays it as a 2D sound instead.
    /// </summary>
    public void PlayAudio3D(int audioID, Vector3 pos, bool is3D)
    {
        PlayAudio(audioID, is3D, pos);
    }

    public async ETTask<AudioController> PlayAudioAsync(int audioID, bool is3D, Vector3 posIn3D = default)
    {
        if (!m_Cfg.ContainsKey(audioID))
        {
            Debug.LogError(string.Format("Error cannot find audio cfg by id:{0}", audioID));
            return null;
        }

        // 2D and 3D players live in separate pools, so one id can have players of both kinds.
        var curPool = is3D ? m_Audio3dPool : m_Audio2dPool;
        var poolList = curPool.GetOrAutoAdd(audioID);
        AudioController controller = null;
        // Uses the first idle player in the list, if there is one.
        for (int i = 0; i < poolList.Count; i++)
        {
            if (!poolList[i].IsPlaying)
            {
                controller = poolList[i];
                break;
            }
        }

        if (controller == null)
        {
            // When every player is busy, a new one is created below maxCount; at the cap, the
            // player at index 0 is restarted instead. Example: with maxCount 2 and two sounds
            // playing, poolList[0] is reused.
            if (poolList.Count >= m_Cfg[audioID].maxCount)
            {
                controller = poolList[0];
            }
            else
            {
                controller = await CreateNewAudio(audioID);
                // A null controller ends the call without adding anything to the pool.
                if (controller == null)
                {
                    return null;
                }

                poolList.Add(controller);
            }
        }

        if (is3D)
        {
            controller.SetPosition(posIn3D);
        }
        // Mute state is read from AudioIsMute at the moment of playing.
        controller.Play(AudioIsMute, is3D);
        return controller;
    }

    public void PlayBGM(int audioID, float volume = 1)
    {
        async ETTask Internal()
        {
            // Asking for the track already playing does nothing, so that track is not restarted.
            if (PlayingBGM == audioID)
            {
                return;
            }

            if (!m_Cfg.ContainsKey(audioID))
            {
                Debug.LogError(string.Format("Error cannot find audio cfg by id:{0}", audioID));
                return;
            }

            if (!m_BgmPool.ContainsKey(audioID))
            {
                var controller = await CreateNewAudio(audioID);
                if (controller == null)
                {
                    return;
                }

                // Checked again because another PlayBGM for the same id may have added a player
                // while this call waited on the load.
                if (!m_BgmPool.ContainsKey(audioID))
                {
                    m_BgmPool.Add(audioID, controller);
                }
            }

            // Only one background track plays: the requested one is looped and started, and every
            // other pooled track is stopped.
            foreach (var one in m_BgmPool)
            {
                if (one.Key == audioID)
                {
                    one.Value.IsLoop = true;
                    one.Value.Play(BgmIsMute, false, volume);
                }
                else
                {
                    one.Value.Stop();
                }
            }

            // Set only after a successful start. On a missing config or a failed load, PlayingBGM
            // keeps its old value.
            PlayingBGM = audioID;
        }

        Internal().Coroutine();
    }

    public void StopBGM()
    {
        foreach (var one in m_BgmPool)
        {
            one.Value.Stop();
        }

        PlayingBGM = -1;
    }

    public void MuteBGM(bool isMute)
    {
        BgmIsMute = isMute;
        // Saves the flag and applies it to every existing track. Tracks started later read
        // BgmIsMute inside PlayBGM.
        PlayerPrefs.SetInt(SAVEKEY_BGM, Convert.ToInt32(BgmIsMute));
        foreach (var one in m_BgmPool)
        {
            one.Value.IsMute = isMute;
        }
    }

    public void SetBGMIntense(float intense,bool isFade)
    {
        // Does nothing when no pooled track matches PlayingBGM, for example after StopBGM has set
        // it to -1.
        if (m_BgmPool == null || !m_BgmPool.ContainsKey(PlayingBGM))
        {
            return;
        }
        if (isFade)
        {
            m_BgmPool[PlayingBGM].FadeVolume(intense);   
        }
        else
        {
            m_BgmPool[PlayingBGM].Volume = intense;
        }
    }

    public void MuteAudio(bool isMute)
    {
        AudioIsMute = isMute;
        // Affects only the 2D and 3D pools. Background music has its own flag, set through
        // MuteBGM.
        PlayerPrefs.SetInt(SAVEKEY_AUDIO, Convert.ToInt32(AudioIsMute));
        MuteAudioByChannel(isMute, AudioChannel.Audio2D);
        MuteAudioByChannel(isMute, AudioChannel.Audio3D);
    }

    public void MuteAudioByChannel(bool isMute, AudioChannel channel)
    {
        switch (channel)
        {
            // The BGM case goes through MuteBGM, so it also saves the flag. The 2D and 3D cases
            // only update existing players and save nothing.
            case AudioChannel.BGM:
                MuteBGM(isMute);
                break;
            case AudioChannel.Audio2D:
                foreach (var onePair in m_Audio2dPool)
                {
                    foreach (var one in onePair.Value)
                    {
                        one.IsMute = isMute;
                    }
                }

                break;
            case AudioChannel.Audio3D:
                foreach (var onePair in m_Audio3dPool)
                {
                    foreach (var one in onePair.Value)
                    {
                        one.IsMute = isMute;
                    }
                }

                break;
            default:
                Debug.LogError(string.Format("Error:No handled AudioChannel:{0}", channel));
                break;
        }
    }

    private Transform GetRootAudio()
    {
        return this.transform;
    }

    /// <summary>
    /// Assumes the id exists in m_Cfg. Both callers check this first.
    /// </summary>
    private async ETTask<AudioController> CreateNewAudio(int audioID)
    {
        var cfg = m_Cfg[audioID];
        var audioGo = await BaseEntity.LoaderCtrl.InstantiateGameObject(cfg.resPath, GetRootAudio());
        // Resets the local position under the root. PlayAudioAsync then moves 3D players with
        // SetPosition.
        audioGo.transform.localPosition = Vector3.zero;
        return audioGo.GetOrAddComponent<AudioController>();
    }
}
