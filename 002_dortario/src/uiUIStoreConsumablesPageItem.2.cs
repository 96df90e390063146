/// <summary>
/// Binds the consumables store page's child widgets by hierarchy path when Unity calls Awake, so
/// the owning element can read them as public fields. Every path goes through
/// ProductScrollView/#Viewport/Content. The free diamond widgets sit under #FreeDiamond/#Anim, with
/// the red dot inside the receive button and the countdown inside the received marker.
/// Transform.Find returns null for a path that does not exist, and calling GetComponent on that
/// null throws. Renaming or moving any of these nodes in the prefab therefore breaks the whole
/// binding.
/// </summary>
public class uiUIStoreConsumablesPageItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.ScrollRect ProductScrollView;
    public UnityEngine.UI.VerticalLayoutGroup Content;
    public MyText FreeDiamondTitle;
    public MyText DiamondCount;
    public UnityEngine.UI.Button ReceiveFreeDiamondBtn;
    public UnityEngine.UI.Image RedDot;
    public UnityEngine.UI.Image ReceivedDiamond;
    public MyText CountDown;
    public UnityEngine.UI.VerticalLayoutGroup ConsumablesSubTagGroupItem;
    private void Awake()
    {
        this.ProductScrollView = this.transform.Find("ProductScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        this.Content = this.transform.Find("ProductScrollView/#Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.FreeDiamondTitle = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/FreeDiamondTitle").GetComponent<MyText>();
        this.DiamondCount = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/#/DiamondCount").GetComponent<MyText>();
        this.ReceiveFreeDiamondBtn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/ReceiveFreeDiamondBtn").GetComponent<UnityEngine.UI.Button>();
        this.RedDot = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/ReceiveFreeDiamondBtn/RedDot").GetComponent<UnityEngine.UI.Image>();
        this.ReceivedDiamond = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/ReceivedDiamond").GetComponent<UnityEngine.UI.Image>();
        this.CountDown = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeDiamond/#Anim/ReceivedDiamond/CountDown").GetComponent<MyText>();
        this.ConsumablesSubTagGroupItem = this.transform.Find("ProductScrollView/#Viewport/Content/ConsumablesSubTagGroupItem").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
    }
}
