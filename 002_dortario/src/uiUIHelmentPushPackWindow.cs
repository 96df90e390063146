/*
 * Looks up and caches this window's child components by fixed paths on Awake, overwriting whatever
 * the inspector assigned to these public fields. A missing path makes Find return null and
 * GetComponent throw, so the hierarchy must match these strings exactly.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIHelmentPushPackWindow : MonoBehaviour {
	public ButtonPress CloseBtn;
	public MyText Title;
	public Image EquipQualityBg;
	public Image EquipIcon;
	public HorizontalLayoutGroup UIStarsItem;
	public MyText EquipLv;
	public VerticalLayoutGroup AttrGroup;
	public HorizontalLayoutGroup RewardGroup;
	public Image Btn_Image;
	public PurchaseButton Btn_PurchaseButton;
	public MyText Price;

	private void Awake(){
		CloseBtn = transform.Find("#/#Top/CloseBtn").GetComponent<ButtonPress>();
		Title = transform.Find("#/#Top/Title").GetComponent<MyText>();
		EquipQualityBg = transform.Find("#/#EquipInfoItem/#EquipItem/EquipQualityBg").GetComponent<Image>();
		EquipIcon = transform.Find("#/#EquipInfoItem/#EquipItem/EquipIcon").GetComponent<Image>();
		// The trailing '#' is part of the child object's name in this path.
		UIStarsItem = transform.Find("#/#EquipInfoItem/#EquipItem/UIStarsItem#").GetComponent<HorizontalLayoutGroup>();
		EquipLv = transform.Find("#/#EquipInfoItem/#EquipItem/EquipLv").GetComponent<MyText>();
		AttrGroup = transform.Find("#/#EquipInfoItem/AttrGroup").GetComponent<VerticalLayoutGroup>();
		RewardGroup = transform.Find("#/#RewardsItem/RewardGroup").GetComponent<HorizontalLayoutGroup>();
		// Btn_Image and Btn_PurchaseButton are two components on the same "#/Btn" object.
		Btn_Image = transform.Find("#/Btn").GetComponent<Image>();
		Btn_PurchaseButton = transform.Find("#/Btn").GetComponent<PurchaseButton>();
		Price = transform.Find("#/Btn/Price").GetComponent<MyText>();
	}
}
