/*
 * Caches the rank row's rank image, rank text, name and score widgets from fixed child paths in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActRankListItem : MonoBehaviour
{
	public Image bg;
	public MyText rankingRange;
	public MyText userName;
	public MyText userScore;

	private void Awake()
	{
		this.bg = this.transform.Find("#rankingNode/bg").GetComponent<Image>();
		this.rankingRange = this.transform.Find("#rankingNode/rankingRange").GetComponent<MyText>();
		this.userName = this.transform.Find("userName").GetComponent<MyText>();
		this.userScore = this.transform.Find("userScore").GetComponent<MyText>();
	}
}
