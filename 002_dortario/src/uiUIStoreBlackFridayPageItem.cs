/*
 * Collects the Black Friday page's widgets by path under this object's transform during Awake.
 * These are the scroll view and its content, the remaining-time label, the free-ticket count, the
 * claim button with its red dot, the received mark, and the two product containers. Each path must
 * exist, because Find returns null for a missing one and the chained GetComponent then throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIStoreBlackFridayPageItem:MonoBehaviour
{
    public ScrollRect ProductScrollView;
    public VerticalLayoutGroup Content;
    public MyText leastTime;
    public MyText TicketCount;
    public Button ReceiveFreeTicketBtn;
    public Image RedDot;
    public Image ReceivedTicket;
    public LayoutElement ValueBundleContext;
    public LayoutElement  LimitDiscountContext_LayoutElement;
    public HorizontalLayoutGroup LimitDiscountContext_HorizontalLayoutGroup;
    public GameObject uiUIBlackFridayValueBundleItem;

    private void Awake() {
    this.ProductScrollView = this.transform.Find("ProductScrollView").GetComponent<ScrollRect>();
    this.Content = this.transform.Find("ProductScrollView/#Viewport/Content").GetComponent<VerticalLayoutGroup>();
    this.leastTime = this.transform.Find("ProductScrollView/#Viewport/Content/#title/#/leastTime").GetComponent<MyText>();
    this.TicketCount = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeTicket/#/TicketCount").GetComponent<MyText>();
    this.ReceiveFreeTicketBtn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeTicket/ReceiveFreeTicketBtn").GetComponent<Button>();
    this.RedDot = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeTicket/ReceiveFreeTicketBtn/RedDot").GetComponent<Image>();
    this.ReceivedTicket = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeTicket/ReceivedTicket").GetComponent<Image>();
    this.ValueBundleContext = this.transform.Find("ProductScrollView/#Viewport/Content/ValueBundleContext").GetComponent<LayoutElement>();
    this.LimitDiscountContext_LayoutElement = this.transform.Find("ProductScrollView/#Viewport/Content/LimitDiscountContext").GetComponent<LayoutElement>();
    // LimitDiscountContext is looked up twice because the same object carries both a LayoutElement
    // and a HorizontalLayoutGroup.
    this.LimitDiscountContext_HorizontalLayoutGroup = this.transform.Find("ProductScrollView/#Viewport/Content/LimitDiscountContext").GetComponent<HorizontalLayoutGroup>();
      // This field holds the GameObject itself, the first card found under ValueBundleContext,
      // rather than a component.
      this.uiUIBlackFridayValueBundleItem = this.transform.Find("ProductScrollView/#Viewport/Content/ValueBundleContext/ui#UIBlackFridayValueBundleItem").gameObject;
  }
}
