/*
 * On Awake, finds the txtTurn child and exposes its MyText to the turn item.
 */
using UnityEngine;

public class uiUIBattleTurnItem: MonoBehaviour
{
	public MyText txtTurn;

	private void Awake()
	{
		txtTurn = transform.Find("txtTurn").GetComponent<MyText>();
	}
}
