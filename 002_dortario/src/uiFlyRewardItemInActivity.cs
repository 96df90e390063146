/*
 * Holds references to the fly-reward card's child nodes for FlyRewardItemInActivity to toggle and
 * fill. The references are found by path under this transform in Awake. They form groups: the
 * income count, the device icon, the manager card, the plain prop, a progress and skill header
 * block, and the spine reveal.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiFlyRewardItemInActivity : MonoBehaviour
{
    public RectTransform IncomeNode;
    public MyText RewardCount;

    public RectTransform DeviceNode;
    public Image DeviceIcon;

    public RectTransform ManagerNode;
    public Image ManagerBg;
    public Image ManagerIcon;
    public MyText ManagerName;

    public RectTransform PropNode;
    public Image PropIcon;
    public MyText PropCount;

    public RectTransform CommondNode;
    public Image ProgressNode;
    /// <summary>
    /// A RectMask2D, so resizing its rect clips the bar graphic to show the progress share.
    /// </summary>
    public RectMask2D ProgressBar;
    public Image PieceImg;
    public MyText PieceNum;
    public Image upgradeArrow;

    public Image UpNodeBg;
    public MyText SkillName;
    public Image SkillIconBg;
    /// <summary>
    /// SkillIconBg and SkillIconBg2 are alternative skill frames, and each manager card shows only
    /// one of them. SkillIcon sits under SkillIconBg2.
    /// </summary>
    public Image SkillIconBg2;
    public Image SkillIcon;

    public SkeletonGraphic SpineRewardShow;
    
    private void Awake()
    {
        // Every lookup chains GetComponent onto Find, which returns null for a missing child, so
        // each path, including the names with "#", must exist in the prefab or Awake throws.
        IncomeNode = transform.Find("IncomeNode").GetComponent<RectTransform>();
        RewardCount = transform.Find("IncomeNode/RewardCount").GetComponent<MyText>();
        DeviceNode = transform.Find("DeviceNode").GetComponent<RectTransform>();
        DeviceIcon = transform.Find("DeviceNode/DeviceIcon").GetComponent<Image>();
        ManagerNode = transform.Find("ManagerNode").GetComponent<RectTransform>();
        ManagerBg = transform.Find("ManagerNode/ManagerBg").GetComponent<Image>();
        ManagerIcon = transform.Find("ManagerNode/#MainNode/ManagerIcon").GetComponent<Image>();
        ManagerName = transform.Find("ManagerNode/#MainNode/ManagerName").GetComponent<MyText>();
        PropNode = transform.Find("PropNode").GetComponent<RectTransform>();
        PropIcon = transform.Find("PropNode/PropIcon").GetComponent<Image>();
        PropCount = transform.Find("PropNode/PropCount").GetComponent<MyText>();
        CommondNode = transform.Find("CommondNode").GetComponent<RectTransform>();
        ProgressNode = transform.Find("CommondNode/ProgressNode").GetComponent<Image>();
        ProgressBar = transform.Find("CommondNode/ProgressNode/ProgressBar").GetComponent<RectMask2D>();
        PieceImg = transform.Find("CommondNode/ProgressNode/PieceImg").GetComponent<Image>();
        PieceNum = transform.Find("CommondNode/ProgressNode/PieceNum").GetComponent<MyText>();
        upgradeArrow = transform.Find("CommondNode/ProgressNode/upgradeArrow").GetComponent<Image>();
        UpNodeBg = transform.Find("CommondNode/#UpNode/UpNodeBg").GetComponent<Image>();
        SkillName = transform.Find("CommondNode/#UpNode/UpNodeBg/SkillName").GetComponent<MyText>();
        SkillIconBg = transform.Find("CommondNode/#UpNode/SkillIconBg").GetComponent<Image>();
        SkillIconBg2 = transform.Find("CommondNode/#UpNode/SkillIconBg2").GetComponent<Image>();
        SkillIcon = transform.Find("CommondNode/#UpNode/SkillIconBg2/SkillIcon").GetComponent<Image>();
        SpineRewardShow = transform.Find("SpineRewardShow").GetComponent<SkeletonGraphic>();
    }
}
