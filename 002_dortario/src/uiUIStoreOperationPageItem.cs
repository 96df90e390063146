/// <summary>
/// Binds the activity store page's widgets by hierarchy path in Awake. Every path starts at
/// ProductScrollView/#Viewport/Content. All of the free chest controls sit under #FreeChest/Btn:
/// the chest icon behind #Shadow, the countdown, the tip button, the ad VideoButton, whose node
/// name ends in "#", the not-receivable marker, the free button and the red dot. The section group
/// is a direct child of Content, and UIStoreOperationPageItem fills it with sub-page sections.
/// Moving or renaming any of these nodes makes Find return null, and the following GetComponent
/// call then throws.
/// </summary>
public class uiUIStoreOperationPageItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.ScrollRect ProductScrollView;
    public UnityEngine.UI.VerticalLayoutGroup Content;
    public UnityEngine.UI.Button Btn;
    public UnityEngine.UI.Image ChestIcon;
    public MyText FreeBoxCountDown;
    public ButtonPress FreeChestTipBtn;
    public VideoButton WatchAdBtn;
    public UnityEngine.UI.Image NotCanReceive;
    public ButtonPress FreeBtn;
    public UnityEngine.UI.Image RedDot;
    public UnityEngine.UI.VerticalLayoutGroup ConsumablesSubTagGroupItem;
    private void Awake()
    {
        this.ProductScrollView = this.transform.Find("ProductScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        this.Content = this.transform.Find("ProductScrollView/#Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.Btn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn").GetComponent<UnityEngine.UI.Button>();
        this.ChestIcon = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/#Shadow/ChestIcon").GetComponent<UnityEngine.UI.Image>();
        this.FreeBoxCountDown = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/FreeBoxCountDown").GetComponent<MyText>();
        this.FreeChestTipBtn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/FreeChestTipBtn").GetComponent<ButtonPress>();
        this.WatchAdBtn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/WatchAdBtn#").GetComponent<VideoButton>();
        this.NotCanReceive = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/NotCanReceive").GetComponent<UnityEngine.UI.Image>();
        this.FreeBtn = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/FreeBtn").GetComponent<ButtonPress>();
        this.RedDot = this.transform.Find("ProductScrollView/#Viewport/Content/#FreeChest/Btn/RedDot").GetComponent<UnityEngine.UI.Image>();
        this.ConsumablesSubTagGroupItem = this.transform.Find("ProductScrollView/#Viewport/Content/ConsumablesSubTagGroupItem").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
    }
}
