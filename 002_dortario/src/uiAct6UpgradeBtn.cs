/*
 * Caches the button sprite, level text, arrow, elevator button and tips text by child path in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiAct6UpgradeBtn : MonoBehaviour
{
    public Image imgBtn;
    public MyText txtLevel;
    public Image imgArrow;
    public ButtonPress btnUpgradeElevator;
    public MyText txtTips;
    /// <summary>
    /// These two come from the arrow under btnUpgradeElevator, which is a different node from
    /// imgArrow under imgBtn; Act6UpgradeBtn animates and toggles only imgArrow.
    /// </summary>
    public Image imgArrow_Image;
    public LayoutElement imgArrow_LayoutElement;

    private void Awake()
    {
        imgBtn = transform.Find("imgBtn").GetComponent<Image>();
        txtLevel = transform.Find("imgBtn/txtLevel").GetComponent<MyText>();
        imgArrow = transform.Find("imgBtn/imgArrow").GetComponent<Image>();
        btnUpgradeElevator = transform.Find("btnUpgradeElevator").GetComponent<ButtonPress>();
        txtTips = transform.Find("btnUpgradeElevator/txtTips").GetComponent<MyText>();
        imgArrow_Image = transform.Find("btnUpgradeElevator/imgArrow").GetComponent<Image>();
        imgArrow_LayoutElement = transform.Find("btnUpgradeElevator/imgArrow").GetComponent<LayoutElement>();
    }
}
