/*
 * Holds a tab's active and inactive backgrounds and their labels, found by path in Awake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossRankingRewardTab : MonoBehaviour
{
    public Image ActiveBackground;
    public MyText ActiveTabText_MyText;
    public ContentSizeFitter ActiveTabText_ContentSizeFitter;
    public ButtonPress InActiveBackground;
    public MyText InActiveTabText_MyText;
    public ContentSizeFitter InActiveTabText_ContentSizeFitter;
    private void Awake()
    {
        ActiveBackground =  transform.Find("ActiveBackground").GetComponent<Image>();
        ActiveTabText_MyText =  transform.Find("ActiveBackground/ActiveTabText").GetComponent<MyText>();
        ActiveTabText_ContentSizeFitter =  transform.Find("ActiveBackground/ActiveTabText").GetComponent<ContentSizeFitter>();
        // The inactive background is a ButtonPress, so it is the part of the tab that takes
        // clicks; the active background is a plain Image.
        InActiveBackground =  transform.Find("InActiveBackground").GetComponent<ButtonPress>();
        InActiveTabText_MyText =  transform.Find("InActiveBackground/InActiveTabText").GetComponent<MyText>();
        InActiveTabText_ContentSizeFitter =  transform.Find("InActiveBackground/InActiveTabText").GetComponent<ContentSizeFitter>();

    }
}
