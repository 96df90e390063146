/*
 * Caches a reward cell's icon and count text by child path.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
public class uiUIQuickBuyItem:MonoBehaviour
{
	public Image icon;
	public MyText count;
	private void Awake()
	{
		this.icon=this.transform.Find("icon").GetComponent<Image>();
		this.count=this.transform.Find("count").GetComponent<MyText>();
	}
}
