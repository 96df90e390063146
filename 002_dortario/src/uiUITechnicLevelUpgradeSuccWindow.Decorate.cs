/*
 * Caches the success window's Spine graphic in Awake, along with the two level texts and the
 * content node placed beneath it.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITechnicLevelUpgradeSuccWindow : MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic Spine;
    public MyText BeforeLevel;
    public MyText CurrLevel;
    public RectTransform LevelContent;
    private void Awake()
    {
        this.Spine = this.transform.Find("Spine").GetComponent<Spine.Unity.SkeletonGraphic>();
        // Both level texts sit under #-prefixed nodes inside the Spine object, and LevelContent is
        // a direct child of it.
        BeforeLevel = transform.Find("Spine/#Node1/BeforeLevel").GetComponent<MyText>();
        CurrLevel = transform.Find("Spine/#Node2/CurrLevel").GetComponent<MyText>();
        LevelContent = transform.Find("Spine/LevelContent").GetComponent<RectTransform>();
    }
}
