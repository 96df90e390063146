/// <summary>
/// Caches the parts of each dungeon prefab so that the matching UI class can reach them through its
/// [UIViewBinding] field. Each class here is a MonoBehaviour whose Awake finds child nodes by
/// slash-separated paths relative to its own transform and stores the component found there in a
/// public field. When one node carries two components, both are fetched from the same path into
/// separate fields that carry the node name plus the component type. Awake assigns every field, so
/// any reference set in the Inspector is replaced. The paths must match the prefab hierarchy,
/// because a missing node makes Transform.Find return null and the chained GetComponent call then
/// throws.
/// </summary>
public class uiUIDressedGearItem : UnityEngine.MonoBehaviour
{
    public ButtonPress Btn;
    public UnityEngine.RectTransform HasGearNode;
    public UnityEngine.UI.Image ImgGearBg;
    public UnityEngine.UI.Image imgGear;
    public MyText txtGearLv;
    public UnityEngine.UI.Image NoGearNode;
    public UnityEngine.UI.Image imgLock;
    public UnityEngine.UI.Image SlotBg;
    public MyText txtSlotId;
    public UnityEngine.UI.Image selected_Image;
    public UIOutline selected_UIOutline;
    public UnityEngine.UI.Image imgArrow;
    public Spine.Unity.SkeletonGraphic spineGlow;
    private void Awake()
    {
        // Every lookup in this class starts at the Btn child, so renaming Btn in the prefab breaks
        // all of them.
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
        this.HasGearNode = this.transform.Find("Btn/HasGearNode").GetComponent<UnityEngine.RectTransform>();
        this.ImgGearBg = this.transform.Find("Btn/HasGearNode/ImgGearBg").GetComponent<UnityEngine.UI.Image>();
        this.imgGear = this.transform.Find("Btn/HasGearNode/ImgGearBg/imgGear").GetComponent<UnityEngine.UI.Image>();
        this.txtGearLv = this.transform.Find("Btn/HasGearNode/ImgGearBg/txtGearLv").GetComponent<MyText>();
        this.NoGearNode = this.transform.Find("Btn/NoGearNode").GetComponent<UnityEngine.UI.Image>();
        this.imgLock = this.transform.Find("Btn/imgLock").GetComponent<UnityEngine.UI.Image>();
        this.SlotBg = this.transform.Find("Btn/SlotBg").GetComponent<UnityEngine.UI.Image>();
        this.txtSlotId = this.transform.Find("Btn/SlotBg/txtSlotId").GetComponent<MyText>();
        // The single selected node supplies both an Image and a UIOutline.
        this.selected_Image = this.transform.Find("Btn/selected").GetComponent<UnityEngine.UI.Image>();
        this.selected_UIOutline = this.transform.Find("Btn/selected").GetComponent<UIOutline>();
        this.imgArrow = this.transform.Find("Btn/imgArrow").GetComponent<UnityEngine.UI.Image>();
        this.spineGlow = this.transform.Find("Btn/spineGlow").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}

public class uiUIDropEquipAttrItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image Bg_Image;
    public UnityEngine.UI.HorizontalLayoutGroup Bg_HorizontalLayoutGroup;
    public MyText AttrName_MyText;
    public UnityEngine.UI.ContentSizeFitter AttrName_ContentSizeFitter;
    public MyText AttrValue;
    public UnityEngine.UI.Image AddArrow;
    public UnityEngine.UI.Image SubArrow;
    private void Awake()
    {
        // Bg supplies the Image whose RectTransform UIDropEquipAttrItem rebuilds, and a
        // HorizontalLayoutGroup on the same node.
        this.Bg_Image = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
        this.Bg_HorizontalLayoutGroup = this.transform.Find("Bg").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.AttrName_MyText = this.transform.Find("Bg/AttrName").GetComponent<MyText>();
        this.AttrName_ContentSizeFitter = this.transform.Find("Bg/AttrName").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        this.AttrValue = this.transform.Find("Bg/AttrValue").GetComponent<MyText>();
        // The arrows are children of the root, beside Bg rather than inside it.
        this.AddArrow = this.transform.Find("AddArrow").GetComponent<UnityEngine.UI.Image>();
        this.SubArrow = this.transform.Find("SubArrow").GetComponent<UnityEngine.UI.Image>();
    }
}

public class uiUIDropItem : UnityEngine.MonoBehaviour
{
    public AssetKits.ParticleImage.ParticleImage Particle;
    public UnityEngine.RectTransform Target;
    private void Awake()
    {
        // UIDropItem plays and repositions Particle each frame. It also moves Target to the
        // flight's end point.
        this.Particle = this.transform.Find("Particle").GetComponent<AssetKits.ParticleImage.ParticleImage>();
        this.Target = this.transform.Find("Target").GetComponent<UnityEngine.RectTransform>();
    }
}

