/*
 * Finds in Awake the gallery's background image, close button, scroll view and grid content. The
 * content sits under an object named "#" inside "imgBg/SV", and the gallery window parents its
 * slots to it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class uiUITacticalBoxGalleryWindow : MonoBehaviour {
    public Image imgBg;
    public ButtonPress btnClose;
    public ScrollRect SV;
    public GridLayoutGroup Content;
    void Awake()
    {
        imgBg=transform.Find("imgBg").GetComponent<Image>();
        btnClose=transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
        SV=transform.Find("imgBg/SV").GetComponent<ScrollRect>();
        Content=transform.Find("imgBg/SV/#/Content").GetComponent<GridLayoutGroup>();
    }
   
}
