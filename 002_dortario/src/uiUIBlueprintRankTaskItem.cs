/*
 * Holds the view references of one rank task row. Awake fills them by finding fixed child paths
 * and reading one component from each; the task item element reads them through its bound ui
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Dortario;
using Dortario.Framework;
using ET;

/// <summary>
/// 视图对象
/// </summary>

public class uiUIBlueprintRankTaskItem : MonoBehaviour
{
    public UnityEngine.UI.Button ReceiveBtn;
    public MyText ConditionDesc;
    public UnityEngine.UI.Slider Progress;
    public MyText ProgressValue;
    public UnityEngine.UI.Image RewarIcon;
    public MyText RewardCount;
    public UnityEngine.UI.Image reddot;
    public MyText Underway;
    public MyText Received;
    public MyText CanReceive;

    /// <summary>
    /// The reward icon, count and red dot sit under #RewardItem. Underway, Received and CanReceive
    /// are sibling labels that the task item toggles so exactly one shows.
    /// </summary>
    private void Awake()
    {
        ReceiveBtn = this.transform.Find("ReceiveBtn").GetComponent<UnityEngine.UI.Button>();
        ConditionDesc = this.transform.Find("ConditionDesc").GetComponent<MyText>();
        Progress = this.transform.Find("Progress").GetComponent<UnityEngine.UI.Slider>();
        ProgressValue = this.transform.Find("Progress/ProgressValue").GetComponent<MyText>();
        RewarIcon = this.transform.Find("#RewardItem/RewarIcon").GetComponent<UnityEngine.UI.Image>();
        RewardCount = this.transform.Find("#RewardItem/RewardCount").GetComponent<MyText>();
        reddot = this.transform.Find("#RewardItem/reddot").GetComponent<UnityEngine.UI.Image>();
        Underway = this.transform.Find("Underway").GetComponent<MyText>();
        Received = this.transform.Find("Received").GetComponent<MyText>();
        CanReceive = this.transform.Find("CanReceive").GetComponent<MyText>();
    }
}
