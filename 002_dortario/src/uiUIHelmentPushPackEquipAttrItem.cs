/*
 * Binding view for one attribute row: Awake resolves the name text, value text and arrow image by
 * their child names.
 */
using Dortario.Framework;
using UnityEngine;

public class uiUIHelmentPushPackEquipAttrItem : MonoBehaviour
{
	public MyText Name;
	public MyText Value;
	public UnityEngine.UI.Image Arrow;

	void Awake()
	{ 
		this.Name = this.transform.Find("Name").GetComponent<MyText>();
		this.Value = this.transform.Find("Value").GetComponent<MyText>();
		this.Arrow = this.transform.Find("Arrow").GetComponent<UnityEngine.UI.Image>();
	}
}
