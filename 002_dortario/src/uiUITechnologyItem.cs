/*
 * View bindings for UITechnologyItem. Awake resolves the level text, icon and red dot, and takes
 * three components from the same Upgrade child.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class uiUITechnologyItem : MonoBehaviour
{
    public Text Lvl;
    public Image Icon;
    public Button Upgrade_Button;
    public CostButton Upgrade_CostButton;
    public Dortario.Game.ButtonScaleAnim Upgrade_ButtonScaleAnim;
    public MyText Cost_Upgrade;
    public RedDoter RedDot;
    void Awake()
    {
       Lvl=transform.Find("Lvl").GetComponent<Text>();
             Icon=transform.Find("Icon").GetComponent<Image>();
             Upgrade_Button=transform.Find("Upgrade").GetComponent<Button>();
             // UITechnologyItem attaches its click through this CostButton's Btn, not through
             // Upgrade_Button.
             Upgrade_CostButton=transform.Find("Upgrade").GetComponent<CostButton>();
             Upgrade_ButtonScaleAnim=transform.Find("Upgrade").GetComponent<Dortario.Game.ButtonScaleAnim>();
             Cost_Upgrade=transform.Find("Upgrade/#/Cost_Upgrade").GetComponent<MyText>();
             RedDot=transform.Find("RedDot").GetComponent<RedDoter>();
    }
}
