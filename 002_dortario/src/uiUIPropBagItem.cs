/*
 * Finds the prop bag's scroll rect and its content by child path; UIPropBagItem uses PropSV
 * through its bound ui field.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario;
using Spine.Unity;

public class uiUIPropBagItem : UnityEngine.MonoBehaviour
{
    public global::UnityEngine.UI.ScrollRect PropSV;
    public global::UnityEngine.RectTransform Content;

    private void Awake()
    {
        PropSV = this.transform.Find("#bagBg/#/PropSV").GetComponent<global::UnityEngine.UI.ScrollRect>();
        Content = this.transform.Find("#bagBg/#/PropSV/#Viewport/Content").GetComponent<global::UnityEngine.RectTransform>();
    }
}
