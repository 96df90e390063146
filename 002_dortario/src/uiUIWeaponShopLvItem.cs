/*
 * Finds the level item's child controls by hierarchy path in Awake and exposes them as public
 * fields, which UIWeaponShopLvItem reads through its bound view.
 */
using UnityEngine.UI;
public class uiUIWeaponShopLvItem : UnityEngine.MonoBehaviour
{
	public MyText txtShopLv;
	public UnityEngine.UI.Slider Slider;
	public UnityEngine.UI.Image Fill;
	public MyText txtProgress;
	public ButtonPress BtnUpgradeRank;
	public UnityEngine.UI.Image imgRedDot;
	public MyText txtUpLevel;
	
	/// <summary>
	/// Each path must exist under this transform. A missing child gives Find a null result, and the
	/// GetComponent call that follows throws.
	/// </summary>
	private void Awake()
	{
		this.txtShopLv = transform.Find("txtShopLv").GetComponent<MyText>();
		this.Slider = transform.Find("Slider").GetComponent<UnityEngine.UI.Slider>();
		this.Fill = transform.Find("Slider/#FillArea/Fill").GetComponent<UnityEngine.UI.Image>();
		this.txtProgress = transform.Find("Slider/txtProgress").GetComponent<MyText>();
		this.BtnUpgradeRank = transform.Find("Slider/BtnUpgradeRank").GetComponent<ButtonPress>();
		this.imgRedDot = transform.Find("Slider/BtnUpgradeRank/imgRedDot").GetComponent<UnityEngine.UI.Image>();
		this.txtUpLevel = transform.Find("Slider/BtnUpgradeRank/txtUpLevel").GetComponent<MyText>();
		
	}
}
