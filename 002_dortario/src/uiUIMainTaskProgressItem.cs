/*
 * Caches the progress slider and the TaskList rect, both direct children, when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTaskProgressItem : MonoBehaviour
{
	public Slider ProgressBar;

	public RectTransform TaskList;

	void Awake()
	{
		ProgressBar = this.transform.Find("ProgressBar").GetComponent<Slider>();
		TaskList = this.transform.Find("TaskList").GetComponent<RectTransform>();
	}
}
