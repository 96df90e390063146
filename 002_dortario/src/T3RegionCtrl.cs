/*
 * Keeps a flag saved in PlayerPrefs, loaded at init and mirrored in IsT3. It can be written only
 * once: after the key exists, UpdateIsT3 returns without changing anything.
 */
using Dortario.Framework;
using UnityEngine;

public class T3RegionCtrl : BaseCtrl
{
    public const string T3_KEY = "T3_KEY_V1.0.8";
    private bool _isT3;
    public bool IsT3;

    public override void InitCtrl()
    {
        _isT3 = PlayerPrefs.GetInt(T3_KEY, 0) == 1;
        IsT3 = _isT3;
        Debug.LogFormat("T3: {0}", _isT3);
    }

    public void UpdateIsT3(bool isT3)
    {
        // Once the key exists, including after a first write of false, every later update is
        // ignored.
        if (PlayerPrefs.HasKey(T3_KEY))
        {
            return;
        }
        _isT3 = isT3;
        IsT3 = isT3;
        PlayerPrefs.SetInt(T3_KEY, isT3 ? 1 : 0);
        Debug.LogFormat("Update T3: {0}", _isT3);
    }
}
