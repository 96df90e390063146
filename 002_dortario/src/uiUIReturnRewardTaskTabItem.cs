/*
 * Binds one day tab's button, day labels, selected and unselected nodes, lock mark and red dot
 * from fixed paths in Awake.
 */
using UnityEngine;

public class uiUIReturnRewardTaskTabItem : UnityEngine.MonoBehaviour
{
    public ButtonPress btn;
    public UnityEngine.UI.Image unSelectNode;
    public MyText dayTxt1;
    public UnityEngine.UI.Image selectNode;
    public MyText dayTxt2;
    public UnityEngine.UI.Image lockNode;
    public UnityEngine.UI.Image redDot;
    // Awake is called before the first frame update
    private void Awake()
    {
        // Unlike the top-level tab, every other node here is a child of btn, so the lock mark and
        // dot are inside the button.
        this.btn = this.transform.Find("btn").GetComponent<ButtonPress>();
        this.unSelectNode = this.transform.Find("btn/unSelectNode").GetComponent<UnityEngine.UI.Image>();
        this.dayTxt1 = this.transform.Find("btn/unSelectNode/dayTxt1").GetComponent<MyText>();
        this.selectNode = this.transform.Find("btn/selectNode").GetComponent<UnityEngine.UI.Image>();
        this.dayTxt2 = this.transform.Find("btn/selectNode/dayTxt2").GetComponent<MyText>();
        this.lockNode = this.transform.Find("btn/lockNode").GetComponent<UnityEngine.UI.Image>();
        this.redDot = this.transform.Find("btn/redDot").GetComponent<UnityEngine.UI.Image>();        
    }
}
