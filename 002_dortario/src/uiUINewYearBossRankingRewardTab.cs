/*
 * Binds the tab prefab's child components by fixed paths in Awake for
 * UINewYearBossRankingRewardTab. Each tab label sits under its own background, so toggling a
 * background also shows or hides its label. If a child is renamed or moved, Find returns null and
 * the GetComponent call after it throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUINewYearBossRankingRewardTab: MonoBehaviour
{
    public Image ActiveBackground;
    public MyText ActiveTabText_MyText;
    public ContentSizeFitter ActiveTabText_ContentSizeFitter;
    public ButtonPress InActiveBackground;
    public MyText InActiveTabText_MyText;
    public ContentSizeFitter InActiveTabText_ContentSizeFitter;

    private void Awake()
    {
        this.ActiveBackground = base.transform.Find("ActiveBackground").GetComponent<Image>();
        this.ActiveTabText_MyText = base.transform.Find("ActiveBackground/ActiveTabText").GetComponent<MyText>();
        this.ActiveTabText_ContentSizeFitter = base.transform.Find("ActiveBackground/ActiveTabText").GetComponent<ContentSizeFitter>();
        this.InActiveBackground = base.transform.Find("InActiveBackground").GetComponent<ButtonPress>();
        this.InActiveTabText_MyText = base.transform.Find("InActiveBackground/InActiveTabText").GetComponent<MyText>();
        this.InActiveTabText_ContentSizeFitter = base.transform.Find("InActiveBackground/InActiveTabText").GetComponent<ContentSizeFitter>();
    }
}
