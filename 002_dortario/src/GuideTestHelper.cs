/*
 * Inspector component holding guide test settings: a mode switch, a GuideTestMode, and the guide
 * ids to skip or keep, plus the settings asset path.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class GuideTestHelper : MonoBehaviour
{
    private GuideTestScriptableObject data;
    
    public const string TestDataPath = "Assets/Editor/GuideTestSettings.asset";
    public bool IsGuideTestMode;

    [Tooltip("引导模式，跳过某些引导/只保留某些引导")]
    public GuideTestMode TestMode;

    [Header("要跳过的引导")]
    public List<int> JumpList = new List<int>();

    [Header("要保留的引导")]
    public List<int> KeepList = new List<int>();
}
