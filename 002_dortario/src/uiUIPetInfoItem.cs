/*
 * Holds references to the pet info panel's controls, looked up by child path when Unity calls
 * Awake, for UIPetInfoItem to use. Most controls sit under #Top; Shadow, PetAnim and QualityText
 * each supply two components from a single object.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetInfoItem : MonoBehaviour
{
    public Image UnlockCondition;
    public Image AttrGroup;
    public MyText Name;
    public ButtonPress UIQualityItem;
    public Image SelectBg;
    public MyText QualityText_MyText;
    public ContentSizeFitter QualityText_ContentSizeFitter;
    public RectTransform StarNode;
    public Image StarImg1;
    public Image StarImg2;
    public MyText AttrMaxValue;
    public Button DetailBtn;
    public Image Shadow_Image;
    /// <summary>
    /// Re-initialized after each skin change so the shadow follows the new skeleton's bones.
    /// </summary>
    public BoneFollowerGraphic Shadow_BoneFollowerGraphic;
    public SkeletonGraphic PetAnim_SkeletonGraphic;
    public BoneFollowerGraphic PetAnim_BoneFollowerGraphic;
    public Slider ProgressBar;
    public MyText Exp;
    public MyText Level;
    public Button LockBtn;
    /// <summary>
    /// The value is 1 when the pet is locked and 0 when unlocked; LockIcon moves with it.
    /// </summary>
    public Slider LockSlider;
    public Image LockIcon;
    /// <summary>
    /// Spine graphic that plays the randomly chosen feed animation.
    /// </summary>
    public SkeletonGraphic FeedAnim;
    /// <summary>
    /// Only the transform is kept; UIPetInfoItem shows or hides its GameObject and builds its skill
    /// item from it.
    /// </summary>
    public RectTransform UIPetSkillItem;

    private void Awake()
    {
        // A missing path makes Find return null and the GetComponent call throw, so these paths
        // must match the prefab.
        UnlockCondition = transform.Find("UnlockCondition").GetComponent<Image>();
        AttrGroup = transform.Find("AttrGroup").GetComponent<Image>();
        Name = transform.Find("#Top/Name").GetComponent<MyText>();
        UIQualityItem = transform.Find("#Top/UIQualityItem").GetComponent<ButtonPress>();
        SelectBg = transform.Find("#Top/UIQualityItem/SelectBg").GetComponent<Image>();
        QualityText_MyText = transform.Find("#Top/UIQualityItem/QualityText").GetComponent<MyText>();
        QualityText_ContentSizeFitter = transform.Find("#Top/UIQualityItem/QualityText").GetComponent<ContentSizeFitter>();
        StarNode = transform.Find("#Top/UIQualityItem/QualityText/StarNode").GetComponent<RectTransform>();
        StarImg1 = transform.Find("#Top/UIQualityItem/QualityText/StarNode/StarImg1").GetComponent<Image>();
        StarImg2 = transform.Find("#Top/UIQualityItem/QualityText/StarNode/StarImg2").GetComponent<Image>();
        AttrMaxValue = transform.Find("#Top/AttrMaxValue").GetComponent<MyText>();
        DetailBtn = transform.Find("#Top/DetailBtn").GetComponent<Button>();
        Shadow_Image = transform.Find("#Top/Shadow").GetComponent<Image>();
        Shadow_BoneFollowerGraphic = transform.Find("#Top/Shadow").GetComponent<BoneFollowerGraphic>();
        PetAnim_SkeletonGraphic = transform.Find("#Top/PetAnim").GetComponent<SkeletonGraphic>();
        PetAnim_BoneFollowerGraphic = transform.Find("#Top/PetAnim").GetComponent<BoneFollowerGraphic>();
        ProgressBar = transform.Find("#Top/ProgressBar").GetComponent<Slider>();
        Exp = transform.Find("#Top/ProgressBar/Exp").GetComponent<MyText>();
        Level = transform.Find("#Top/Level").GetComponent<MyText>();
        LockBtn = transform.Find("#Top/LockBtn").GetComponent<Button>();
        LockSlider = transform.Find("#Top/LockBtn/LockSlider").GetComponent<Slider>();
        LockIcon = transform.Find("#Top/LockBtn/LockIcon").GetComponent<Image>();
        FeedAnim = transform.Find("#Top/FeedAnim").GetComponent<SkeletonGraphic>();
        // The path includes the trailing # in the object's name.
        UIPetSkillItem = transform.Find("#Top/UIPetSkillItem#").GetComponent<RectTransform>();
    }
}
