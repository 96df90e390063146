/*
 * Binds the chest row's view in Awake. It resolves the name text, icon, revenue text and jump
 * button from direct children by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITotalRevenueBlueprintChestItem : MonoBehaviour
{
    public MyText ChestName;
    public Image ChestIcon;
    public MyText RevenueValue;
    public ButtonPress JumpBtn;

    private void Awake()
    {
        ChestName = this.transform.Find("ChestName").GetComponent<MyText>();
        ChestIcon = this.transform.Find("ChestIcon").GetComponent<Image>();
        RevenueValue = this.transform.Find("RevenueValue").GetComponent<MyText>();
        JumpBtn = this.transform.Find("JumpBtn").GetComponent<ButtonPress>();
    }
}
