/*
 * View holder for the saving pot window. Awake looks up each child by path and caches its
 * component, including the SkeletonGraphic that drives the pig animation and the slider used as
 * the progress bar. If a path no longer matches the prefab, Find returns null and the following
 * GetComponent throws.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
public class uiUIActSavingPotWindow : MonoBehaviour
{
	public Button TipBtn;
	public Button CloseBtn;
	public SkeletonGraphic Anim;
	public Button AnimBtn;
	public Image TokenIcon1;
	public MyText BubbleDiamondCount;
	public Slider ProgressBar;
	public MyText AccumulateCount;
	public Image TokenIcon2;
	public MyText DiamondMaxCount;
	public Image PurchaseBtn_Image;
	public PurchaseButton PurchaseBtn_PurchaseButton;
	public MyText Price;
	private void Awake()
	{
		TipBtn = transform.Find("TipBtn").GetComponent<Button>();
		CloseBtn = transform.Find("CloseBtn").GetComponent<Button>();
		Anim = transform.Find("Anim").GetComponent<SkeletonGraphic>();
		AnimBtn = transform.Find("Anim/AnimBtn").GetComponent<Button>();
		TokenIcon1 = transform.Find("#Bubble/TokenIcon1").GetComponent<Image>();
		BubbleDiamondCount = transform.Find("#Bubble/BubbleDiamondCount").GetComponent<MyText>();
		ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
		AccumulateCount = transform.Find("ProgressBar/AccumulateCount").GetComponent<MyText>();
		TokenIcon2 = transform.Find("ProgressBar/TokenIcon2").GetComponent<Image>();
		DiamondMaxCount = transform.Find("ProgressBar/DiamondMaxCount").GetComponent<MyText>();
		PurchaseBtn_Image = transform.Find("PurchaseBtn").GetComponent<Image>();
		// The PurchaseBtn node is read twice: once for its Image, which the window shows or hides,
		// and once for its PurchaseButton logic.
		PurchaseBtn_PurchaseButton = transform.Find("PurchaseBtn").GetComponent<PurchaseButton>();
		Price = transform.Find("PurchaseBtn/Price").GetComponent<MyText>();
	}
}
