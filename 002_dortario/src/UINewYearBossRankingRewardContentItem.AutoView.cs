/*
 * Caches one ranking reward row's widgets in Awake by fixed child paths under the row. These are a
 * coloured background, either a rank text or a rank icon, a divider line, and the item area that
 * reward icons are created under. RankingText and ItemArea each provide two components from the
 * same node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearBossRankingRewardContentItem : MonoBehaviour
{
public UnityEngine.UI.Image Content;
public MyText RankingText_MyText;
public UnityEngine.UI.ContentSizeFitter RankingText_ContentSizeFitter;
public UnityEngine.UI.Image RankingIcon;
public UnityEngine.UI.Image Line;
public UnityEngine.UI.HorizontalLayoutGroup ItemArea_HorizontalLayoutGroup;
public UnityEngine.UI.ContentSizeFitter ItemArea_ContentSizeFitter;

private void Awake()
{
this.Content = this.transform.Find("Content").GetComponent<UnityEngine.UI.Image>();
this.RankingText_MyText = this.transform.Find("Content/RankingText").GetComponent<MyText>();
this.RankingText_ContentSizeFitter = this.transform.Find("Content/RankingText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
this.RankingIcon = this.transform.Find("Content/RankingIcon").GetComponent<UnityEngine.UI.Image>();
this.Line = this.transform.Find("Content/Line").GetComponent<UnityEngine.UI.Image>();
this.ItemArea_HorizontalLayoutGroup = this.transform.Find("Content/ItemArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
this.ItemArea_ContentSizeFitter = this.transform.Find("Content/ItemArea").GetComponent<UnityEngine.UI.ContentSizeFitter>();
}
}
