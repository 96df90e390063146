/*
 * Binds the notice window's parts by fixed paths on wake. These are the title, the close button,
 * the scroll view with its viewport image and mask, the vertical layout content that holds the
 * three text blocks, and the four link buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrivilegeNoticeWindow : MonoBehaviour
{
	public MyText title;
	public Button btnClose;
	public ScrollRect ScrollRect;
	public Image View_Image;
	public Mask View_Mask;
	public VerticalLayoutGroup Content;
	public MyText txtTop;
	public MyText txtMid;
	public MyText txtBottom;
	public Button btnPrivacy;
	public Button btnUseTerm;
	public Button btnSubscriptionTerms;
	public Button btnSubscriptionManagement;
	
	void Awake()
	{
		title = transform.Find("#contentBg/#titleBg/title").GetComponent<MyText>();
		btnClose = transform.Find("#contentBg/btnClose").GetComponent<Button>();
		ScrollRect = transform.Find("#contentBg/ScrollRect").GetComponent<ScrollRect>();
		// View carries both an Image and a Mask, so two components are read from one node. A
		// missing component gives null instead of an exception.
		View_Image = transform.Find("#contentBg/ScrollRect/View").GetComponent<Image>();
		View_Mask = transform.Find("#contentBg/ScrollRect/View").GetComponent<Mask>();
		Content = transform.Find("#contentBg/ScrollRect/View/Content").GetComponent<VerticalLayoutGroup>();
		txtTop = transform.Find("#contentBg/ScrollRect/View/Content/txtTop").GetComponent<MyText>();
		txtMid = transform.Find("#contentBg/ScrollRect/View/Content/txtMid").GetComponent<MyText>();
		txtBottom = transform.Find("#contentBg/ScrollRect/View/Content/txtBottom").GetComponent<MyText>();
		btnPrivacy = transform.Find("#contentBg/btnPrivacy").GetComponent<Button>();
		btnUseTerm = transform.Find("#contentBg/btnUseTerm").GetComponent<Button>();
		btnSubscriptionTerms = transform.Find("#contentBg/btnSubscriptionTerms").GetComponent<Button>();
		btnSubscriptionManagement = transform.Find("#contentBg/btnSubscriptionManagement").GetComponent<Button>();
	}
}
