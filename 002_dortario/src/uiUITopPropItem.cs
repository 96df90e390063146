/*
 * Binds a prop row's icon, count text and add button by path.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUITopPropItem:MonoBehaviour
{
    public  Image  PropIcon;
	public  MyText  PropCount;
	public  Button  AddBtn;
	private void Awake()
	{
		PropIcon  = transform.Find("PropIcon").GetComponent<Image>();
		PropCount  = transform.Find("PropCount").GetComponent<MyText>();
		AddBtn  = transform.Find("AddBtn").GetComponent<Button>();
			}
}
