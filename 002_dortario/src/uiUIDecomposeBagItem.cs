/*
 * Finds fixed child paths under its own transform in Awake and stores the scroll view, buttons and
 * images that UIDecomposeBagItem binds to.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDecomposeBagItem : MonoBehaviour
{
    public ScrollRect GearSV;
    public RectTransform Content;
    public ButtonPress BtnDecompose;
    public Image finger;
    public ButtonPress SelectAllBtn;
    public Image SelectAllCheck;
    private void Awake()
    {
        // Each path must match the hierarchy; a missing child makes Find return null, and
        // GetComponent then throws.
        GearSV = transform.Find("GearSV").GetComponent<ScrollRect>();
        Content = transform.Find("GearSV/#Viewport/Content").GetComponent<RectTransform>();
        BtnDecompose = transform.Find("BtnDecompose").GetComponent<ButtonPress>();
        finger = transform.Find("BtnDecompose/finger").GetComponent<Image>();
        SelectAllBtn = transform.Find("#SelectAllNode/SelectAllBtn").GetComponent<ButtonPress>();
        SelectAllCheck = transform.Find("#SelectAllNode/SelectAllBtn/SelectAllCheck").GetComponent<Image>();
    }
}
