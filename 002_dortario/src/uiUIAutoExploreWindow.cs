/*
 * View binding for the auto-explore window. Awake looks up each widget by its path under the
 * window root and stores its component in a public field for UIAutoExploreWindow. A changed path
 * makes Find return null, and calling GetComponent on it then throws, so the paths must match the
 * prefab.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIAutoExploreWindow:UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// 关闭
		/// </summary>
		public ButtonPress BtnClose;
		/// <summary>
		/// 属性选项
		/// </summary>
		public GridLayoutGroup CheckBoxGrid;
		/// <summary>
		/// 开始
		/// </summary>
		public ButtonPress BtnStart;
		/// <summary>
		/// Label of the start button; its outline is greyed together with the button.
		/// </summary>
		public MyText txtStart;

		/// <summary>
		/// [visible]指向性区域
		/// </summary>
		public ButtonPress BtnOrAnd;
		/// <summary>
		/// [visible]品质选择抽屉
		/// </summary>
		public Image QListNode;
		/// <summary>
		/// 品质列表
		/// </summary>
		public VerticalLayoutGroup QualityContent;
		/// <summary>
		/// 品质item
		/// </summary>
		public RectTransform ItemDisplayNode;
		/// <summary>
		/// [visible]品质选择按钮
		/// </summary>
		public ButtonPress BtnQuality;

		/// <summary>
		/// [visible]铲子使用数量抽屉
		/// </summary>
		public Image NumDrawer;
		/// <summary>
		/// num列表
		/// </summary>
		public Image NListNode;
		/// <summary>
		/// num列表
		/// </summary>
		public VerticalLayoutGroup NumContent;
		/// <summary>
		/// 选中的数量显示
		/// </summary>
		public MyText NumDisplay;
		/// <summary>
		/// [visible]数量选择按钮
		/// </summary>
		public ButtonPress BtnNum;

		private void Awake()
		{
			BtnClose=transform.Find("#Bg/BtnClose").GetComponent<ButtonPress>();
			CheckBoxGrid=transform.Find("#Bg/CheckBoxGrid").GetComponent<GridLayoutGroup>();
			BtnStart=transform.Find("#Bg/BtnStart").GetComponent<ButtonPress>();
			txtStart=transform.Find("#Bg/BtnStart/txtStart").GetComponent<MyText>();
			BtnOrAnd=transform.Find("#Bg/#2/#OrAnd/#Or/BtnOrAnd").GetComponent<ButtonPress>();
			// The quality list that the window shows, hides and resizes; QualityContent below is
			// the parent for its rows.
			QListNode=transform.Find("#Bg/#2/#QualityDrawer/QListNode").GetComponent<Image>();
			QualityContent=transform.Find("#Bg/#2/#QualityDrawer/QListNode/#ScrollView/#mask/QualityContent").GetComponent<VerticalLayoutGroup>();
			// Parent of the separately shown current-quality item.
			ItemDisplayNode=transform.Find("#Bg/#2/#QualityDrawer/#MainBody/ItemDisplayNode").GetComponent<RectTransform>();
			BtnQuality=transform.Find("#Bg/#2/#QualityDrawer/#MainBody/BtnQuality").GetComponent<ButtonPress>();
			// The whole cost area; only NListNode inside it is toggled and resized.
			NumDrawer=transform.Find("#Bg/#ImmediatelyUse/NumDrawer").GetComponent<Image>();
			NListNode=transform.Find("#Bg/#ImmediatelyUse/NumDrawer/NListNode").GetComponent<Image>();
			// Parent for the cost rows.
			NumContent=transform.Find("#Bg/#ImmediatelyUse/NumDrawer/NListNode/#ScrollView/#mask/NumContent").GetComponent<VerticalLayoutGroup>();
			NumDisplay=transform.Find("#Bg/#ImmediatelyUse/NumDrawer/#NumDrawerBody/NumDisplay").GetComponent<MyText>();
			BtnNum=transform.Find("#Bg/#ImmediatelyUse/NumDrawer/#NumDrawerBody/BtnNum").GetComponent<ButtonPress>();
		}
	}
