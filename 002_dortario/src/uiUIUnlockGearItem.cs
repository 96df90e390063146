/*
 * Binds the unlock gear card's button, quality background, gear icon and bonus text in Awake. The
 * three visuals are found under Btn for UIUnlockGearItem to fill.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUIUnlockGearItem : UnityEngine.MonoBehaviour
{
	public ButtonPress Btn;
	public UnityEngine.UI.Image Bg;
	public UnityEngine.UI.Image imgGear;
	public MyText txtIncomeAddition;
	private void Awake()
	{
		this.Btn = base.transform.Find("Btn").GetComponent<ButtonPress>();
		this.Bg = base.transform.Find("Btn/Bg").GetComponent<UnityEngine.UI.Image>();
		this.imgGear = base.transform.Find("Btn/imgGear").GetComponent<UnityEngine.UI.Image>();
		this.txtIncomeAddition = base.transform.Find("Btn/txtIncomeAddition").GetComponent<MyText>();
	}
}
