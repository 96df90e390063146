/*
 * Holds the parts of a tab prefab, found in Awake. The tab has an active half and an inactive
 * half, and each half owns its background and its label. Only the inactive background is a
 * ButtonPress; the active one is a plain Image, so only the unselected state can take clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIChristmasBossRankingRewardTab : MonoBehaviour
{
    public Image ActiveBackground;
    public MyText ActiveTabText_MyText;
    public ContentSizeFitter ActiveTabText_ContentSizeFitter;
    public ButtonPress InActiveBackground;
    public MyText InActiveTabText_MyText;
    public ContentSizeFitter InActiveTabText_ContentSizeFitter;

    private void Awake()
    {
        ActiveBackground = transform.Find("ActiveBackground").GetComponent<Image>();
        ActiveTabText_MyText = transform.Find("ActiveBackground/ActiveTabText").GetComponent<MyText>();
        ActiveTabText_ContentSizeFitter = transform.Find("ActiveBackground/ActiveTabText").GetComponent<ContentSizeFitter>();
        // Both labels sit under their own background, so switching backgrounds also switches which
        // label shows.
        InActiveBackground = transform.Find("InActiveBackground").GetComponent<ButtonPress>();
        InActiveTabText_MyText = transform.Find("InActiveBackground/InActiveTabText").GetComponent<MyText>();
        InActiveTabText_ContentSizeFitter = transform.Find("InActiveBackground/InActiveTabText").GetComponent<ContentSizeFitter>();
    }
}
