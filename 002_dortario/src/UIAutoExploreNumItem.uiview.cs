/*
 * Finds the selection background, number text and lock image among the item's children when Unity
 * wakes the component.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIAutoExploreNumItem : MonoBehaviour
{
	public Image SelectBg;
	public MyText NumText;
	public Image Image;

	void Awake()
	{
		SelectBg = transform.Find("SelectBg").GetComponent<Image>();
		NumText = transform.Find("NumText").GetComponent<MyText>();
		Image = transform.Find("Image").GetComponent<Image>();
	}
}
