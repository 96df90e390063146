/*
 * Caches a saving-pot widget's parts in Awake: the button with its countdown area and full-state
 * image, a bubble with a description and an arrow, and a red dot. Some nodes are looked up twice
 * to fetch two components from the same GameObject, such as Bubble's Image and
 * VerticalLayoutGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSavingPotItem : MonoBehaviour
{
	public Button Btn;

	public Image CountDownArea;

	public MyText CountDown;

	public Image imgIsFull;

	public Image Bubble_Image;

	public VerticalLayoutGroup Bubble_VerticalLayoutGroup;

	public MyText Desc_MyText;

	public ContentSizeFitter Desc_ContentSizeFitter;

	public Image Arrow_Image;

	public LayoutElement Arrow_LayoutElement;

	public RedDoter RedDot;

	void Awake()
	{
		Btn = this.transform.Find("Btn").GetComponent<Button>();
		CountDownArea = this.transform.Find("Btn/CountDownArea").GetComponent<Image>();
		CountDown = this.transform.Find("Btn/CountDownArea/CountDown").GetComponent<MyText>();
		imgIsFull = this.transform.Find("Btn/imgIsFull").GetComponent<Image>();
		Bubble_Image = this.transform.Find("Bubble").GetComponent<Image>();
		Bubble_VerticalLayoutGroup = this.transform.Find("Bubble").GetComponent<VerticalLayoutGroup>();
		Desc_MyText = this.transform.Find("Bubble/Desc").GetComponent<MyText>();
		// Desc carries a ContentSizeFitter, so text set on Desc_MyText resizes it, and the
		// bubble's VerticalLayoutGroup then arranges Desc and the "#" node that holds the arrow.
		Desc_ContentSizeFitter = this.transform.Find("Bubble/Desc").GetComponent<ContentSizeFitter>();
		Arrow_Image = this.transform.Find("Bubble/#/Arrow").GetComponent<Image>();
		Arrow_LayoutElement = this.transform.Find("Bubble/#/Arrow").GetComponent<LayoutElement>();
		RedDot = this.transform.Find("RedDot").GetComponent<RedDoter>();
	}
}
