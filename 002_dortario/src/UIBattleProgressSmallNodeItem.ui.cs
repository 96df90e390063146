/*
 * On Awake, finds the imgCircle child and exposes its Image to the small node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattleProgressSmallNodeItem: MonoBehaviour
{
	public Image imgCircle;

	private void Awake()
	{
		imgCircle = transform.Find("imgCircle").GetComponent<Image>();
	}
}
