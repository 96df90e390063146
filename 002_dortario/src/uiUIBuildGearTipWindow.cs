/*
 * Binds the tip window's buttons, spines, arrow, level text and slider parts in Awake, each looked
 * up at a fixed path under this transform. Every path must match the prefab, because a missing
 * child makes Find return null and the chained GetComponent call then throws.
 */
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine;
public class uiUIBuildGearTipWindow : MonoBehaviour{	public ButtonPress BtnBuild;	public SkeletonGraphic spineFinger;	public SkeletonGraphic spineExp;	public Image arrow;	public MyText txtShopLv;	public Slider Slider;	public Image Fill;	public MyText txtProgress;	public SkeletonGraphic spineBar;	public ButtonPress BtnUpgradeRank;	public Image imgRedDot;
        /// <summary>
        /// The slider's Fill, txtProgress, spineBar and BtnUpgradeRank sit under the Slider path,
        /// and imgRedDot sits under BtnUpgradeRank, so renaming or moving any parent object breaks
        /// every lookup nested beneath it.
        /// </summary>
        void Awake(){			BtnBuild=transform.Find("#MainContent/#Top/#Bg/BtnBuild#").GetComponent<ButtonPress>();			spineFinger=transform.Find("#MainContent/#Top/#Bg/spineFinger").GetComponent<SkeletonGraphic>();			spineExp=transform.Find("#MainContent/#Top/#Bg/spineExp").GetComponent<SkeletonGraphic>();			arrow=transform.Find("#MainContent/arrow").GetComponent<Image>();			txtShopLv=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/txtShopLv").GetComponent<MyText>();			Slider=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider").GetComponent<Slider>();			Fill=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider/#FillArea/Fill").GetComponent<Image>();			txtProgress=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider/txtProgress").GetComponent<MyText>();			spineBar=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider/spineBar").GetComponent<SkeletonGraphic>();			BtnUpgradeRank=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider/BtnUpgradeRank").GetComponent<ButtonPress>();			imgRedDot=transform.Find("#MainContent/#Bottom/#UIWeaponShopLvItem/Slider/BtnUpgradeRank/imgRedDot").GetComponent<Image>();		}}
