/// <summary>
/// Finds the helmet pack widgets by fixed child paths in Awake. The Title node supplies three
/// components: the text, a ContentSizeFitter and a TextSetMaxWidth. The detail button is nested
/// under Title. The equipment button, its icon and its level text live under a child named "#". The
/// prop group node's name ends in "#". The price text sits inside Btn. Every lookup must resolve,
/// or GetComponent is called on a null Transform and throws.
/// </summary>
public class uiUIStoreHelmentPackItem : UnityEngine.MonoBehaviour
{
    public ButtonPress Bg;
    public MyText Title_MyText;
    public UnityEngine.UI.ContentSizeFitter Title_ContentSizeFitter;
    public TextSetMaxWidth Title_TextSetMaxWidth;
    public ButtonPress DetailBtn;
    public UnityEngine.UI.Image ProductIcon;
    public ButtonPress EquipDetailBtn;
    public UnityEngine.UI.Image EquipIcon;
    public MyText lvText;
    public UnityEngine.UI.HorizontalLayoutGroup UIStorePropGroupItem;
    public ButtonPress Btn;
    public MyText Price;
    private void Awake()
    {
        this.Bg = this.transform.Find("Bg").GetComponent<ButtonPress>();
        this.Title_MyText = this.transform.Find("Title").GetComponent<MyText>();
        this.Title_ContentSizeFitter = this.transform.Find("Title").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        this.Title_TextSetMaxWidth = this.transform.Find("Title").GetComponent<TextSetMaxWidth>();
        this.DetailBtn = this.transform.Find("Title/DetailBtn").GetComponent<ButtonPress>();
        this.ProductIcon = this.transform.Find("ProductIcon").GetComponent<UnityEngine.UI.Image>();
        this.EquipDetailBtn = this.transform.Find("#/EquipDetailBtn").GetComponent<ButtonPress>();
        this.EquipIcon = this.transform.Find("#/EquipDetailBtn/EquipIcon").GetComponent<UnityEngine.UI.Image>();
        this.lvText = this.transform.Find("#/EquipDetailBtn/lvText").GetComponent<MyText>();
        this.UIStorePropGroupItem = this.transform.Find("UIStorePropGroupItem#").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
        this.Price = this.transform.Find("Btn/Price").GetComponent<MyText>();
    }
}
