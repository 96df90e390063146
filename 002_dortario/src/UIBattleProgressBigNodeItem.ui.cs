/*
 * On Awake, finds the imgCircle child and exposes its Image to the big node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattleProgressBigNodeItem: MonoBehaviour
{
	public Image imgCircle;

	private void Awake()
	{
		imgCircle = transform.Find("imgCircle").GetComponent<Image>();
	}
}
