/*
 * Binds the operation store page's scene objects to public fields when the component wakes, so the
 * UIStoreOperationPageItem2 element can drive them. The page is a vertical scroll list. Its
 * content holds a free chest block first: chest icon, ad button, locked overlay with countdown,
 * free button, red dot, and coin icon with count. A group that hosts sub tag items follows it.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Framework
{
	public partial class uiUIStoreOperationPageItem2: MonoBehaviour
	{
		public UnityEngine.UI.ScrollRect ProductScrollView;
		public UnityEngine.UI.VerticalLayoutGroup Content;
		public UnityEngine.UI.Button Btn;
		public UnityEngine.UI.Image imgChestIcon;
		public VideoButton watchAdBtn;
		public UnityEngine.UI.Image NotCanReceive;
		public MyText FreeBoxCountDown;
		public ButtonPress FreeBtn;
		public UnityEngine.UI.Image RedDot;
		public UnityEngine.UI.Image imgCoinIcon;
		public MyText EnergyCount;
		public UnityEngine.UI.VerticalLayoutGroup ConsumablesSubTagGroupItem;

		/// <summary>
		/// Each field is found by a path relative to this transform and then read with
		/// GetComponent. If a renamed or moved child makes Find return null, the GetComponent call
		/// throws, so these paths must match the prefab exactly.
		/// </summary>
		private void Awake()
		{
			ProductScrollView = transform.Find("ProductScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
		Content = transform.Find("ProductScrollView/#Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		Btn = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn").GetComponent<UnityEngine.UI.Button>();
		imgChestIcon = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/imgChestIcon").GetComponent<UnityEngine.UI.Image>();
		watchAdBtn = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/watchAdBtn#").GetComponent<VideoButton>();
		NotCanReceive = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/NotCanReceive").GetComponent<UnityEngine.UI.Image>();
		FreeBoxCountDown = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/NotCanReceive/FreeBoxCountDown").GetComponent<MyText>();
		FreeBtn = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/FreeBtn").GetComponent<ButtonPress>();
		RedDot = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/RedDot").GetComponent<UnityEngine.UI.Image>();
		imgCoinIcon = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/#/imgCoinIcon").GetComponent<UnityEngine.UI.Image>();
		EnergyCount = transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/#/EnergyCount").GetComponent<MyText>();
		ConsumablesSubTagGroupItem = transform.Find("ProductScrollView/#Viewport/Content/ConsumablesSubTagGroupItem").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		}
	}
}
