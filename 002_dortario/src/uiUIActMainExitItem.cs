/*
 * Binds the exit item's single button by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActMainExitItem : MonoBehaviour
{
	public ButtonPress Btn;
	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
	}
}