public class uiUIDungeonBossComingWindow : UnityEngine.MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic spine;
    public MyText txt;
    private void Awake()
    {
        this.spine = this.transform.Find("spine").GetComponent<Spine.Unity.SkeletonGraphic>();
        // Nodes whose names start with # appear in this file only inside paths, as here with
        // #BoneFollower, and never get a field of their own.
        this.txt = this.transform.Find("#BoneFollower/txt").GetComponent<MyText>();
    }
}

public class uiUIDungeonDefeatWindow : UnityEngine.MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic spine;
    public MyText txtLevelName;
    public ButtonPress btnSure;
    public UnityEngine.UI.VerticalLayoutGroup tranImproveList;
    public ButtonPress btnJump;
    private void Awake()
    {
        this.spine = this.transform.Find("spine").GetComponent<Spine.Unity.SkeletonGraphic>();
        this.txtLevelName = this.transform.Find("txtLevelName").GetComponent<MyText>();
        this.btnSure = this.transform.Find("btnSure").GetComponent<ButtonPress>();
        this.tranImproveList = this.transform.Find("tranImproveList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        // btnJump sits under tranImproveList, so its path goes through that list's #bg child.
        this.btnJump = this.transform.Find("tranImproveList/#bg/btnJump").GetComponent<ButtonPress>();
    }
}

public class uiUIDungeonDetail1 : UnityEngine.MonoBehaviour
{
    public MyText CountText;
    public MyText RecordText;
    public UnityEngine.UI.ScrollRect RewardScroll;
    public UnityEngine.UI.HorizontalLayoutGroup RewardContainer_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter RewardContainer_ContentSizeFitter;
    public UnityEngine.UI.Slider ProgressBar_Slider;
    public UnityEngine.UI.LayoutElement ProgressBar_LayoutElement;
    private void Awake()
    {
        this.CountText = this.transform.Find("#Content/#CornerBackground/CountText").GetComponent<MyText>();
        this.RecordText = this.transform.Find("#ProgressArea/#RecordArea/RecordText").GetComponent<MyText>();
        this.RewardScroll = this.transform.Find("#ProgressArea/RewardScroll").GetComponent<UnityEngine.UI.ScrollRect>();
        // RewardContainer supplies both a layout group and a fitter. UIDungeonDetail1 reads the
        // group's padding and spacing, and uses the fitter's RectTransform to size and move the
        // reward strip.
        this.RewardContainer_HorizontalLayoutGroup = this.transform.Find("#ProgressArea/RewardScroll/#Mask/RewardContainer").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.RewardContainer_ContentSizeFitter = this.transform.Find("#ProgressArea/RewardScroll/#Mask/RewardContainer").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // ProgressBar is a child of RewardContainer, so it moves with the reward strip whenever
        // the container is shifted.
        this.ProgressBar_Slider = this.transform.Find("#ProgressArea/RewardScroll/#Mask/RewardContainer/ProgressBar").GetComponent<UnityEngine.UI.Slider>();
        this.ProgressBar_LayoutElement = this.transform.Find("#ProgressArea/RewardScroll/#Mask/RewardContainer/ProgressBar").GetComponent<UnityEngine.UI.LayoutElement>();
    }
}

public class uiUIDungeonDetail2 : UnityEngine.MonoBehaviour
{
    public ButtonPress LeftButton;
    public MyText LevelText;
    public MyText PassText_MyText;
    public UnityEngine.UI.ContentSizeFitter PassText_ContentSizeFitter;
    public ButtonPress RightButton;
    public UnityEngine.UI.ScrollRect RewardScroll;
    public UnityEngine.UI.HorizontalLayoutGroup RewardContainer_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter RewardContainer_ContentSizeFitter;
    private void Awake()
    {
        this.LeftButton = this.transform.Find("LeftButton").GetComponent<ButtonPress>();
        this.LevelText = this.transform.Find("#LevelBackground/LevelText").GetComponent<MyText>();
        // PassText supplies its text, which UIDungeonDetail2 shows only for passed levels, along
        // with a ContentSizeFitter on the same node.
        this.PassText_MyText = this.transform.Find("#LevelBackground/PassText").GetComponent<MyText>();
        this.PassText_ContentSizeFitter = this.transform.Find("#LevelBackground/PassText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        this.RightButton = this.transform.Find("RightButton").GetComponent<ButtonPress>();
        this.RewardScroll = this.transform.Find("#RewardArea/RewardScroll").GetComponent<UnityEngine.UI.ScrollRect>();
        // As in the other detail panel, RewardContainer is looked up twice for its layout group
        // and its fitter. UIDungeonDetail2 creates its reward elements under the fitter's
        // transform.
        this.RewardContainer_HorizontalLayoutGroup = this.transform.Find("#RewardArea/RewardScroll/#Mask/RewardContainer").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.RewardContainer_ContentSizeFitter = this.transform.Find("#RewardArea/RewardScroll/#Mask/RewardContainer").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
