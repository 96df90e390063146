/*
 * Looks up the convert popup's title, two scroll views with their content rects, the arrow image
 * and the confirm button by path in Awake, and exposes them for UIGearPrintConvertPopWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGearPrintConvertPopWindow : MonoBehaviour
{
    public MyText title;
    public ScrollRect printSw;
    public RectTransform printSwContent;
    public Image arrow;
    public ScrollRect gearSw;
    public RectTransform gearSwContent;
    public ButtonPress btnSure;

    private void Awake()
    {
        title = transform.Find("#top/title").GetComponent<MyText>();
        // Segments such as "#" are literal child object names in the path.
        printSw = transform.Find("#top/#/printSw").GetComponent<ScrollRect>();
        printSwContent = transform.Find("#top/#/printSw/#/printSwContent").GetComponent<RectTransform>();
        arrow = transform.Find("arrow").GetComponent<Image>();
        gearSw = transform.Find("#bot/#/gearSw").GetComponent<ScrollRect>();
        gearSwContent = transform.Find("#bot/#/gearSw/#/gearSwContent").GetComponent<RectTransform>();
        btnSure = transform.Find("#bot/btnSure").GetComponent<ButtonPress>();
    }
}
