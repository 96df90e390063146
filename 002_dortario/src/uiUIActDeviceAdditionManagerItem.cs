/*
 * Caches the six widgets of a manager item, using paths relative to the item's root, for
 * UIActDeviceAdditionManagerItem to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActDeviceAdditionManagerItem : MonoBehaviour
{
    public Image imgManager ;
    public MyText txtManagerName ;
    public Image imgManagerSkillMain ;
    public Image imgManagerSkillMinor ;
    public MyText txtOriginMultiplier ;
    public MyText txtCurMultiplier ;

    private void Awake()
    {
        this.imgManager = this.transform.Find("imgManager").GetComponent<Image>();
        this.txtManagerName = this.transform.Find("txtManagerName").GetComponent<MyText>();
        this.imgManagerSkillMain = this.transform.Find("imgManagerSkillMain").GetComponent<Image>();
        // The minor skill icon is a child of the main skill icon, so it moves with it.
        // UIActDeviceAdditionManagerItem shows or hides it on its own.
        this.imgManagerSkillMinor = this.transform.Find("imgManagerSkillMain/imgManagerSkillMinor").GetComponent<Image>();
        this.txtOriginMultiplier = this.transform.Find("txtOriginMultiplier").GetComponent<MyText>();
        this.txtCurMultiplier = this.transform.Find("txtCurMultiplier").GetComponent<MyText>();
    }
}
