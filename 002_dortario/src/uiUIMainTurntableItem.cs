/*
 * Caches the turntable button and the red dot nested inside that button when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTurntableItem : MonoBehaviour
{
	public Button TurntableBtn;

	public RedDoter RedDot;

	void Awake()
	{
		TurntableBtn = this.transform.Find("TurntableBtn").GetComponent<Button>();
		RedDot = this.transform.Find("TurntableBtn/RedDot").GetComponent<RedDoter>();
	}
}
