/*
 * Binds a gear slot's view in Awake. QualityBg is taken as a ButtonPress, which the logic class
 * uses both as its click target and, through its image, as the quality background.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITotalRevenueBlueprintGearItem : MonoBehaviour
{
    public ButtonPress QualityBg;
    public Image Icon;
    public MyText RevenueValue;

    private void Awake() 
    {
        QualityBg = this.transform.Find("QualityBg").GetComponent<ButtonPress>(); 
        Icon = this.transform.Find("Icon").GetComponent<Image>(); 
        RevenueValue = this.transform.Find("RevenueValue").GetComponent<MyText>(); 
    }
}
