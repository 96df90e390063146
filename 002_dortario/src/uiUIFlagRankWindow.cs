/*
 * Binds the rank window's nodes by fixed paths in Awake, so the prefab hierarchy must match these
 * strings exactly. Any inspector values in the public fields are replaced.
 */
using UnityEngine;
using UnityEngine.UI;


public class uiUIFlagRankWindow : MonoBehaviour
{
	public Image MainContent;
	public ButtonPress BtnClose;
	public MyText txtLv;
	public Slider lvSlider;
	public MyText txtProgress;
	public ButtonPress BtnUpgradeRank;
	public MyText txtUpgradeRankNeed;

	private void Awake()
	{		
		MainContent = transform.Find("MainContent").GetComponent<Image>();
		BtnClose = transform.Find("MainContent/BtnClose").GetComponent<ButtonPress>();
		txtLv = transform.Find("MainContent/txtLv").GetComponent<MyText>();
		lvSlider = transform.Find("MainContent/lvSlider").GetComponent<Slider>();
		// The progress text lives inside the slider and the cost text inside the upgrade button,
		// so hiding either parent hides its text too.
		txtProgress = transform.Find("MainContent/lvSlider/txtProgress").GetComponent<MyText>();
		BtnUpgradeRank = transform.Find("MainContent/BtnUpgradeRank").GetComponent<ButtonPress>();
		txtUpgradeRankNeed = transform.Find("MainContent/BtnUpgradeRank/#/txtUpgradeRankNeed").GetComponent<MyText>();
	}
}
