/*
 * Looks up the season preview window's widgets by path in Awake for UIArenaSeasonPreviewWindow.
 */
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;

public class uiUIArenaSeasonPreviewWindow : MonoBehaviour
{
    public Image rect_bg;
	public ButtonPress btnInfo;
	public Button btn_close;
	public MyText txt_name;
	public ScrollRect circular_preview;

    private void Awake()
	{
		// The window resizes this background by the number of seasons listed.
		rect_bg = this.transform.Find("rect_bg").GetComponent<Image>();
		btnInfo = this.transform.Find("rect_bg/#title/btnInfo").GetComponent<ButtonPress>();
		btn_close = this.transform.Find("rect_bg/btn_close").GetComponent<Button>();
		txt_name = this.transform.Find("rect_bg/txt_name").GetComponent<MyText>();
		circular_preview = this.transform.Find("rect_bg/circular_preview").GetComponent<ScrollRect>();
	}
}
