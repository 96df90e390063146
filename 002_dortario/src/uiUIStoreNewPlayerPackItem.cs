/// <summary>
/// Finds the new player pack widgets in Awake. The prop group node's name ends in "#", the value
/// ratio sits under a child named "#", and the price text is nested inside Btn.
/// UIStoreNewPlayerPackItem reads these fields.
/// </summary>
public class uiUIStoreNewPlayerPackItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.HorizontalLayoutGroup UIStorePropGroupItem;
    public MyText ValueRatio;
    public MyText txtCountDown;
    public ButtonPress Btn;
    public MyText Price;
    private void Awake()
    {
        this.UIStorePropGroupItem = this.transform.Find("UIStorePropGroupItem#").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.ValueRatio = this.transform.Find("#/ValueRatio").GetComponent<MyText>();
        this.txtCountDown = this.transform.Find("txtCountDown").GetComponent<MyText>();
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
        this.Price = this.transform.Find("Btn/Price").GetComponent<MyText>();
    }
}
