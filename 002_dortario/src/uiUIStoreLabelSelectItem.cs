/// <summary>
/// Finds the selected tab's icon, name text and red dot in Awake, all under a child named "#".
/// </summary>
public class uiUIStoreLabelSelectItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image Icon;
    public MyText TagName;
    public UnityEngine.UI.Image RedDot;
    private void Awake()
    {
        this.Icon = this.transform.Find("#/Icon").GetComponent<UnityEngine.UI.Image>();
        this.TagName = this.transform.Find("#/TagName").GetComponent<MyText>();
        this.RedDot = this.transform.Find("#/RedDot").GetComponent<UnityEngine.UI.Image>();
    }
}
