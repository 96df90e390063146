/*
 * Binds the parts of a print slot by child path: the filled node with its button, background,
 * icon, count, level, selection mark and red dot, plus the empty node and the arrow. HasPrintNode
 * and NoPrintNode are switched against each other, so every part under HasPrintNode hides with it.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintItem : MonoBehaviour
{
    public RectTransform HasPrintNode;
    public ButtonPress Btn;
    public Image printBg;
    public Image printIcon;
    public MyText txtCount;
    public MyText txtLv;
    public Image select;
    public Image imgRedDot;
    public RectTransform NoPrintNode;
    public Image imgArrow;

    void Awake()
    {
        HasPrintNode = transform.Find("HasPrintNode").GetComponent<RectTransform>();
        Btn = transform.Find("HasPrintNode/Btn").GetComponent<ButtonPress>();
        printBg = transform.Find("HasPrintNode/Btn/printBg").GetComponent<Image>();
        printIcon = transform.Find("HasPrintNode/Btn/printBg/printIcon").GetComponent<Image>();
        txtCount = transform.Find("HasPrintNode/Btn/txtCount").GetComponent<MyText>();
        txtLv = transform.Find("HasPrintNode/Btn/txtLv").GetComponent<MyText>();
        select = transform.Find("HasPrintNode/Btn/select").GetComponent<Image>();
        imgRedDot = transform.Find("HasPrintNode/Btn/imgRedDot").GetComponent<Image>();
        NoPrintNode = transform.Find("NoPrintNode").GetComponent<RectTransform>();
        // The arrow is a direct child outside both nodes, so its visibility is set on its own.
        imgArrow = transform.Find("imgArrow").GetComponent<Image>();
    }
}
