/*
 * Binds a star-up skill row's level texts and the two nodes it builds child elements on; the "#"
 * is part of the child names.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;


public class uiUISupervisorStarUpSkillAttribute : MonoBehaviour
{
    public RectTransform UISupervisorSkillSlot;
    public MyText FromLevel;
    public MyText ToLevel;
    public RectTransform UISupervisorSkillTips;

    void Awake()
    {
        UISupervisorSkillSlot = transform.Find("UISupervisorSkillSlot#").GetComponent<RectTransform>();
        FromLevel = transform.Find("FromLevel").GetComponent<MyText>();
        ToLevel = transform.Find("ToLevel").GetComponent<MyText>();
        UISupervisorSkillTips = transform.Find("UISupervisorSkillTips#").GetComponent<RectTransform>();
    }
}
