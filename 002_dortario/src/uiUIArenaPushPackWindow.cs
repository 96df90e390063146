/*
 * Looks up the pack window's child objects by path in Awake and exposes their components as public
 * fields for UIArenaPushPackWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIArenaPushPackWindow : MonoBehaviour
{
    public ButtonPress CloseBtn;
	public HorizontalLayoutGroup RewardGroup;
	public Image Btn_Image;
	public PurchaseButton Btn_PurchaseButton;
	public MyText Price;
	public MyText ValueRatio;

    private void Awake()
	{
		CloseBtn = this.transform.Find("#/#Top/CloseBtn").GetComponent<ButtonPress>();
		RewardGroup = this.transform.Find("#/#RewardsItem/RewardGroup").GetComponent<HorizontalLayoutGroup>();
		Btn_Image = this.transform.Find("#/Btn").GetComponent<Image>();
		// Btn_Image and Btn_PurchaseButton are two components on the same "#/Btn" object.
		Btn_PurchaseButton = this.transform.Find("#/Btn").GetComponent<PurchaseButton>();
		Price = this.transform.Find("#/Btn/Price").GetComponent<MyText>();
		ValueRatio = this.transform.Find("#/Btn/#/ValueRatio").GetComponent<MyText>();
	}
}
