/*
 * Caches the VIP button and the red dot nested inside it during Awake.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainVIPItem : MonoBehaviour
{
	public Button Btn;

	public RedDoter RedDot;

	void Awake()
	{
		Btn = this.transform.Find("Btn").GetComponent<Button>();
		RedDot = this.transform.Find("Btn/RedDot").GetComponent<RedDoter>();
	}
}
