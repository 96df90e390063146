/*
 * Holds the progress slider and the marker list, each found by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGuideTaskItem : MonoBehaviour
{
	public Slider ProgressBar;
	public RectTransform NodeList;

	void Awake()
	{
		ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
		NodeList = transform.Find("NodeList").GetComponent<RectTransform>();
	}
}
