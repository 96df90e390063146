/*
 * Holds the loading item's progress slider.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIGameLoadingItem:UnityEngine.MonoBehaviour
{
	public Slider loadProgress;

	private void Awake()
	{
		loadProgress = transform.Find("loadProgress").GetComponent<Slider>();
	}
}
