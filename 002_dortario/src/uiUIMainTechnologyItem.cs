/*
 * Binds the Technology node's Button and ButtonScaleAnim, both found on the same GameObject, and
 * the sibling red dot in Awake.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTechnologyItem : MonoBehaviour
{
	public Button Technology_Button;

	public ButtonScaleAnim Technology_ButtonScaleAnim;

	public RedDoter RedDot;

	void Awake()
	{
		Technology_Button = this.transform.Find("Technology").GetComponent<Button>();
		Technology_ButtonScaleAnim = this.transform.Find("Technology").GetComponent<ButtonScaleAnim>();
		RedDot = this.transform.Find("RedDot").GetComponent<RedDoter>();
	}
}
