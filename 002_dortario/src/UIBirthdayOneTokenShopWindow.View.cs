/*
 * Looks up the close button and scroll view under #Content when the component wakes; the path
 * strings must match the prefab exactly, including the trailing '#' in ScrollView#.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBirthdayOneTokenShopWindow : UnityEngine.MonoBehaviour
{
    public ButtonPress CloseButton;
    public UnityEngine.UI.ScrollRect ScrollView;
    private void Awake()
    {
        var trans_content_closebutton = this.transform.Find("#Content/CloseButton");
        this.CloseButton = trans_content_closebutton.GetComponent<ButtonPress>();
        var trans_content_scrollview = this.transform.Find("#Content/ScrollView#");
        this.ScrollView = trans_content_scrollview.GetComponent<UnityEngine.UI.ScrollRect>();
    }
}
