/*
 * Binds the opening window's widgets by child path at wake. These are the press mask that closes
 * the window, the content panel with the pet name, quality, preview animation and attribute list,
 * and the separate chest spine that plays before the content appears.
 */
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxOpenWindow : MonoBehaviour
{
    public ButtonPress mask;
    public RectTransform tranContent;
    public MyText txtPetName;
    public MyText txtPetQuality;
    public SkeletonGraphic petAnim;
    public VerticalLayoutGroup attrGroup;
    public SkeletonGraphic spine;

    private void Awake()
    {
        mask = transform.Find("mask").GetComponent<ButtonPress>();
        tranContent = transform.Find("tranContent").GetComponent<RectTransform>();
        txtPetName = transform.Find("tranContent/txtPetName").GetComponent<MyText>();
        txtPetQuality = transform.Find("tranContent/txtPetQuality").GetComponent<MyText>();
        petAnim = transform.Find("tranContent/petAnim").GetComponent<SkeletonGraphic>();
        attrGroup = transform.Find("tranContent/attrGroup").GetComponent<VerticalLayoutGroup>();
        spine = transform.Find("spine").GetComponent<SkeletonGraphic>();
    }
}
