/*
 * Finds the season-announcement widgets by path in Awake, sometimes taking several components from
 * the same object. Transform.Find returns null for a missing path, so GetComponent then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIArenaSeasonFirstEnterWindow : MonoBehaviour
{
    public Image bg_Image;
	public VerticalLayoutGroup bg_VerticalLayoutGroup;
	public Button btn_confirm_Button;
	public LayoutElement btn_confirm_LayoutElement;
	public Image img_season_new;
	public MyText txt_name_new_MyText;
	public ContentSizeFitter txt_name_new_ContentSizeFitter;
	public TextSetMaxWidth txt_name_new_TextSetMaxWidth;
	public Image img_season;
	public MyText txt_name_MyText;
	public ContentSizeFitter txt_name_ContentSizeFitter;
	public TextSetMaxWidth txt_name_TextSetMaxWidth;
	public Image tranCurPos;

    private void Awake()
	{
		bg_Image = this.transform.Find("bg").GetComponent<Image>();
		// The same bg object supplies both the Image and the layout group whose top padding the
		// window changes.
		bg_VerticalLayoutGroup = this.transform.Find("bg").GetComponent<VerticalLayoutGroup>();
		btn_confirm_Button = this.transform.Find("bg/btn_confirm").GetComponent<Button>();
		btn_confirm_LayoutElement = this.transform.Find("bg/btn_confirm").GetComponent<LayoutElement>();
		// This is the new-season card, which the window hides when the arena level has not
		// changed.
		img_season_new = this.transform.Find("bg/img_season_new").GetComponent<Image>();
		txt_name_new_MyText = this.transform.Find("bg/img_season_new/#/txt_name_new").GetComponent<MyText>();
		txt_name_new_ContentSizeFitter = this.transform.Find("bg/img_season_new/#/txt_name_new").GetComponent<ContentSizeFitter>();
		txt_name_new_TextSetMaxWidth = this.transform.Find("bg/img_season_new/#/txt_name_new").GetComponent<TextSetMaxWidth>();
		img_season = this.transform.Find("bg/img_season").GetComponent<Image>();
		// The children of this text object act as star markers; the window turns on the first N of
		// them.
		txt_name_MyText = this.transform.Find("bg/img_season/#/txt_name").GetComponent<MyText>();
		txt_name_ContentSizeFitter = this.transform.Find("bg/img_season/#/txt_name").GetComponent<ContentSizeFitter>();
		txt_name_TextSetMaxWidth = this.transform.Find("bg/img_season/#/txt_name").GetComponent<TextSetMaxWidth>();
		tranCurPos = this.transform.Find("bg/img_season/#/tranCurPos").GetComponent<Image>();
	}
}
