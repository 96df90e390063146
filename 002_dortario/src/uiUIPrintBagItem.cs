/*
 * Finds the print bag's scroll rect, its content and the finger overlay by child path;
 * UIPrintBagItem reads PrintSV and finger through its bound ui field.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario;
using Spine.Unity;

public class uiUIPrintBagItem : UnityEngine.MonoBehaviour
{
    public global::UnityEngine.UI.ScrollRect PrintSV;
    public global::UnityEngine.RectTransform Content;
    public RectTransform finger;

    private void Awake()
    {
        PrintSV = this.transform.Find("#bagBg/#/PrintSV").GetComponent<global::UnityEngine.UI.ScrollRect>();
        Content = this.transform.Find("#bagBg/#/PrintSV/#Viewport/Content").GetComponent<global::UnityEngine.RectTransform>();
        finger = this.transform.Find("#bagBg/#/PrintSV/finger").GetComponent<RectTransform>();
    }
}
