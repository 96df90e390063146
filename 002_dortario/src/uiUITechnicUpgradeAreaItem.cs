/*
 * View bindings for UITechnicUpgradeAreaItem, found by child path in Awake. The count text is
 * nested inside the progress slider, so moving the slider moves the text with it.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class uiUITechnicUpgradeAreaItem : MonoBehaviour
{
    public MyText RankName;
    public Slider PropProgress;
    public MyText UpgradeNeedPropCount;
    public Button UpgradeBtn;
    void Awake()
    {
        RankName=transform.Find("RankName").GetComponent<MyText>();
        PropProgress=transform.Find("PropProgress").GetComponent<Slider>();
        UpgradeNeedPropCount=transform.Find("PropProgress/UpgradeNeedPropCount").GetComponent<MyText>();
        UpgradeBtn=transform.Find("UpgradeBtn").GetComponent<Button>();
    }
}
