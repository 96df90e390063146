/*
 * Looks up the reward tier's scroll view, mask, reward grid, rank image and range text by fixed
 * child paths in Awake; new reward cells are created under the grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActRankRewardItem : MonoBehaviour
{
	public ScrollRect scrollRect;
	public RectMask2D mask2D;
	public GridLayoutGroup content;
	public Image bg;
	public MyText rankingRange;

	private void Awake()
	{
		this.scrollRect = this.transform.Find("scrollRect").GetComponent<ScrollRect>();
		this.mask2D = this.transform.Find("scrollRect/mask2D").GetComponent<RectMask2D>();
		this.content = this.transform.Find("scrollRect/mask2D/content").GetComponent<GridLayoutGroup>();
		this.bg = this.transform.Find("#rankingNode/bg").GetComponent<Image>();
		this.rankingRange = this.transform.Find("#rankingNode/rankingRange").GetComponent<MyText>();
	}
}
