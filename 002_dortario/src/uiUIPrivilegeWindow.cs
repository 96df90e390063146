/*
 * Binds the privilege window's parts by fixed child paths on wake. Each subscription button
 * exposes several components from one node: an image whose object is toggled to show or hide the
 * button, and a purchase button. The thirty-day button also has a mask. Each button has its price
 * and day labels below it. The two reward areas are kept as plain GameObjects, so the window can
 * attach its own element logic to them.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIPrivilegeWindow : MonoBehaviour
{
	public ButtonPress btnNotice;
	public Button CloseBtn;
	public SkeletonGraphic Anim;
	public Image SubscriptBtn7_Image;
	public PurchaseButton SubscriptBtn7_PurchaseButton;
	public MyText CurrPrice7;
	public MyText day7;
	public Image SubscriptBtn30_Image;
	public PurchaseButton SubscriptBtn30_PurchaseButton;
	public Mask SubscriptBtn30_Mask;
	public MyText CurrPrice30;
	public MyText day30;
	public SkeletonGraphic SpineShit;
	public Button ReceiveRewardBtn;
	public Image Received;
	public GameObject uiUIPrivilegeRewardItem;
	public GameObject uiUIPrivilegeEverydayRewardItem;
	
	void Awake()
	{
		btnNotice = transform.Find("#Bg/#/#Title/btnNotice").GetComponent<ButtonPress>();
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
		Anim = transform.Find("#Bg/#/Anim").GetComponent<SkeletonGraphic>();
		// Hiding this image's object hides the whole button, including its PurchaseButton and
		// labels.
		SubscriptBtn7_Image = transform.Find("#Bg/SubscriptBtn7").GetComponent<Image>();
		SubscriptBtn7_PurchaseButton = transform.Find("#Bg/SubscriptBtn7").GetComponent<PurchaseButton>();
		CurrPrice7 = transform.Find("#Bg/SubscriptBtn7/CurrPrice7").GetComponent<MyText>();
		day7 = transform.Find("#Bg/SubscriptBtn7/#/day7").GetComponent<MyText>();
		SubscriptBtn30_Image = transform.Find("#Bg/SubscriptBtn30").GetComponent<Image>();
		SubscriptBtn30_PurchaseButton = transform.Find("#Bg/SubscriptBtn30").GetComponent<PurchaseButton>();
		SubscriptBtn30_Mask = transform.Find("#Bg/SubscriptBtn30").GetComponent<Mask>();
		CurrPrice30 = transform.Find("#Bg/SubscriptBtn30/CurrPrice30").GetComponent<MyText>();
		day30 = transform.Find("#Bg/SubscriptBtn30/#/day30").GetComponent<MyText>();
		SpineShit = transform.Find("#Bg/SubscriptBtn30/SpineShit").GetComponent<SkeletonGraphic>();
		ReceiveRewardBtn = transform.Find("#Bg/ReceiveRewardBtn").GetComponent<Button>();
		Received = transform.Find("#Bg/Received").GetComponent<Image>();
		// The ui# prefix is part of the child's name, so these paths must match the prefab
		// exactly.
		uiUIPrivilegeRewardItem = transform.Find("#Bg/ui#UIPrivilegeRewardItem").gameObject;
		uiUIPrivilegeEverydayRewardItem = transform.Find("#Bg/ui#UIPrivilegeEverydayRewardItem").gameObject;
	}
}
