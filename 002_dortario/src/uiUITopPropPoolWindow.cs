/*
 * Binds the prop pool popup's panel, arrow, list and grid content by path.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUITopPropPoolWindow:MonoBehaviour
{
    public  Image  PropsArea;
	public  Image  Arrow;
	public  RectTransform  PropList;
	public  GridLayoutGroup  Content;
	private void Awake()
	{
		PropsArea  = transform.Find("PropsArea").GetComponent<Image>();
		Arrow  = transform.Find("PropsArea/#Bg/Arrow").GetComponent<Image>();
		PropList  = transform.Find("PropsArea/#Bg/PropList").GetComponent<RectTransform>();
		// This grid's vertical spacing feeds the panel height formula in SetView.
		Content  = transform.Find("PropsArea/#Bg/PropList/#Viewport/Content").GetComponent<GridLayoutGroup>();
			}
}
