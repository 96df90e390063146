/*
 * Looks up the forecast window's background, close button, scroll view and item container by child
 * path on Awake, for UIActTerrainForecastWindow to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrainForecastWindow : MonoBehaviour
{
    private void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        BtnClose = transform.Find("BtnClose").GetComponent<ButtonPress>();
        SV = transform.Find("SV").GetComponent<ScrollRect>();
        Viewport = transform.Find("SV/Viewport").GetComponent<RectMask2D>();
        ItemsParent = transform.Find("SV/Viewport/ItemsParent").GetComponent<VerticalLayoutGroup>();
    }

    public Image Bg;
    public ButtonPress BtnClose;
    public ScrollRect SV;
    public RectMask2D Viewport;
    public VerticalLayoutGroup ItemsParent;
}
