/*
 * On Awake, resolves the battle pass window's content area, the close button under #bottomNode,
 * and the tab group's horizontal layout group and content size fitter, both read from the same
 * TabGroup# child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassWindow: MonoBehaviour
{
	public RectTransform Content;
	public ButtonPress btnClose;
	public HorizontalLayoutGroup TabGroup_HorizontalLayoutGroup;
	public ContentSizeFitter TabGroup_ContentSizeFitter;

	private void Awake()
	{
		Content = transform.Find("Content").GetComponent<RectTransform>();
		btnClose = transform.Find("#bottomNode/btnClose").GetComponent<ButtonPress>();
		TabGroup_HorizontalLayoutGroup = transform.Find("#bottomNode/TabGroup#").GetComponent<HorizontalLayoutGroup>();
		TabGroup_ContentSizeFitter = transform.Find("#bottomNode/TabGroup#").GetComponent<ContentSizeFitter>();
	}
}
