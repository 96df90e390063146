/*
 * Holds references to the skill tips popup's parts, found by path in Unity Awake and read by
 * UISupervisorSkillTips through its bound ui field. Each path must match the prefab hierarchy,
 * because GetComponent on a missing node throws. Most nodes sit under "#Bg", and the close button
 * is a direct child.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;


public class uiUISupervisorSkillTips : MonoBehaviour
{
    public LayoutElement SkillTipsArrowGroup;
    public Image SkillIcon_Image;
    public LayoutElement SkillIcon_LayoutElement;
    public MyText SkillName_MyText;
    public LayoutElement SkillName_LayoutElement;
    public MyText SkillLevel;
    public MyText SkillDesc_MyText;
    public LayoutElement SkillDesc_LayoutElement;
    public Image UpBg_Image;
    public VerticalLayoutGroup UpBg_VerticalLayoutGroup;
    public LayoutElement SkillUpTipsGroup;
    public MyText SkillUpTips_MyText;
    public MyContentSizeFitter SkillUpTips_MyContentSizeFitter;
    public ButtonPress SkillTipsCloseBtn;

    void Awake()
    {
        // The children of this group are the per-slot arrows that Refresh toggles by slot index.
        SkillTipsArrowGroup = transform.Find("#Bg/SkillTipsArrowGroup").GetComponent<LayoutElement>();
        SkillIcon_Image = transform.Find("#Bg/SkillIcon").GetComponent<Image>();
        SkillIcon_LayoutElement = transform.Find("#Bg/SkillIcon").GetComponent<LayoutElement>();
        SkillName_MyText = transform.Find("#Bg/SkillName").GetComponent<MyText>();
        SkillName_LayoutElement = transform.Find("#Bg/SkillName").GetComponent<LayoutElement>();
        SkillLevel = transform.Find("#Bg/#LevelBG/SkillLevel").GetComponent<MyText>();
        SkillDesc_MyText = transform.Find("#Bg/SkillDesc").GetComponent<MyText>();
        SkillDesc_LayoutElement = transform.Find("#Bg/SkillDesc").GetComponent<LayoutElement>();
        // The children of UpBg are the attribute rows that UISupervisorSkillTips.OnAwake builds.
        UpBg_Image = transform.Find("#Bg/UpBg").GetComponent<Image>();
        UpBg_VerticalLayoutGroup = transform.Find("#Bg/UpBg").GetComponent<VerticalLayoutGroup>();
        SkillUpTipsGroup = transform.Find("#Bg/SkillUpTipsGroup").GetComponent<LayoutElement>();
        SkillUpTips_MyText = transform.Find("#Bg/SkillUpTipsGroup/SkillUpTips").GetComponent<MyText>();
        SkillUpTips_MyContentSizeFitter = transform.Find("#Bg/SkillUpTipsGroup/SkillUpTips").GetComponent<MyContentSizeFitter>();
        SkillTipsCloseBtn = transform.Find("SkillTipsCloseBtn").GetComponent<ButtonPress>();
    }
}
