/*
 * Finds the gallery's background, close button, scroll view and grid content by path in Awake.
 * Slots are created under the grid content.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxGalleryWindow : MonoBehaviour
{
    public Image imgBg;
	public ButtonPress btnClose;
	public ScrollRect SV;
	public GridLayoutGroup Content;

	void Awake()
    {
        imgBg = this.transform.Find("imgBg").GetComponent<Image>();
		btnClose = this.transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
		SV = this.transform.Find("imgBg/SV").GetComponent<ScrollRect>();
		Content = this.transform.Find("imgBg/SV/#/Content").GetComponent<GridLayoutGroup>();
    }
}
