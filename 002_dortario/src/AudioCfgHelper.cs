/*
 * Caches audio configs by ID and maps each auto-play tag to a single audio ID. Both maps are
 * filled once by Init.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置表辅助类
/// </summary>
public class AudioCfgHelper
{
    public static int INVALID_AUDIO_ID = -1;
    private static Dictionary<int, Data_Audio> dic = new Dictionary<int, Data_Audio>();
    private static Dictionary<AutoPlayTag, int> tagDic = new();

    public static void Init(Data_Audio[] datalist)
    {
        foreach (var data in datalist)
        {
            // A repeated audio ID makes Add throw.
            dic.Add(data.ID, data);
            if (data.AutoPlayTag != null && data.AutoPlayTag.Length > 0)
            {
                for (var i = 0; i < data.AutoPlayTag.Length; ++i)
                {
                    var tag = data.AutoPlayTag[i];
                    // The first audio in array order claims a tag, and later ones are ignored. For
                    // example, if audios 5 and 9 both list a tag, GetIDByTag returns 5.
                    // AutoPlayTag.none is never stored.
                    if (tag != AutoPlayTag.none && !tagDic.ContainsKey(tag))
                    {
                        tagDic[tag] = data.ID;
                    }
                }
            }
        }
    }
        
    public static bool Contains(int id)
    {
        return dic.ContainsKey(id);
    }

    public static Data_Audio GetCfgByID(int audioId)
    {
        Data_Audio audio = null;
        // A missing ID is logged, and audio stays null from TryGetValue.
        if(!dic.TryGetValue(audioId, out audio))
        {
            Debug.LogError("Error cannot find audio id:" + audioId);
        }
        return audio;
    }

    public static int GetIDByTag(AutoPlayTag tag)
    {
        if (tagDic.ContainsKey(tag))
        {
            return tagDic[tag];
        }

        // A tag that no audio claimed returns INVALID_AUDIO_ID, which is -1.
        return INVALID_AUDIO_ID;
    }
}
