/*
 * Binds one top-level tab's button, two name labels, selected and unselected nodes, and red dot
 * from fixed child paths in Awake.
 */
using UnityEngine;

public class uiUIReturnRewardTabItem : UnityEngine.MonoBehaviour
{
    public ButtonPress btn;
    public UnityEngine.UI.Image unSelectNode;
    public MyText tabName1;
    public RectTransform selectNode;
    public MyText tabName2;
    public UnityEngine.UI.Image redDot;
    // Awake is called before the first frame update
    private void Awake()
    {
        this.btn = this.transform.Find("btn").GetComponent<ButtonPress>();
        this.unSelectNode = this.transform.Find("btn/unSelectNode").GetComponent<UnityEngine.UI.Image>();
        this.tabName1 = this.transform.Find("btn/unSelectNode/tabName1").GetComponent<MyText>();
        // selectNode, tabName2 and redDot sit under a sibling of btn, not inside it, while the
        // unselected node and tabName1 are children of the button.
        this.selectNode = this.transform.Find("#/selectNode").GetComponent<RectTransform>();
        this.tabName2 = this.transform.Find("#/selectNode/tabName2").GetComponent<MyText>();
        this.redDot = this.transform.Find("#/redDot").GetComponent<UnityEngine.UI.Image>();        
    }
}
