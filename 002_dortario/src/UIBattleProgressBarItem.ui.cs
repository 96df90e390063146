/*
 * On Awake, finds the child named img and exposes its Image to the bar item.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattleProgressBarItem: MonoBehaviour
{
	public Image img;

	private void Awake()
	{
		img = transform.Find("img").GetComponent<Image>();
	}
}
