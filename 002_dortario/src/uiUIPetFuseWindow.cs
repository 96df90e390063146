/*
 * Resolves every node the fuse window uses by path on Awake, so the fields are set before
 * UIPetFuseWindow reads them. Nodes under Bg hold the three buttons and the roots of the three
 * sub-elements. Nodes under FuseArea hold the pet icons and the Spine animation shown during a
 * fuse.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// ui的代码，用于快捷获取节点
public class uiUIPetFuseWindow : MonoBehaviour
{
    public Image Bg;
    public ButtonPress CloseBtn;
    public ButtonPress FuseBtn;
    public ButtonPress NotCanFuseBtn;
    /// <summary>
    /// Shown for the whole fuse animation and hidden again when it completes.
    /// </summary>
    public Image FuseArea;
    public Image MainPetQualityBg_Image;
    /// <summary>
    /// BoneFollowerGraphic makes a UI graphic follow a bone of the Spine skeleton graphic, so these
    /// icons move with the fuse animation.
    /// </summary>
    public BoneFollowerGraphic MainPetQualityBg_BoneFollowerGraphic;
    public Image MainPetIcon;
    public Image ResolvePetIcon1_Image;
    public BoneFollowerGraphic ResolvePetIcon1_BoneFollowerGraphic;
    public Image ResolvePetIcon2_Image;
    public BoneFollowerGraphic ResolvePetIcon2_BoneFollowerGraphic;
    /// <summary>
    /// Plays the start animation; its event01 and completion callbacks hide the resolve icons and
    /// then trigger the fuse.
    /// </summary>
    public SkeletonGraphic FuseAnim;
    public SkeletonSubmeshGraphic Renderer0;
    public SkeletonSubmeshGraphic Renderer1;
    public SkeletonSubmeshGraphic Renderer2;
    public SkeletonSubmeshGraphic Renderer3;
    /// <summary>
    /// Kept as raw GameObjects rather than components, because each is handed to the matching
    /// sub-element's Awake.
    /// </summary>
    public GameObject uiUIPetFuseSlotItem;
    public GameObject uiUIPetFuseAttrGroupItem;
    public GameObject uiUIPetFuseGroupItem;
    void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        CloseBtn = transform.Find("Bg/CloseBtn").GetComponent<ButtonPress>();
        FuseBtn = transform.Find("Bg/FuseBtn").GetComponent<ButtonPress>();
        NotCanFuseBtn = transform.Find("Bg/NotCanFuseBtn").GetComponent<ButtonPress>();
        FuseArea = transform.Find("FuseArea").GetComponent<Image>();
        // The Image and the BoneFollowerGraphic come from the same node, as they do for both
        // resolve icons.
        MainPetQualityBg_Image = transform.Find("FuseArea/MainPetQualityBg").GetComponent<Image>();
        MainPetQualityBg_BoneFollowerGraphic = transform.Find("FuseArea/MainPetQualityBg").GetComponent<BoneFollowerGraphic>();
        MainPetIcon = transform.Find("FuseArea/MainPetQualityBg/MainPetIcon").GetComponent<Image>();
        ResolvePetIcon1_Image = transform.Find("FuseArea/ResolvePetIcon1").GetComponent<Image>();
        ResolvePetIcon1_BoneFollowerGraphic = transform.Find("FuseArea/ResolvePetIcon1").GetComponent<BoneFollowerGraphic>();
        ResolvePetIcon2_Image = transform.Find("FuseArea/ResolvePetIcon2").GetComponent<Image>();
        ResolvePetIcon2_BoneFollowerGraphic = transform.Find("FuseArea/ResolvePetIcon2").GetComponent<BoneFollowerGraphic>();
        FuseAnim = transform.Find("FuseArea/FuseAnim").GetComponent<SkeletonGraphic>();
        Renderer0 = transform.Find("FuseArea/FuseAnim/Renderer0").GetComponent<SkeletonSubmeshGraphic>();
        Renderer1 = transform.Find("FuseArea/FuseAnim/Renderer1").GetComponent<SkeletonSubmeshGraphic>();
        Renderer2 = transform.Find("FuseArea/FuseAnim/Renderer2").GetComponent<SkeletonSubmeshGraphic>();
        Renderer3 = transform.Find("FuseArea/FuseAnim/Renderer3").GetComponent<SkeletonSubmeshGraphic>();
        // These three paths must match the sub-element roots under Bg exactly, or Find returns
        // null and Awake throws.
        uiUIPetFuseSlotItem = transform.Find("Bg/ui#UIPetFuseSlotItem").gameObject;
        uiUIPetFuseAttrGroupItem = transform.Find("Bg/ui#UIPetFuseAttrGroupItem").gameObject;
        uiUIPetFuseGroupItem = transform.Find("Bg/ui#UIPetFuseGroupItem").gameObject;
    }
}
