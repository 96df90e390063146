/*
 * Binds the Upgrades node's Button and ButtonScaleAnim from one GameObject, plus the sibling red
 * dot, when the object wakes.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainUpgradeItem : MonoBehaviour
{
	public Button Upgrades_Button;

	public ButtonScaleAnim Upgrades_ButtonScaleAnim;

	public RedDoter RedDot;

	void Awake()
	{
		Upgrades_Button = this.transform.Find("Upgrades").GetComponent<Button>();
		Upgrades_ButtonScaleAnim = this.transform.Find("Upgrades").GetComponent<ButtonScaleAnim>();
		RedDot = this.transform.Find("RedDot").GetComponent<RedDoter>();
	}
}
