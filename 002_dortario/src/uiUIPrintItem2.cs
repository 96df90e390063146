/*
 * Binds the convert tab's print slot by child path, with a layout like the other slot. Here the
 * level text sits under an extra Lv node, a "new" badge is added and there is no count text.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintItem2 : MonoBehaviour
{
    public RectTransform HasPrintNode;
    public ButtonPress Btn;
    public Image printBg;
    public Image printIcon;
    public MyText lvText;
    public Image select;
    public Image imgRedDot;
    public RectTransform NoPrintNode;
    public Image imgArrow;
    public Image imgNew;

    void Awake()
    {
        HasPrintNode = transform.Find("HasPrintNode").GetComponent<RectTransform>();
        Btn = transform.Find("HasPrintNode/Btn").GetComponent<ButtonPress>();
        printBg = transform.Find("HasPrintNode/Btn/printBg").GetComponent<Image>();
        printIcon = transform.Find("HasPrintNode/Btn/printBg/printIcon").GetComponent<Image>();
        // The Lv node sits between the button and the text; UIPrintItem2 writes the level into
        // this text.
        lvText = transform.Find("HasPrintNode/Btn/Lv/lvText").GetComponent<MyText>();
        select = transform.Find("HasPrintNode/Btn/select").GetComponent<Image>();
        imgRedDot = transform.Find("HasPrintNode/Btn/imgRedDot").GetComponent<Image>();
        NoPrintNode = transform.Find("NoPrintNode").GetComponent<RectTransform>();
        // The arrow is a direct child outside HasPrintNode, which is why InitEmptyView hides it
        // separately.
        imgArrow = transform.Find("imgArrow").GetComponent<Image>();
        // The badge sits under the button; UIPrintItem2.SetNew toggles it, and the convert tab
        // drives it from IsPrintNew.
        imgNew = transform.Find("HasPrintNode/Btn/imgNew").GetComponent<Image>();
    }
}
