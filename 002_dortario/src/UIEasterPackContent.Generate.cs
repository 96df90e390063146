/*
 * Caches the ScrollRect on the child named ContentScrollArea when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPackContent:MonoBehaviour
{
	public ScrollRect ContentScrollArea;


	private void Awake()
	{
		ContentScrollArea = this.transform.Find("ContentScrollArea").GetComponent<ScrollRect>();
	}
}
