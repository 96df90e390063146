/*
 * Caches the reward icon cell's clickable background, icon image and count text in Awake by fixed
 * child paths.
 */
using UnityEngine;
public class uiUINewYearBossRankingRewardItem : MonoBehaviour
{
public ButtonPress Background;
public UnityEngine.UI.Image Icon;
public MyText Number_MyText;
public UnityEngine.UI.ContentSizeFitter Number_ContentSizeFitter;

private void Awake()
{
this.Background = this.transform.Find("Background").GetComponent<ButtonPress>();
this.Icon = this.transform.Find("Background/Icon").GetComponent<UnityEngine.UI.Image>();
this.Number_MyText = this.transform.Find("Background/Number").GetComponent<MyText>();
this.Number_ContentSizeFitter = this.transform.Find("Background/Number").GetComponent<UnityEngine.UI.ContentSizeFitter>();
}
}
