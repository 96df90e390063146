/*
 * Finds the rank window's widgets by path in Awake and stores their components in public fields.
 * Transform.Find returns null for a missing path, so a renamed object throws at GetComponent.
 */
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;

public class uiUIArenaRankWindow : MonoBehaviour
{
    public Button btn_close;
	public MyText txt_overTime;
	public ScrollRect circular_rank;
	public RectTransform ArenaRankItem;
	public Image img_bg;
	public Image img_rank;
	public MyText txt_rank;
	public MyText txt_name;
	public Image img_score;
	public MyText txt_score;
	public Image obj_selfMark;

    private void Awake()
	{
		btn_close = this.transform.Find("#bg/btn_close").GetComponent<Button>();
		txt_overTime = this.transform.Find("#bg/txt_overTime").GetComponent<MyText>();
		circular_rank = this.transform.Find("#bg/circular_rank").GetComponent<ScrollRect>();
		// The fields from this row down belong to the single row template under the scroll
		// content. The pinned self row is not among them; UIArenaRankWindow finds it separately
		// under "#bg/#myRankItem#".
		ArenaRankItem = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem").GetComponent<RectTransform>();
		img_bg = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg").GetComponent<Image>();
		img_rank = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/img_rank").GetComponent<Image>();
		txt_rank = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/txt_rank").GetComponent<MyText>();
		txt_name = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/txt_name").GetComponent<MyText>();
		img_score = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/#txt/img_score").GetComponent<Image>();
		txt_score = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/#txt/txt_score").GetComponent<MyText>();
		obj_selfMark = this.transform.Find("#bg/circular_rank/#Viewport/#Content/ArenaRankItem/img_bg/obj_selfMark").GetComponent<Image>();
	}
}
