/*
 * Extends AudioCtrl with tag-based playback, a per-tab stack of background music, and pause and
 * restore of mute state. Each main tab keeps a stack of BGM IDs, and the top ID is what plays
 * while that tab is current. Pushing an ID overrides the current music, and popping falls back to
 * the previous entry. Pause saves the mute flags once in static fields and Restore puts them back,
 * so the two calls must come in that order.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public static class AudioCtrlExtension
{
    public static int INVALID_AUDIO_ID = -1;

    /// <summary>
    /// A tab's stack is created on its first push and never removed, so an emptied stack stays in
    /// the dictionary.
    /// </summary>
    private static Dictionary<MainTabEnum, Stack<int>> loopAudioDic = new Dictionary<MainTabEnum, Stack<int>>();

    public static void PlayAudio2D(this AudioCtrl ctrl, int audioID)
    {
        ctrl.PlayAudio(audioID, false);
    }

    public static void Play2DAudioByTag(this AudioCtrl ctrl, AutoPlayTag tag)
    {
        int id = AudioCfgHelper.GetIDByTag(tag);
        if (id == INVALID_AUDIO_ID) return;
        ctrl.PlayAudio2D(id);
    }

    public static void PlayBGMByTab(this AudioCtrl ctrl, AutoPlayTag tag, MainTabEnum tab)
    {
        int id = AudioCfgHelper.GetIDByTag(tag);
        if (id == INVALID_AUDIO_ID) return;
        ctrl.PlayBGMByTab(id, tab);
    }

    public static void PlayBGMByTab(this AudioCtrl ctrl, int audioID, MainTabEnum tab)
    {
        //判断是否已经有对应的音效
        if (loopAudioDic.ContainsKey(tab)
            && loopAudioDic[tab].Count > 0
            && loopAudioDic[tab].Peek() == audioID)
            return;

        //没有就添加
        if (!loopAudioDic.ContainsKey(tab))
        {
            loopAudioDic[tab] = new Stack<int>();
        }

        loopAudioDic[tab].Push(audioID);

        //判断音效的表现
        if (GameEntity.MainTab.CurrentTab != tab)
            return;

        ctrl.PlayCurrentTabBGM();
    }

    public static void StopBGMByTab(this AudioCtrl ctrl, AutoPlayTag tag, MainTabEnum tab)
    {
        int id = AudioCfgHelper.GetIDByTag(tag);
        if (id == INVALID_AUDIO_ID) return;

        // This overload does nothing when the tab is not current, while the ID overload below pops
        // regardless.
        if (GameEntity.MainTab.CurrentTab != tab)
            return;

        ctrl.StopBGMByTab(id, tab);
    }

    public static void StopBGMByTab(this AudioCtrl ctrl, int audioID, MainTabEnum tab)
    {
        //判断是否已经有对应的音效，有的时候直接return
        if (!loopAudioDic.ContainsKey(tab))
            return;

        if (loopAudioDic[tab].Count <= 0)
            return;
        
        // Only the top entry can be removed. With [A, B], stopping A changes nothing, while
        // stopping B pops it and A plays again if the tab is shown.
        if (loopAudioDic[tab].Peek() != audioID)
            return;

        loopAudioDic[tab].Pop();

        //判断音效的表现
        if (GameEntity.MainTab.CurrentTab != tab)
            return;

        ctrl.PlayCurrentTabBGM();
    }

    /// <summary> 播放当前Tab的BGM </summary>
    public static void PlayCurrentTabBGM(this AudioCtrl ctrl)
    {
        // A missing or empty stack means the current tab has no music, so any BGM that is playing
        // is stopped.
        if (!loopAudioDic.ContainsKey(GameEntity.MainTab.CurrentTab))
        {
            ctrl.StopBGM();
        }
        else
        {
            var stack = loopAudioDic[GameEntity.MainTab.CurrentTab];

            if (stack.Count <= 0)
            {
                ctrl.StopBGM();
            }
            else
            {
                int showId = stack.Peek();
                ctrl.PlayBGM(showId);
            }
        }
    }
    
    static readonly UIGroupEnum[] CheckGroups = new[] { UIGroupEnum.Main, UIGroupEnum.MessageBox };
    
    static bool? IsAudioMute = null;
    static bool? IsBgmMute = null;

    /// <summary>
    /// 暂停当前音效和BGM
    /// </summary>
    public static void PauseAudioAndBGM(this AudioCtrl ctrl)
    {
        // The saved flags are read from GameEntity.AudioCtrl, not from the ctrl argument.
        if (!IsAudioMute.HasValue)
        {
            IsAudioMute = GameEntity.AudioCtrl.AudioIsMute;
            IsBgmMute = GameEntity.AudioCtrl.BgmIsMute;
        }

        ctrl.MuteAudio(true);
        ctrl.MuteBGM(true);
    }
    
    /// <summary>
    /// 继续音效和BGM
    /// </summary>
    public static void RestoreAudioAndBGM(this AudioCtrl ctrl)
    {
        // Does nothing unless a pause came first, and repeated pauses keep the state saved by
        // the first one.
        if (!IsAudioMute.HasValue) return;
        
        ctrl.MuteAudio(IsAudioMute.Value);
        ctrl.MuteBGM(IsBgmMute.Value);
        IsAudioMute = null;
        IsBgmMute = null;
    }
}
