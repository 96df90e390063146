/*
 * Binds the tab's scroll view and content, the convert and select-all buttons, and the select-all
 * check mark by child path. The paths are relative to this object and include the "#" names
 * exactly, so any mismatch throws on Awake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintConvertTab : MonoBehaviour
{
    public ScrollRect PrintSV;
    public RectTransform Content;
    public ButtonPress BtnDecompose;
    public ButtonPress SelectAllBtn;
    public Image SelectAllCheck;

    void Awake()
    {
        PrintSV = transform.Find("PrintSV").GetComponent<ScrollRect>();
        Content = transform.Find("PrintSV/#Viewport/Content").GetComponent<RectTransform>();
        BtnDecompose = transform.Find("BtnDecompose").GetComponent<ButtonPress>();
        SelectAllBtn = transform.Find("#SelectAllNode/SelectAllBtn").GetComponent<ButtonPress>();
        // The check mark is a child of the button, and UIPrintConvertTab turns it on and off.
        SelectAllCheck = transform.Find("#SelectAllNode/SelectAllBtn/SelectAllCheck").GetComponent<Image>();
    }
}
