/*
 * Holds the order window's child components, looked up by hierarchy path in Awake and read by
 * UIOrderWindow through its view binding. Each path must match the prefab exactly, including the
 * '#' characters in node names. If a path is not found, transform.Find returns null and the
 * GetComponent call on it throws. Values assigned in the inspector are overwritten by these
 * lookups.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIOrderWindow : MonoBehaviour
{
    public RectTransform WaitAcceptNode;
	public ScrollRect OrderSV;
	public RectMask2D Viewport;
	public VerticalLayoutGroup Content;
	public ButtonPress BtnReject;
	public RectTransform InProgressNode;
	public Image InProgressOrder;
	public MyText txtOrderAdventurerState;
	public RectTransform NoneNode;
	public RectTransform CDNode;
	public MyText txtCDLeftTime;
	public VideoButton BtnADRefresh;
	public ButtonPress BtnDiamondRefresh;
	public MyText txtDiamond;
	public MyText Tiptxt;
	public ButtonPress BtnClose;

    /// <summary> 自动查找所有孩子节点 </summary>
    private void Awake()
    {
        // All paths are relative to this component's transform and start at the main content root.
        WaitAcceptNode = transform.Find(@"#MainContent/#Bg/WaitAcceptNode").GetComponent<RectTransform>();
		OrderSV = transform.Find(@"#MainContent/#Bg/WaitAcceptNode/OrderSV").GetComponent<ScrollRect>();
		Viewport = transform.Find(@"#MainContent/#Bg/WaitAcceptNode/OrderSV/Viewport").GetComponent<RectMask2D>();
		Content = transform.Find(@"#MainContent/#Bg/WaitAcceptNode/OrderSV/Viewport/Content").GetComponent<VerticalLayoutGroup>();
		BtnReject = transform.Find(@"#MainContent/#Bg/WaitAcceptNode/BtnReject").GetComponent<ButtonPress>();
		InProgressNode = transform.Find(@"#MainContent/#Bg/InProgressNode").GetComponent<RectTransform>();
		// The trailing '#' is part of the node name; the in-progress order card binds to this
		// Image's game object.
		InProgressOrder = transform.Find(@"#MainContent/#Bg/InProgressNode/InProgressOrder#").GetComponent<Image>();
		txtOrderAdventurerState = transform.Find(@"#MainContent/#Bg/InProgressNode/txtOrderAdventurerState").GetComponent<MyText>();
		NoneNode = transform.Find(@"#MainContent/#Bg/NoneNode").GetComponent<RectTransform>();
		CDNode = transform.Find(@"#MainContent/#Bg/CDNode").GetComponent<RectTransform>();
		txtCDLeftTime = transform.Find(@"#MainContent/#Bg/CDNode/#CardBg/txtCDLeftTime").GetComponent<MyText>();
		BtnADRefresh = transform.Find(@"#MainContent/#Bg/CDNode/BtnADRefresh#").GetComponent<VideoButton>();
		BtnDiamondRefresh = transform.Find(@"#MainContent/#Bg/CDNode/BtnDiamondRefresh").GetComponent<ButtonPress>();
		// The price label sits inside the diamond button, under an intermediate node named '#'.
		txtDiamond = transform.Find(@"#MainContent/#Bg/CDNode/BtnDiamondRefresh/#/txtDiamond").GetComponent<MyText>();
		Tiptxt = transform.Find(@"#MainContent/#Bg/CDNode/Tiptxt").GetComponent<MyText>();
		BtnClose = transform.Find(@"#MainContent/#Tittle/BtnClose").GetComponent<ButtonPress>();
	}
}
