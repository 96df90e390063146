/*
 * Settings asset, created from the ScriptableObjects menu, holding a guide test flag, a mode, and
 * the skip and keep id lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Dortario.Framework;

[CreateAssetMenu(fileName = "GuideTestSettings", menuName = "ScriptableObjects/GuideTestScriptableObject", order = 1)]
public class GuideTestScriptableObject : ScriptableObject
{
    public bool IsGuideTestMode;
    public GuideTestMode TestMode;

    public List<int> JumpList = new List<int>();

    public List<int> KeepList = new List<int>();
}
