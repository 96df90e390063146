/*
 * Holds references to the parts of a rank reward row, found by child path in Unity's Awake; the
 * paths must match the prefab hierarchy, since a missing child makes GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
public class uiUIActTerrRankRewardItem : MonoBehaviour
{
	public Image imgBg;
	public Image imgRankBg;
	public Image imgRankIcon;
	public MyText txtRank;
	public ScrollRect tranRewardList_ScrollRect;
	public HorizontalLayoutGroup tranRewardList_HorizontalLayoutGroup;
	public ContentSizeFitter tranRewardList_ContentSizeFitter;

	#region 脚本工具生成的代码
	private void Awake()
	{
		imgBg = transform.Find("imgBg").GetComponent<Image>();
		imgRankBg = transform.Find("imgBg/imgRankBg").GetComponent<Image>();
		imgRankIcon = transform.Find("imgBg/imgRankBg/imgRankIcon").GetComponent<Image>();
		txtRank = transform.Find("imgBg/imgRankBg/txtRank").GetComponent<MyText>();
		tranRewardList_ScrollRect = transform.Find("imgBg/tranRewardList_ScrollRect").GetComponent<ScrollRect>();
		// The same tranRewardList child supplies both the layout group and the size fitter.
		tranRewardList_HorizontalLayoutGroup = transform.Find("imgBg/tranRewardList_ScrollRect/#Viewport/tranRewardList").GetComponent<HorizontalLayoutGroup>();
		tranRewardList_ContentSizeFitter = transform.Find("imgBg/tranRewardList_ScrollRect/#Viewport/tranRewardList").GetComponent<ContentSizeFitter>();
	}
	#endregion
}
