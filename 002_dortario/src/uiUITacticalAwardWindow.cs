/*
 * Finds in Awake the widgets of the tactical award window: name and quality texts, the card
 * background with its star row, icon and level, the attribute list, the HP/ATK labels and values,
 * and the confirm button. All are looked up by fixed paths under "#Content".
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalAwardWindow : MonoBehaviour {
    public MyText Name;
    public MyText Quality;
    public Image Background;
    public HorizontalLayoutGroup StarArea;
    public Image Icon;
    public MyText Level;
    public VerticalLayoutGroup EquipInfoGroup;
    public MyText Label1;
    public MyText Value1;
    public MyText Label2;
    public MyText Value2;
    public ButtonPress ComfirmButton;
    void Awake()
    {
        Name=transform.Find("#Content/#Center/#TacticalArea/#TacticalInfo/Name").GetComponent<MyText>();
        Quality=transform.Find("#Content/#Center/#TacticalArea/#TacticalInfo/Quality").GetComponent<MyText>();
        Background=transform.Find("#Content/#Center/#TacticalArea/#Tactical/Background").GetComponent<Image>();
        // The path ends in "StarArea#" as spelled. UITacticalAwardWindow clones and toggles this
        // group's children as the stars.
        StarArea=transform.Find("#Content/#Center/#TacticalArea/#Tactical/Background/StarArea#").GetComponent<HorizontalLayoutGroup>();
        Icon=transform.Find("#Content/#Center/#TacticalArea/#Tactical/Background/Icon").GetComponent<Image>();
        Level=transform.Find("#Content/#Center/#TacticalArea/#Tactical/Background/Level").GetComponent<MyText>();
        // UITacticalAwardWindow uses this group's children as attribute rows, each with name and
        // value texts as its first two children.
        EquipInfoGroup=transform.Find("#Content/#Center/EquipInfoGroup").GetComponent<VerticalLayoutGroup>();
        Label1=transform.Find("#Content/#Center/#HoldInfoGroup/#HoldInfo/Label1").GetComponent<MyText>();
        Value1=transform.Find("#Content/#Center/#HoldInfoGroup/#HoldInfo/Value1").GetComponent<MyText>();
        Label2=transform.Find("#Content/#Center/#HoldInfoGroup/#HoldInfo/Label2").GetComponent<MyText>();
        Value2=transform.Find("#Content/#Center/#HoldInfoGroup/#HoldInfo/Value2").GetComponent<MyText>();
        // "ComfirmButton" is spelled here as in the hierarchy path.
        ComfirmButton=transform.Find("#Content/ComfirmButton").GetComponent<ButtonPress>();
    }

}
