/*
 * Binds the repeat sale store page's children by relative path when the component wakes. The page
 * is a vertical scroll list. Its content starts with a free role ticket entry: title, count, a
 * claim button with a red dot, and a claimed overlay holding the countdown. A group that hosts the
 * repeat sale sub tag items follows it. Each path must match the prefab, since a failed Find makes
 * the following GetComponent call throw.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Framework
{
	public partial class uiUIStoreRepetitionOnSalePageItem: MonoBehaviour
	{
		public UnityEngine.UI.ScrollRect ProductScrollView;
		public UnityEngine.UI.VerticalLayoutGroup Content;
		public UnityEngine.UI.LayoutElement FreeRoleTicketItem;
		public MyText FreeRoleTicketTitle;
		public MyText RoleTicketCount;
		public UnityEngine.UI.Button ReceiveFreeRoleTicketBtn;
		public UnityEngine.UI.Image RedDot;
		public UnityEngine.UI.Image ReceivedRoleTicket;
		public MyText CountDown;
		public UnityEngine.UI.VerticalLayoutGroup RepetitionOnSaleSubTagGroupItem;

		private void Awake()
		{
			ProductScrollView = transform.Find("ProductScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
		Content = transform.Find("ProductScrollView/#Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		// The free ticket entry is bound as a LayoutElement, and the page element switches its
		// GameObject on or off as a whole.
		FreeRoleTicketItem = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem").GetComponent<UnityEngine.UI.LayoutElement>();
		FreeRoleTicketTitle = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/FreeRoleTicketTitle").GetComponent<MyText>();
		RoleTicketCount = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/#/RoleTicketCount").GetComponent<MyText>();
		ReceiveFreeRoleTicketBtn = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/ReceiveFreeRoleTicketBtn").GetComponent<UnityEngine.UI.Button>();
		RedDot = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/ReceiveFreeRoleTicketBtn/RedDot").GetComponent<UnityEngine.UI.Image>();
		ReceivedRoleTicket = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/ReceivedRoleTicket").GetComponent<UnityEngine.UI.Image>();
		CountDown = transform.Find("ProductScrollView/#Viewport/Content/FreeRoleTicketItem/#Anim/ReceivedRoleTicket/CountDown").GetComponent<MyText>();
		RepetitionOnSaleSubTagGroupItem = transform.Find("ProductScrollView/#Viewport/Content/RepetitionOnSaleSubTagGroupItem").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		}
	}
}
