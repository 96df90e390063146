/// <summary>
/// Finds the buy button, its price text and the reward prop group by fixed child paths in Awake,
/// where the owning flag pack element reads them.
/// </summary>
public class uiUIStoreFlagPackItem : UnityEngine.MonoBehaviour
{
    public ButtonPress Btn;
    public MyText Price;
    public UnityEngine.UI.VerticalLayoutGroup PropGroup;
    private void Awake()
    {
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
        this.Price = this.transform.Find("Btn/Price").GetComponent<MyText>();
        this.PropGroup = this.transform.Find("PropGroup#").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
    }
}
