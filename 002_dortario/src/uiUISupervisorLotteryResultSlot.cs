/*
 * Caches the widgets of one lottery result card. Awake finds each child by path under this
 * transform; three fields come from the single QualityBg node, and the star-up bar parts sit under
 * "#StarUpBarBg/StarUpBG". Inspector values are replaced in Awake.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

/// <summary>
/// 此文件由工具自动生成，可被覆盖，修改需谨慎
/// </summary>
public class uiUISupervisorLotteryResultSlot : MonoBehaviour
{
    public SkeletonGraphic Skeleton;
    /// <summary>
    /// This group's alpha hides and reveals the whole card content, because the name, portrait,
    /// badge and star bar are all children of QualityBg.
    /// </summary>
    public CanvasGroup QualityBg_CanvasGroup;
    public Image QualityBg_Image;
    public BoneFollowerGraphic QualityBg_BoneFollowerGraphic;
    public Image RoleTypeImage;
    public Image Character;
    public MyText CharacterName;
    public Image New;
    public Image StarUpBG;
    public Image StarUpBar;
    public MyText StarsText;
    /// <summary>升星箭头</summary>
    public Image StarUpAble;
    public MyText MaxLevel;

    private void Awake()
    {
        Skeleton = transform.Find("Skeleton").GetComponent<SkeletonGraphic>();
       QualityBg_CanvasGroup = transform.Find("QualityBg").GetComponent<CanvasGroup>();
        QualityBg_Image = transform.Find("QualityBg").GetComponent<Image>();
        QualityBg_BoneFollowerGraphic = transform.Find("QualityBg").GetComponent<BoneFollowerGraphic>();
        RoleTypeImage = transform.Find("QualityBg/#/RoleTypeImage").GetComponent<Image>();
        Character = transform.Find("QualityBg/Character").GetComponent<Image>();
        CharacterName = transform.Find("QualityBg/CharacterName").GetComponent<MyText>();
        New = transform.Find("QualityBg/New").GetComponent<Image>();
        StarUpBG = transform.Find("QualityBg/#StarUpBarBg/StarUpBG").GetComponent<Image>();
        // The fill image sits under "#StarUpBar", apart from the text and the arrow.
        StarUpBar = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/#StarUpBar/StarUpBar").GetComponent<Image>();
        StarsText = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/StarsText").GetComponent<MyText>();
        StarUpAble = transform.Find("QualityBg/#StarUpBarBg/StarUpBG/StarUpAble").GetComponent<Image>();
        MaxLevel = transform.Find("QualityBg/#StarUpBarBg/MaxLevel").GetComponent<MyText>();
    }
}
