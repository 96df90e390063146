/*
 * Holds references to the child widgets of a gift pack cell, so UISuperGiftPackItem can switch and
 * fill them without searching each time. Awake resolves every field by a fixed path under this
 * transform and overwrites whatever the inspector had assigned. The paths follow the cell
 * hierarchy: IncomeNode, DeviceNode, ManagerNode with its #UpNode and #MainNode groups, PropNode,
 * and CommondNode with ProgressNode. Renaming or moving a child in the prefab breaks the matching
 * line in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISuperGiftPackItem : MonoBehaviour 
{
    public RectTransform IncomeNode;
    public Image IncomeNodeBg;
    public MyText IncomeCurLv;
    public MyText IncomeNextLv;
    public Image IncomeIcon;
    public MyText RewardCount;
    public Image IcomeSkillIcon;
    public RectTransform DeviceNode;
    public MyText DeviceName;
    public Image DeviceIcon;
    public RectTransform ManagerNode;
    public RectTransform ManagerDeviceNode;
    public Image ManagerBg;
    public Image UpNodeBg;
    public MyText SkillName;
    public Image SkillIconBg;
    public Image SkillIconBg2;
    public Image SkillIcon;
    public Image ManagerIcon;
    public MyText ManagerName;
    public Image AutoIcon;
    public Image ManagerMask;
    public RectTransform PropNode;
    public MyText PropName;
    public Image PropIcon;
    public MyText PropCount;
    public RectTransform CommondNode;
    public MyText ManagerCurLv;
    public MyText ManagerNextLv;
    public Image ProgressNode;
    /// <summary>
    /// A RectMask2D and not an Image, because the filler code sizes its rectTransform to clip the
    /// bar to the progress fraction.
    /// </summary>
    public RectMask2D ProgressBar;
    public Image PieceImg;
    public MyText PieceNum;
    public Image upgradeArrow;
    /// <summary>
    /// Runs once per instance, before the filler can use any field; each public field is replaced
    /// even if it was set in the inspector.
    /// </summary>
    void Awake()
    {
        // transform.Find returns null for a missing path, so GetComponent then throws and the
        // remaining fields stay unresolved.
        IncomeNode = transform.Find("IncomeNode").GetComponent<RectTransform>();
        IncomeNodeBg = transform.Find("IncomeNode/IncomeNodeBg").GetComponent<Image>();
        IncomeCurLv = transform.Find("IncomeNode/IncomeCurLv").GetComponent<MyText>();
        IncomeNextLv = transform.Find("IncomeNode/IncomeNextLv").GetComponent<MyText>();
        IncomeIcon = transform.Find("IncomeNode/IncomeIcon").GetComponent<Image>();
        RewardCount = transform.Find("IncomeNode/RewardCount").GetComponent<MyText>();
        IcomeSkillIcon = transform.Find("IncomeNode/IcomeSkillIcon").GetComponent<Image>();
        DeviceNode = transform.Find("DeviceNode").GetComponent<RectTransform>();
        DeviceName = transform.Find("DeviceNode/DeviceName").GetComponent<MyText>();
        DeviceIcon = transform.Find("DeviceNode/DeviceIcon").GetComponent<Image>();
        ManagerNode = transform.Find("ManagerNode").GetComponent<RectTransform>();
        ManagerDeviceNode = transform.Find("ManagerNode/ManagerDeviceNode").GetComponent<RectTransform>();
        ManagerBg = transform.Find("ManagerNode/ManagerBg").GetComponent<Image>();
        // The #UpNode and #MainNode segments are literal child names, and the # is part of each
        // name.
        UpNodeBg = transform.Find("ManagerNode/#UpNode/UpNodeBg").GetComponent<Image>();
        SkillName = transform.Find("ManagerNode/#UpNode/UpNodeBg/SkillName").GetComponent<MyText>();
        SkillIconBg = transform.Find("ManagerNode/#UpNode/SkillIconBg").GetComponent<Image>();
        SkillIconBg2 = transform.Find("ManagerNode/#UpNode/SkillIconBg2").GetComponent<Image>();
        // SkillIcon sits under SkillIconBg2, so it is hidden whenever SkillIconBg2 is hidden, as
        // on the epic card.
        SkillIcon = transform.Find("ManagerNode/#UpNode/SkillIconBg2/SkillIcon").GetComponent<Image>();
        ManagerIcon = transform.Find("ManagerNode/#MainNode/ManagerIcon").GetComponent<Image>();
        ManagerName = transform.Find("ManagerNode/#MainNode/ManagerName").GetComponent<MyText>();
        AutoIcon = transform.Find("ManagerNode/#MainNode/AutoIcon").GetComponent<Image>();
        ManagerMask = transform.Find("ManagerNode/ManagerMask").GetComponent<Image>();
        PropNode = transform.Find("PropNode").GetComponent<RectTransform>();
        PropName = transform.Find("PropNode/PropName").GetComponent<MyText>();
        PropIcon = transform.Find("PropNode/PropIcon").GetComponent<Image>();
        PropCount = transform.Find("PropNode/PropCount").GetComponent<MyText>();
        CommondNode = transform.Find("CommondNode").GetComponent<RectTransform>();
        ManagerCurLv = transform.Find("CommondNode/ManagerCurLv").GetComponent<MyText>();
        ManagerNextLv = transform.Find("CommondNode/ManagerNextLv").GetComponent<MyText>();
        ProgressNode = transform.Find("CommondNode/ProgressNode").GetComponent<Image>();
        // ProgressBar, PieceImg, PieceNum and upgradeArrow all sit under ProgressNode, so hiding
        // CommondNode hides the whole progress display.
        ProgressBar = transform.Find("CommondNode/ProgressNode/ProgressBar").GetComponent<RectMask2D>();
        PieceImg = transform.Find("CommondNode/ProgressNode/PieceImg").GetComponent<Image>();
        PieceNum = transform.Find("CommondNode/ProgressNode/PieceNum").GetComponent<MyText>();
        upgradeArrow = transform.Find("CommondNode/ProgressNode/upgradeArrow").GetComponent<Image>();
    }
}
