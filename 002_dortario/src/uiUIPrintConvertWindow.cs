/*
 * Binds the window's material count text, close button and the tab's node by child path.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintConvertWindow : MonoBehaviour
{
    public MyText txtPropCount;
    public ButtonPress BtnClose;
    public GameObject uiUIPrintConvertTab;

    void Awake()
    {
        txtPropCount = transform.Find("#Top/#imgProp/txtPropCount").GetComponent<MyText>();
        BtnClose = transform.Find("#Bottom/BtnClose").GetComponent<ButtonPress>();
        // Kept as a GameObject, which the window passes to UIPrintConvertTab.Awake as the tab's
        // root.
        uiUIPrintConvertTab = transform.Find("#Mid/ui#UIPrintConvertTab").gameObject;
    }
}
