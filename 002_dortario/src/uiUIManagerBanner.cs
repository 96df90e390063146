/*
 * Binds the manager gift-pack banner's view: Awake resolves each child path below a root named "#"
 * and caches the component for UIManagerBanner. The "#top" fields hold the pack totals. The
 * "#content" fields hold the offered item, the level and income comparison, the skill icons, the
 * discount labels and the get button. A missing path makes Find return null, and GetComponent then
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIManagerBanner : MonoBehaviour
{
	public Image managerPieceIcon;
	public MyText managerAllCount;
	public Image upgradePropIcon;
	public MyText upgradeCount;
	public Image propIcon;
	public MyText propCount;
	public MyText curLvTxt;
	public MyText nextLvTxt;
	public MyText curIncomeTxt;
	public MyText nextIncomeTxt;
	/// <summary>
	/// Only one of the two skill backgrounds is active at a time; SkillIcon lives inside the second
	/// one, so it shows only for non-epic managers.
	/// </summary>
	public Image SkillIconBg_1;
	public Image SkillIconBg2_1;
	public Image SkillIcon;
	public MyText disCountTxt1;
	public MyText disCountTxt2;
	public ButtonPress btnGet;
	void Awake()
	{
		managerPieceIcon = this.transform.Find("#/#top/#/managerPieceIcon").GetComponent<Image>();
		managerAllCount = this.transform.Find("#/#top/#/managerAllCount").GetComponent<MyText>();
		upgradePropIcon = this.transform.Find("#/#top/#/upgradePropIcon").GetComponent<Image>();
		upgradeCount = this.transform.Find("#/#top/#/upgradeCount").GetComponent<MyText>();
		propIcon = this.transform.Find("#/#content/propIcon").GetComponent<Image>();
		propCount = this.transform.Find("#/#content/propCount").GetComponent<MyText>();
		curLvTxt = this.transform.Find("#/#content/#bar1/#bg/curLvTxt").GetComponent<MyText>();
		nextLvTxt = this.transform.Find("#/#content/#bar1/#bg/nextLvTxt").GetComponent<MyText>();
		curIncomeTxt = this.transform.Find("#/#content/#bar2/#bg/curIncomeTxt").GetComponent<MyText>();
		nextIncomeTxt = this.transform.Find("#/#content/#bar2/#bg/nextIncomeTxt").GetComponent<MyText>();
		SkillIconBg_1 = this.transform.Find("#/#content/#bar2/#bg/SkillIconBg_1").GetComponent<Image>();
		SkillIconBg2_1 = this.transform.Find("#/#content/#bar2/#bg/SkillIconBg2_1").GetComponent<Image>();
		SkillIcon = this.transform.Find("#/#content/#bar2/#bg/SkillIconBg2_1/SkillIcon").GetComponent<Image>();
		// Both discount labels receive the same text, at different depths under "#content".
		disCountTxt1 = this.transform.Find("#/#content/#/disCountTxt1").GetComponent<MyText>();
		disCountTxt2 = this.transform.Find("#/#content/#/#/disCountTxt2").GetComponent<MyText>();
		btnGet = this.transform.Find("#/#content/btnGet").GetComponent<ButtonPress>();
	}
}
