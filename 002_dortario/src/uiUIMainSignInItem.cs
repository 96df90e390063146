/*
 * Caches the sign-in Button and the ButtonScaleAnim on the same SignInBtn node, plus the sibling
 * red dot, when the object wakes.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSignInItem : MonoBehaviour
{
	public Button SignInBtn_Button;

	public ButtonScaleAnim SignInBtn_ButtonScaleAnim;

	public RedDoter RedDot;

	void Awake()
	{
		SignInBtn_Button = this.transform.Find("SignInBtn").GetComponent<Button>();
		SignInBtn_ButtonScaleAnim = this.transform.Find("SignInBtn").GetComponent<ButtonScaleAnim>();
		RedDot = this.transform.Find("RedDot").GetComponent<RedDoter>();
	}
}
