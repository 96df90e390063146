/*
 * Binds the supervisor card prefab. Awake looks up each child by hierarchy path and caches the
 * needed component in a public field for UISupervisorInventorySlot. The paths must match the
 * prefab exactly. Transform.Find returns null for a missing child, and calling GetComponent on
 * that null then throws.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorInventorySlot : MonoBehaviour
{
//Auto Generate Code Start
    public ButtonPress QualityBg;
    public Image RoleTypeImage;
    public Image Character;
    public Image LevelTextBg;
    public MyText LevelText;
    /// <summary>
    /// Both fields point at the same star row node, one per component; the slot builds its star
    /// helper on this node's GameObject.
    /// </summary>
    public HorizontalLayoutGroup UISupervisorStars_HorizontalLayoutGroup;
    public ContentSizeFitter UISupervisorStars_ContentSizeFitter;
    public Image StarUpBG;
    public Image StarUpBar;
    public MyText StarsText;
    /// <summary>
    /// StarUpAble lives under StarUpBG, so hiding StarUpBG also hides the bouncing marker.
    /// </summary>
    public Image StarUpAble;
    public MyText MaxLevel;
    public Image Newer;
    public Image LevelUpRedot;
    public Image IsWorking;
    /// <summary>
    /// Locked and UnCollected sit at the prefab root beside QualityBg. They lie over the card and
    /// are not inside the clickable background.
    /// </summary>
    public Image Locked;
    public MyText LockedTerrainLevel_MyText;
    public MyContentSizeFitter LockedTerrainLevel_MyContentSizeFitter;
    public Image UnCollected;
    public MyText UnCollectedName;
//Auto Generate Code End

    void Awake()
    {
            // Every path is relative to this component's transform, and '#' is part of node names,
            // not a separator.
            QualityBg = transform.Find("QualityBg").GetComponent<ButtonPress>();
            RoleTypeImage = transform.Find("QualityBg/#/RoleTypeImage").GetComponent<Image>();
            Character = transform.Find("QualityBg/Character").GetComponent<Image>();
            LevelTextBg = transform.Find("QualityBg/LevelTextBg").GetComponent<Image>();
            LevelText = transform.Find("QualityBg/LevelTextBg/LevelText").GetComponent<MyText>();
            UISupervisorStars_HorizontalLayoutGroup = transform.Find("QualityBg/UISupervisorStars").GetComponent<HorizontalLayoutGroup>();
            UISupervisorStars_ContentSizeFitter = transform.Find("QualityBg/UISupervisorStars").GetComponent<ContentSizeFitter>();
            StarUpBG = transform.Find("QualityBg/#StarUpBarBg/StarUpBG").GetComponent<Image>();
            StarUpBar = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/#StarUpBar/StarUpBar").GetComponent<Image>();
            StarsText = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/StarsText").GetComponent<MyText>();
            StarUpAble = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/StarUpAble").GetComponent<Image>();
            MaxLevel = transform.Find("QualityBg/#StarUpBarBg/MaxLevel").GetComponent<MyText>();
            Newer = transform.Find("QualityBg/Newer").GetComponent<Image>();
            LevelUpRedot = transform.Find("QualityBg/LevelUpRedot").GetComponent<Image>();
            IsWorking = transform.Find("QualityBg/IsWorking").GetComponent<Image>();
            Locked = transform.Find("Locked").GetComponent<Image>();
            LockedTerrainLevel_MyText = transform.Find("Locked/LockedTerrainLevel").GetComponent<MyText>();
            LockedTerrainLevel_MyContentSizeFitter = transform.Find("Locked/LockedTerrainLevel").GetComponent<MyContentSizeFitter>();
            UnCollected = transform.Find("UnCollected").GetComponent<Image>();
            UnCollectedName = transform.Find("UnCollected/UnCollectedName").GetComponent<MyText>();
    }
}
