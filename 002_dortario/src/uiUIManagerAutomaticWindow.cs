/*
 * Binds the manager automation window's view, filling each field in Awake from a fixed child path;
 * a missing path makes GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIManagerAutomaticWindow : MonoBehaviour
{
	public ButtonPress closeBtn;
	public MyText TitleText;
	public MyText RoleName;
	public MyText NeedLv;
	public Image Ojbk;
	public ButtonPress BtnUpgrade;
	public ButtonPress BtnBuy;
	public MyText Price;
	public ButtonPress BtnUnlock;
	
	void Awake()
	{
		closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
		TitleText = transform.Find("#Bg/#TitleNode/TitleText").GetComponent<MyText>();
		RoleName = transform.Find("#Bg/#MidNode/#RequiredNode/RoleName").GetComponent<MyText>();
		// NeedLv sits under RoleName; the window fetches its outline component separately to
		// recolor it.
		NeedLv = transform.Find("#Bg/#MidNode/#RequiredNode/RoleName/NeedLv").GetComponent<MyText>();
		Ojbk = transform.Find("#Bg/#MidNode/#RequiredNode/#/Ojbk").GetComponent<Image>();
		BtnUpgrade = transform.Find("#Bg/#BtnNode/BtnUpgrade").GetComponent<ButtonPress>();
		BtnBuy = transform.Find("#Bg/#BtnNode/BtnBuy").GetComponent<ButtonPress>();
		// Price sits inside BtnBuy's "#" child, the node whose layout the window rebuilds after
		// setting the price.
		Price = transform.Find("#Bg/#BtnNode/BtnBuy/#/Price").GetComponent<MyText>();
		BtnUnlock = transform.Find("#Bg/#BtnNode/BtnUnlock").GetComponent<ButtonPress>();
	}
}
