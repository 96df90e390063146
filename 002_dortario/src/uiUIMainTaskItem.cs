/*
 * Stores the two child GameObjects named ui#UIMainTaskProgressItem and ui#UIMainTaskBtnItem in
 * Awake, without fetching any component from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTaskItem : MonoBehaviour
{
	public GameObject uiUIMainTaskProgressItem;

	public GameObject uiUIMainTaskBtnItem;

	void Awake()
	{
		this.uiUIMainTaskProgressItem = this.transform.Find("ui#UIMainTaskProgressItem").gameObject;
		this.uiUIMainTaskBtnItem = this.transform.Find("ui#UIMainTaskBtnItem").gameObject;
	}
}
