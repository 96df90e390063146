/*
 * On Awake, caches the reward window's widgets: the rows container, two row groups whose children
 * become reward slots, the standalone large card used for a single reward, and the confirm button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICoachRewardWindow : MonoBehaviour {
	public VerticalLayoutGroup ReawrdParent;
	public HorizontalLayoutGroup Group0;
	public HorizontalLayoutGroup Group1;
	public RectTransform UICoachRewardItem;
	public ButtonPress BtnSure;
	private void Awake()
	{
		var tmpref = transform;
		ReawrdParent = tmpref.Find("#CenterPin/ReawrdParent").GetComponent<VerticalLayoutGroup>();
		Group0 = tmpref.Find("#CenterPin/ReawrdParent/Group0#").GetComponent<HorizontalLayoutGroup>();
		Group1 = tmpref.Find("#CenterPin/ReawrdParent/Group1#").GetComponent<HorizontalLayoutGroup>();
		// Only its gameObject is used, to bind the large card.
		UICoachRewardItem = tmpref.Find("#CenterPin/UICoachRewardItem#").GetComponent<RectTransform>();
		BtnSure = tmpref.Find("#CenterPin/BtnSure").GetComponent<ButtonPress>();
	}
}
