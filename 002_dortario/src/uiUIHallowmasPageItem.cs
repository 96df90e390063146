/*
 * Binds the page tab's button, two labels, red dot and selected image by child path in Awake. The
 * plain label and dot sit under btnSelect, and the selected label sits under imgSelect, so hiding
 * either root also hides its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIHallowmasPageItem : MonoBehaviour
{
    public ButtonPress btnSelect;
    public MyText txtPage;
    public Image imgReddot;
    public Image imgSelect;
    public MyText txtSelectPage;

    private void Awake()
    {
        btnSelect = transform.Find("btnSelect").GetComponent<ButtonPress>();
        txtPage = transform.Find("btnSelect/txtPage").GetComponent<MyText>();
        imgReddot = transform.Find("btnSelect/imgReddot").GetComponent<Image>();
        imgSelect = transform.Find("imgSelect").GetComponent<Image>();
        txtSelectPage = transform.Find("imgSelect/txtSelectPage").GetComponent<MyText>();
    }
}
