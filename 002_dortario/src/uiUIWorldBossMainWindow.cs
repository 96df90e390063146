/*
 * Binds the world boss main window's view. Awake resolves each child by a fixed path under "#Top",
 * "#Mid" and "#Bottom" and caches its component in a public field. The fields cover the banner and
 * its Spine renderers, the reward preview scroll, the rank list with the player's own rank row,
 * and the challenge and shop buttons. The paths and component types must match the prefab
 * hierarchy exactly.
 */
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
public class uiUIWorldBossMainWindow : MonoBehaviour
{
	/// <summary>
	/// These are the top area's banner fields: a static image and a Spine skeleton drawn through
	/// three submesh renderers.
	/// </summary>
	public Image imgBanner;
	public SkeletonGraphic SpineBanner;
	public SkeletonSubmeshGraphic Renderer0;
	public SkeletonSubmeshGraphic Renderer1;
	public SkeletonSubmeshGraphic Renderer2;
	public MyText txtName;
	public MyText txtActivityTime;
	public MyText txtRound;
	public ButtonPress BtnClose;
	public MyText RewardPreviewText;
	/// <summary>
	/// This is the horizontal reward preview: a ScrollRect, its clipping viewport, and a content
	/// node that lays out and sizes itself.
	/// </summary>
	public ScrollRect RewardSV;
	public RectMask2D RewardViewport;
	/// <summary>
	/// Two fields read different components from the same RewardContent node.
	/// </summary>
	public HorizontalLayoutGroup RewardContent_HorizontalLayoutGroup;
	public ContentSizeFitter RewardContent_ContentSizeFitter;
	public ButtonPress BtnShop;
	public MyText ShopText;
	public Image RedDot;
	public ButtonPress BtnRewards;
	public MyText RankRewardText;
	public Image Top;
	/// <summary>
	/// These are the three column headers above the rank list.
	/// </summary>
	public MyText RankTitleItem1;
	public MyText RankTitleItem2;
	public MyText RankTitleItem3;
	public Image RankSVNode;
	public ScrollRect RankSV;
	public RectMask2D RankViewport;
	/// <summary>
	/// Only the RectTransform of the rank content is cached, with no layout component; it is the
	/// parent node for the rank list.
	/// </summary>
	public RectTransform RankContent;
	/// <summary>
	/// This is the player's own rank row below the list: rank badge, name, power, score icon and
	/// score.
	/// </summary>
	public Image MyRankNode;
	public Image bg;
	public MyText txtRank;
	public MyText userName;
	public MyText txtPower;
	public Image ScoreIcon;
	public MyText userScore;
	public MyText MyRankText;
	public Image BottomBackground;
	/// <summary>
	/// The challenge button holds a ticket cost node with a red dot and a gray overlay node with a
	/// tip text.
	/// </summary>
	public ButtonPress BtnChallenge;
	public RectTransform TicketNode;
	public Image imgTicket_Image;
	/// <summary>
	/// The ticket image node supplies both an Image and a LayoutElement.
	/// </summary>
	public LayoutElement imgTicket_LayoutElement;
	public MyText txtTicketCount;
	public Image imgRedDot;
	public RectTransform GrayNode;
	public MyText txtChallengeTip;
	public MyText txtChallengeCD;
	/// <summary>
	/// There are two shop buttons: BtnShop at the top and ShopButton at the bottom, each with its
	/// own red dot.
	/// </summary>
	public ButtonPress ShopButton;
	public Image ShopRedDot;
	public MyText TicketShopText_MyText;
	public ContentSizeFitter TicketShopText_ContentSizeFitter;
	private void Awake()
	{
		// If a path is missing, Find returns null and the following GetComponent throws. If the
		// node exists but lacks the component, the field is left null.
		imgBanner = transform.Find("#Top/imgBanner").GetComponent<Image>();
		SpineBanner = transform.Find("#Top/SpineBanner").GetComponent<SkeletonGraphic>();
		Renderer0 = transform.Find("#Top/SpineBanner/Renderer0").GetComponent<SkeletonSubmeshGraphic>();
		Renderer1 = transform.Find("#Top/SpineBanner/Renderer1").GetComponent<SkeletonSubmeshGraphic>();
		Renderer2 = transform.Find("#Top/SpineBanner/Renderer2").GetComponent<SkeletonSubmeshGraphic>();
		txtName = transform.Find("#Top/#LeftTop/txtName").GetComponent<MyText>();
		txtActivityTime = transform.Find("#Top/#LeftTop/#TimeNode/txtActivityTime").GetComponent<MyText>();
		txtRound = transform.Find("#Top/#LeftTop/#RoundNode/txtRound").GetComponent<MyText>();
		BtnClose = transform.Find("#Top/BtnClose").GetComponent<ButtonPress>();
		RewardPreviewText = transform.Find("#Top/RewardPreviewText").GetComponent<MyText>();
		RewardSV = transform.Find("#Top/RewardPreviewText/#RewardPreviewNode/RewardSV").GetComponent<ScrollRect>();
		RewardViewport = transform.Find("#Top/RewardPreviewText/#RewardPreviewNode/RewardSV/RewardViewport").GetComponent<RectMask2D>();
		RewardContent_HorizontalLayoutGroup = transform.Find("#Top/RewardPreviewText/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<HorizontalLayoutGroup>();
		RewardContent_ContentSizeFitter = transform.Find("#Top/RewardPreviewText/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<ContentSizeFitter>();
		BtnShop = transform.Find("#Top/BtnShop").GetComponent<ButtonPress>();
		ShopText = transform.Find("#Top/BtnShop/ShopText").GetComponent<MyText>();
		RedDot = transform.Find("#Top/BtnShop/RedDot").GetComponent<Image>();
		BtnRewards = transform.Find("#Top/BtnRewards").GetComponent<ButtonPress>();
		RankRewardText = transform.Find("#Top/BtnRewards/RankRewardText").GetComponent<MyText>();
		Top = transform.Find("#Mid/Top").GetComponent<Image>();
		RankTitleItem1 = transform.Find("#Mid/Top/RankTitleItem1").GetComponent<MyText>();
		RankTitleItem2 = transform.Find("#Mid/Top/RankTitleItem2").GetComponent<MyText>();
		RankTitleItem3 = transform.Find("#Mid/Top/RankTitleItem3").GetComponent<MyText>();
		RankSVNode = transform.Find("#Mid/RankSVNode").GetComponent<Image>();
		RankSV = transform.Find("#Mid/RankSVNode/RankSV").GetComponent<ScrollRect>();
		RankViewport = transform.Find("#Mid/RankSVNode/RankSV/RankViewport").GetComponent<RectMask2D>();
		RankContent = transform.Find("#Mid/RankSVNode/RankSV/RankViewport/RankContent").GetComponent<RectTransform>();
		MyRankNode = transform.Find("#Mid/MyRankNode").GetComponent<Image>();
		bg = transform.Find("#Mid/MyRankNode/#rankingNode/bg").GetComponent<Image>();
		txtRank = transform.Find("#Mid/MyRankNode/#rankingNode/txtRank").GetComponent<MyText>();
		userName = transform.Find("#Mid/MyRankNode/userName").GetComponent<MyText>();
		txtPower = transform.Find("#Mid/MyRankNode/#PowerNode/txtPower").GetComponent<MyText>();
		ScoreIcon = transform.Find("#Mid/MyRankNode/ScoreIcon").GetComponent<Image>();
		userScore = transform.Find("#Mid/MyRankNode/userScore").GetComponent<MyText>();
		MyRankText = transform.Find("#Mid/MyRankNode/MyRankText").GetComponent<MyText>();
		BottomBackground = transform.Find("#Bottom/BottomBackground").GetComponent<Image>();
		BtnChallenge = transform.Find("#Bottom/BtnChallenge").GetComponent<ButtonPress>();
		TicketNode = transform.Find("#Bottom/BtnChallenge/TicketNode").GetComponent<RectTransform>();
		// "#" here is a child literally named "#" that sits between TicketNode and the ticket
		// parts.
		imgTicket_Image = transform.Find("#Bottom/BtnChallenge/TicketNode/#/imgTicket").GetComponent<Image>();
		imgTicket_LayoutElement = transform.Find("#Bottom/BtnChallenge/TicketNode/#/imgTicket").GetComponent<LayoutElement>();
		txtTicketCount = transform.Find("#Bottom/BtnChallenge/TicketNode/#/txtTicketCount").GetComponent<MyText>();
		imgRedDot = transform.Find("#Bottom/BtnChallenge/TicketNode/imgRedDot").GetComponent<Image>();
		GrayNode = transform.Find("#Bottom/BtnChallenge/GrayNode").GetComponent<RectTransform>();
		txtChallengeTip = transform.Find("#Bottom/BtnChallenge/GrayNode/txtChallengeTip").GetComponent<MyText>();
		txtChallengeCD = transform.Find("#Bottom/txtChallengeCD").GetComponent<MyText>();
		ShopButton = transform.Find("#Bottom/ShopButton").GetComponent<ButtonPress>();
		ShopRedDot = transform.Find("#Bottom/ShopButton/ShopRedDot").GetComponent<Image>();
		TicketShopText_MyText = transform.Find("#Bottom/ShopButton/TicketShopText").GetComponent<MyText>();
		// As with imgTicket, one node supplies two fields: TicketShopText's MyText and its
		// ContentSizeFitter.
		TicketShopText_ContentSizeFitter = transform.Find("#Bottom/ShopButton/TicketShopText").GetComponent<ContentSizeFitter>();
	}
}
