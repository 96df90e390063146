/*
 * Holds the good-review window's close button, star row and five star buttons. Awake finds each by
 * path under "#Bg". If a node is moved or renamed, Find returns null and the GetComponent call
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGoodReviewWindow : MonoBehaviour
{
	public ButtonPress closeBtn;
	/// <summary>
	/// UIGoodReviewWindow reads star images from this row's children by index, so their order must
	/// match star1 to star5.
	/// </summary>
	public HorizontalLayoutGroup starNode;
	public ButtonPress star1;
	public ButtonPress star2;
	public ButtonPress star3;
	public ButtonPress star4;
	public ButtonPress star5;

	void Awake()
	{
		closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
		starNode = transform.Find("#Bg/starNode").GetComponent<HorizontalLayoutGroup>();
		star1 = transform.Find("#Bg/starNode/star1").GetComponent<ButtonPress>();
		star2 = transform.Find("#Bg/starNode/star2").GetComponent<ButtonPress>();
		star3 = transform.Find("#Bg/starNode/star3").GetComponent<ButtonPress>();
		star4 = transform.Find("#Bg/starNode/star4").GetComponent<ButtonPress>();
		star5 = transform.Find("#Bg/starNode/star5").GetComponent<ButtonPress>();
	}
}
