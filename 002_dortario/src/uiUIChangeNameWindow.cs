/*
 * View holder for the rename window that finds each widget by path under mainContent on Awake. The
 * field and its image are read from the same InputFieldName object.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIChangeNameWindow : MonoBehaviour
{
    public Image      mainContent;
    public ButtonPress btnClose;
    public Image       InputFieldName_Image;
    public InputField  InputFieldName_InputField;
    public ButtonPress btnConfirm_free;
    public ButtonPress btnConfirm_diamond;
    public MyText      txtChangeNameCost;
    private void Awake()
    {
        mainContent = transform.Find("mainContent").GetComponent<Image>();
        btnClose = transform.Find("mainContent/btnClose").GetComponent<ButtonPress>();
        InputFieldName_Image = transform.Find("mainContent/InputFieldName").GetComponent<Image>();
        InputFieldName_InputField = transform.Find("mainContent/InputFieldName").GetComponent<InputField>();
        btnConfirm_free = transform.Find("mainContent/btnConfirm_free").GetComponent<ButtonPress>();
        btnConfirm_diamond = transform.Find("mainContent/btnConfirm_diamond").GetComponent<ButtonPress>();
        // The cost label is a child of the diamond confirm button's object, nested under its "#"
        // node.
        txtChangeNameCost = transform.Find("mainContent/btnConfirm_diamond/#/txtChangeNameCost").GetComponent<MyText>();
    }
}
