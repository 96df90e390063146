/*
 * Binds each widget of an order card by fixed child paths under #Top, #Mid and #Bottom, fetching
 * components in Awake for UIOrderItem to read. Renaming or moving a prefab child makes its Find
 * return null, and the following GetComponent then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIOrderItem : MonoBehaviour
{
	public MyText txtOrderName;
	public Image imgBestDeal;
	public Image imgSpecialDeal;
	/// <summary>
	/// Fields sharing a prefix, such as the two VipDealCount ones, are different components of one
	/// object.
	/// </summary>
	public MyText VipDealCount_MyText;
	public MyContentSizeFitter VipDealCount_MyContentSizeFitter;
	public Image imgHead;
	public Image imgProduct;
	public MyText txtProductNum;
	/// <summary>
	/// Both NeedShopLvNode components come from one node; UIOrderItem shows and hides that whole
	/// node through the ContentSizeFitter field.
	/// </summary>
	public HorizontalLayoutGroup NeedShopLvNode_HorizontalLayoutGroup;
	public ContentSizeFitter NeedShopLvNode_ContentSizeFitter;
	public Button BtnJumpShop_Button;
	public HorizontalLayoutGroup BtnJumpShop_HorizontalLayoutGroup;
	public MyText shopLvTxt;
	public Image shopTxtUnderline;
	public Image enoughIcon_Image;
	public LayoutElement enoughIcon_LayoutElement;
	public Image imgReward_Image;
	public LayoutElement imgReward_LayoutElement;
	public MyText txtRewardNum;
	/// <summary>
	/// ProgressNode and BtnNode are the two alternatives UIOrderItem shows one at a time.
	/// </summary>
	public RectTransform ProgressNode;
	public Slider Progress;
	public MyText txtProgress;
	public RectTransform BtnNode;
	public ButtonPress BtnAccept;
	public MyText txtAccept;
	public VideoButton BtnADAccept;

	void Awake()
	{
		// Paths are relative to this object's transform, with '/' separating each level.
		txtOrderName = transform.Find("#Top/txtOrderName").GetComponent<MyText>();
		imgBestDeal = transform.Find("#Top/imgBestDeal").GetComponent<Image>();
		imgSpecialDeal = transform.Find("#Top/imgSpecialDeal").GetComponent<Image>();
		VipDealCount_MyText = transform.Find("#Top/VipDealCount").GetComponent<MyText>();
		VipDealCount_MyContentSizeFitter = transform.Find("#Top/VipDealCount").GetComponent<MyContentSizeFitter>();
		imgHead = transform.Find("#Mid/#HeadBg/imgHead").GetComponent<Image>();
		imgProduct = transform.Find("#Mid/#HeadBg/#BubbleBg/imgProduct").GetComponent<Image>();
		txtProductNum = transform.Find("#Mid/#HeadBg/#BubbleBg/txtProductNum").GetComponent<MyText>();
		NeedShopLvNode_HorizontalLayoutGroup = transform.Find("#Mid/NeedShopLvNode").GetComponent<HorizontalLayoutGroup>();
		NeedShopLvNode_ContentSizeFitter = transform.Find("#Mid/NeedShopLvNode").GetComponent<ContentSizeFitter>();
		BtnJumpShop_Button = transform.Find("#Mid/NeedShopLvNode/BtnJumpShop").GetComponent<Button>();
		BtnJumpShop_HorizontalLayoutGroup = transform.Find("#Mid/NeedShopLvNode/BtnJumpShop").GetComponent<HorizontalLayoutGroup>();
		shopLvTxt = transform.Find("#Mid/NeedShopLvNode/BtnJumpShop/shopLvTxt").GetComponent<MyText>();
		shopTxtUnderline = transform.Find("#Mid/NeedShopLvNode/BtnJumpShop/shopLvTxt/shopTxtUnderline").GetComponent<Image>();
		enoughIcon_Image = transform.Find("#Mid/NeedShopLvNode/enoughIcon").GetComponent<Image>();
		enoughIcon_LayoutElement = transform.Find("#Mid/NeedShopLvNode/enoughIcon").GetComponent<LayoutElement>();
		imgReward_Image = transform.Find("#Mid/#RewardBg/imgReward").GetComponent<Image>();
		imgReward_LayoutElement = transform.Find("#Mid/#RewardBg/imgReward").GetComponent<LayoutElement>();
		txtRewardNum = transform.Find("#Mid/#RewardBg/txtRewardNum").GetComponent<MyText>();
		ProgressNode = transform.Find("#Bottom/ProgressNode").GetComponent<RectTransform>();
		Progress = transform.Find("#Bottom/ProgressNode/Progress").GetComponent<Slider>();
		txtProgress = transform.Find("#Bottom/ProgressNode/Progress/txtProgress").GetComponent<MyText>();
		BtnNode = transform.Find("#Bottom/BtnNode").GetComponent<RectTransform>();
		BtnAccept = transform.Find("#Bottom/BtnNode/BtnAccept").GetComponent<ButtonPress>();
		txtAccept = transform.Find("#Bottom/BtnNode/BtnAccept/txtAccept").GetComponent<MyText>();
		// The trailing '#' is part of the child's name, so the prefab object must be named with
		// it.
		BtnADAccept = transform.Find("#Bottom/BtnNode/BtnADAccept#").GetComponent<VideoButton>();
	}
}
