/*
 * Caches the widgets of one New Year tab by their fixed child paths in Awake: a clickable button
 * with its label and red dot, and a separate selected image with its own label.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearTab : MonoBehaviour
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
