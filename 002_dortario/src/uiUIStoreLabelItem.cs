/// <summary>
/// Finds the tab icon, red dot and button among the direct children in Awake; UIStoreLabelItem
/// reads these fields.
/// </summary>
public class uiUIStoreLabelItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image Icon;
    public UnityEngine.UI.Image RedDot;
    public ButtonPress Btn;
    private void Awake()
    {
        this.Icon = this.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
        this.RedDot = this.transform.Find("RedDot").GetComponent<UnityEngine.UI.Image>();
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
    }
}
