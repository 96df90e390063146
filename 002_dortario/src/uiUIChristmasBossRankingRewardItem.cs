/*
 * Holds the parts of a reward icon prefab, found in Awake by child paths under "Background". The
 * background is a ButtonPress, which lets the whole icon take clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIChristmasBossRankingRewardItem : MonoBehaviour
{
    public ButtonPress Background;
    public Image Icon;
    public MyText Number_MyText;
    public ContentSizeFitter Number_ContentSizeFitter;

    private void Awake()
    {
        // Icon and Number are children of Background, so hiding the background also hides them.
        Background = transform.Find("Background").GetComponent<ButtonPress>();
        Icon = transform.Find("Background/Icon").GetComponent<Image>();
        Number_MyText = transform.Find("Background/Number").GetComponent<MyText>();
        Number_ContentSizeFitter = transform.Find("Background/Number").GetComponent<ContentSizeFitter>();
    }
}
