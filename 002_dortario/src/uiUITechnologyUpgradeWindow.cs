/*
 * View bindings for UITechnologyUpgradeWindow, resolved in Awake through nested child paths. The
 * Arrow and Upgrade children each supply two components from one object. A path that no longer
 * matches the prefab makes the chained GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITechnologyUpgradeWindow : MonoBehaviour
{
    public Text Name;
    public Button Close;
    public Image Icon;
    public Text Lvl;
    public Text Desc;
    public Text ShortDesc;
    public HorizontalLayoutGroup Effect;
    public MyText CurrentValue;
    public Image Arrow_Image;
    public LayoutElement Arrow_LayoutElement;
    public MyText NextValue;
    public Text CostDesc;
    public ButtonPress Upgrade_ButtonPress;
    public CostButton Upgrade_CostButton;
    public MyText Cost_Upgrade;
    public MyText Max;

    void Awake()
    {
        Name = transform.Find("#/Name").GetComponent<Text>();
        Close = transform.Find("#/Close").GetComponent<Button>();
        // Icon and Lvl sit four levels down, while Desc, ShortDesc and the Effect row sit three
        // levels down.
        Icon = transform.Find("#/#/#/#/Icon").GetComponent<Image>();
        Lvl = transform.Find("#/#/#/#/Lvl").GetComponent<Text>();
        Desc = transform.Find("#/#/#/Desc").GetComponent<Text>();
        ShortDesc = transform.Find("#/#/#/ShortDesc").GetComponent<Text>();
        Effect = transform.Find("#/#/#/Effect").GetComponent<HorizontalLayoutGroup>();
        // The Effect row holds the current value, the arrow and the next value; the window toggles
        // the arrow and the next value by level.
        CurrentValue = transform.Find("#/#/#/Effect/CurrentValue").GetComponent<MyText>();
        Arrow_Image = transform.Find("#/#/#/Effect/Arrow").GetComponent<Image>();
        Arrow_LayoutElement = transform.Find("#/#/#/Effect/Arrow").GetComponent<LayoutElement>();
        NextValue = transform.Find("#/#/#/Effect/NextValue").GetComponent<MyText>();
        CostDesc = transform.Find("#/CostDesc").GetComponent<Text>();
        // ButtonPress and CostButton come from the same Upgrade object, and the window listens
        // through CostButton.Btn.
        Upgrade_ButtonPress = transform.Find("#/Upgrade").GetComponent<ButtonPress>();
        Upgrade_CostButton = transform.Find("#/Upgrade").GetComponent<CostButton>();
        Cost_Upgrade = transform.Find("#/Upgrade/#/Cost_Upgrade").GetComponent<MyText>();
        Max = transform.Find("#/Max").GetComponent<MyText>();
    }
}
