/*
 * Holds references to the profit window's widgets, looked up by fixed hierarchy paths in Awake,
 * for UIManagerProfitWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIManagerProfitWindow : MonoBehaviour
{
	public ButtonPress closeBtn;
	public Image ItemBg2;
	public Image SkillIcon2;
	public Image ItemBg;
	public Image SkillIcon;
	public MyText TitleText;
	public ScrollRect ScrollRect;
	public RectTransform Content;
	public Image UIIPropProfitItem;
	public MyText LvText;
	public MyText ProfitText;
	void Awake()
	{
		// A renamed or moved child makes Find return null, and the GetComponent call on it then
		// throws.
		closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
		ItemBg2 = transform.Find("#Bg/#TitleNode/ItemBg2").GetComponent<Image>();
		SkillIcon2 = transform.Find("#Bg/#TitleNode/ItemBg2/SkillIcon2").GetComponent<Image>();
		ItemBg = transform.Find("#Bg/#TitleNode/ItemBg").GetComponent<Image>();
		SkillIcon = transform.Find("#Bg/#TitleNode/ItemBg/SkillIcon").GetComponent<Image>();
		TitleText = transform.Find("#Bg/#TitleNode/TitleText").GetComponent<MyText>();
		ScrollRect = transform.Find("#Bg/ScrollRect").GetComponent<ScrollRect>();
		Content = transform.Find("#Bg/ScrollRect/#RectMask/Content").GetComponent<RectTransform>();
		// UIIPropProfitItem, with its LvText and ProfitText, is the row object placed under
		// Content inside the scroll rect.
		UIIPropProfitItem = transform.Find("#Bg/ScrollRect/#RectMask/Content/UIIPropProfitItem").GetComponent<Image>();
		LvText = transform.Find("#Bg/ScrollRect/#RectMask/Content/UIIPropProfitItem/LvText").GetComponent<MyText>();
		ProfitText = transform.Find("#Bg/ScrollRect/#RectMask/Content/UIIPropProfitItem/ProfitText").GetComponent<MyText>();
	}
}
