/*
 * Caches the components of one milestone cell on Awake, each looked up by a path relative to this
 * object. Several nodes fill two fields, such as an Image and a CanvasGroup from
 * TacticalBackground.
 */
namespace Dortario
{
	public class uiUINewYearLotteryTotalCell : UnityEngine.MonoBehaviour
	{
		public MyText Point_MyText;
		public UnityEngine.UI.ContentSizeFitter Point_ContentSizeFitter;
		public ButtonPress CommonBackground;
		/// <summary>
		/// Two separate ButtonPress nodes: UINewYearLotteryTotalCell uses CommonBackground for the
		/// plain click and CanReceiveBackground for claiming.
		/// </summary>
		public ButtonPress CanReceiveBackground;
		/// <summary>
		/// SpineNode is a child of CanReceiveBackground, so deactivating that button also
		/// deactivates the animation.
		/// </summary>
		public Spine.Unity.SkeletonGraphic SpineNode;

		public UnityEngine.UI.Image TacticalBackground_Image;

		public UnityEngine.CanvasGroup TacticalBackground_CanvasGroup;

		/// <summary>
		/// TaticalIcon, StarArea and Star are children of TacticalBackground and show only while it
		/// is active.
		/// </summary>
		public UnityEngine.UI.Image TaticalIcon;
		public UnityEngine.UI.HorizontalLayoutGroup StarArea;
		/// <summary>
		/// Star is the template that UINewYearLotteryTotalCell clones into StarArea; the horizontal
		/// layout lines the copies up in a row.
		/// </summary>
		public UnityEngine.UI.Image Star;

		public UnityEngine.UI.Image EquipBackground_Image;

		public UnityEngine.CanvasGroup EquipBackground_CanvasGroup;

		public UnityEngine.UI.Image EquipIcon;
		/// <summary>
		/// Icon sits at the cell root, outside both backgrounds.
		/// </summary>
		public UnityEngine.UI.Image Icon;
		public MyText Count_MyText;
		public UnityEngine.UI.ContentSizeFitter Count_ContentSizeFitter;
		public UnityEngine.RectTransform CheckedBackground;
		/// <summary>
		/// RedDot and CheckedBackground are root-level nodes, toggled independently of the buttons.
		/// </summary>
		public UnityEngine.UI.Image RedDot;
		private void Awake()
		{
			Point_MyText = transform.Find("Point").GetComponent<MyText>();
			Point_ContentSizeFitter = transform.Find("Point").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			CommonBackground = transform.Find("CommonBackground").GetComponent<ButtonPress>();
			CanReceiveBackground = transform.Find("CanReceiveBackground").GetComponent<ButtonPress>();
			SpineNode = transform.Find("CanReceiveBackground/SpineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
			TacticalBackground_Image = transform.Find("TacticalBackground").GetComponent<UnityEngine.UI.Image>();
			TacticalBackground_CanvasGroup = transform.Find("TacticalBackground").GetComponent<UnityEngine.CanvasGroup>();
			TaticalIcon = transform.Find("TacticalBackground/TaticalIcon").GetComponent<UnityEngine.UI.Image>();
			StarArea = transform.Find("TacticalBackground/StarArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
			Star = transform.Find("TacticalBackground/StarArea/Star").GetComponent<UnityEngine.UI.Image>();
			EquipBackground_Image = transform.Find("EquipBackground").GetComponent<UnityEngine.UI.Image>();
			EquipBackground_CanvasGroup = transform.Find("EquipBackground").GetComponent<UnityEngine.CanvasGroup>();
			EquipIcon = transform.Find("EquipBackground/EquipIcon").GetComponent<UnityEngine.UI.Image>();
			Icon = transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
			Count_MyText = transform.Find("Count").GetComponent<MyText>();
			Count_ContentSizeFitter = transform.Find("Count").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			CheckedBackground = transform.Find("CheckedBackground").GetComponent<UnityEngine.RectTransform>();
			RedDot = transform.Find("RedDot").GetComponent<UnityEngine.UI.Image>();

		}
	}
}
