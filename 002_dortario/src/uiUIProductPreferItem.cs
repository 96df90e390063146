/*
 * Binds a production-preference item's parts on wake, all under the btn child. These are the icon,
 * the running-selection marker, the current-selection node read both as an Image and as a
 * UIOutline, and the hint icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIProductPreferItem : MonoBehaviour
{
	public ButtonPress btn;
	public Image selectIcon;
	public Image isSelectedNode;
	public Image curSelectNode_Image;
	public UIOutline curSelectNode_UIOutline;
	public Image taskIcon;
	
	void Awake()
	{
		btn = transform.Find("btn").GetComponent<ButtonPress>();
		selectIcon = transform.Find("btn/selectIcon").GetComponent<Image>();
		isSelectedNode = transform.Find("btn/isSelectedNode").GetComponent<Image>();
		curSelectNode_Image = transform.Find("btn/curSelectNode").GetComponent<Image>();
		curSelectNode_UIOutline = transform.Find("btn/curSelectNode").GetComponent<UIOutline>();
		taskIcon = transform.Find("btn/taskIcon").GetComponent<Image>();
	}
}
