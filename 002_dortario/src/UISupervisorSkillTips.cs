/*
 * Shows a popup describing one supervisor skill slot: its icon, name, current level, and a
 * description filled with up to three formatted effect values. When a higher skill level can be
 * reached at a later star, it also lists the changed values and a tip naming the star that is
 * needed. OnAwake must finish before Refresh, because it builds the attribute rows from the
 * children of UpBg_Image and hooks up the close button. Refresh reads config through
 * SupervisorConfigHelper and the current star from GameEntity.DataCtrl, and the close button only
 * hides the element.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorSkillTips : UIElement
{
    [UIViewBinding] private uiUISupervisorSkillTips ui;

    /// <summary>
    /// Filled in OnAwake in child order, so entry i shows effect value i+1 in Refresh.
    /// </summary>
    private System.Collections.Generic.List<UISupervisorSkillUpAttribute> uiSkillUpAttributeList =
        new System.Collections.Generic.List<UISupervisorSkillUpAttribute>();

    /// <summary>
    /// Effect values that differ by no more than this count as unchanged, so no upgrade row is
    /// shown for them.
    /// </summary>
    private const float TOLERANCE = 0.0001f; // 用于浮点数比较的误差范围
    private const string SKILL_LEVLE_UP_TIPS_ID = "Supervisor_SkillUpTips"; //技能升级提示，{0}为所需星级

    protected override async ETTask OnAwake()
    {
        if (uiSkillUpAttributeList == null)
        {
            uiSkillUpAttributeList = new System.Collections.Generic.List<UISupervisorSkillUpAttribute>();
        }

        // UpBg_Image needs at least four children, or GetChild throws; each row is awaited in turn
        // so list order matches child order.
        for (int i = 0; i < 4; i++)
        {
            var uiSkillUpAttribute = new UISupervisorSkillUpAttribute();
            await uiSkillUpAttribute.Awake(ui.UpBg_Image.transform.GetChild(i).gameObject, null);
            uiSkillUpAttributeList.Add(uiSkillUpAttribute);
        }

        ui.SkillTipsCloseBtn.AddListener(OnClickCloseBtn);
    }

    protected override void OnDestroy()
    {
        uiSkillUpAttributeList.Clear();
        ui.SkillTipsCloseBtn.RemoveListener(OnClickCloseBtn);
    }

    public void Refresh(int supervisorId, int slotIndex)
    {
        Data_Supervisor superviser = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        int maxStarId = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        int nowStarId = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        int nowNeedStar = SupervisorConfigHelper.GetSupervisorNextSkillUpNeedStarLevel(supervisorId, slotIndex);
        nowNeedStar = Mathf.Min(nowNeedStar, maxStarId); // 确保不超过最大星级


        // A current star of 0 is looked up as star 1, so the level table is read at the first
        // star.
        if (nowStarId == 0)
        {
            nowStarId = 1;
        }

        int skillId = superviser.Skills[slotIndex];
        int subSkillId = superviser.SubSkills[slotIndex];

        int skillLevelNow =
            SupervisorConfigHelper.GetSupervisorStarSkillLevel(supervisorId, nowStarId, slotIndex);
        int skillLevelNeed = SupervisorConfigHelper.GetSupervisorStarSkillLevel(supervisorId, nowNeedStar,
            slotIndex);
        int skillMaxLevel = SupervisorConfigHelper.GetSupervisorSkillMaxLevelById(supervisorId, slotIndex);
        // Example: if the needed star gives level 6 but the slot's max is 5, the comparison uses
        // level 5.
        skillLevelNeed = Mathf.Min(skillLevelNeed, skillMaxLevel);

        var skillBase = SupervisorConfigHelper.GetSupervisorSkillById(skillId);

        // A slot with no level at the current star is shown as Lv.1, and isAlwaysOne keeps the
        // upgrade section hidden whatever later levels hold.
        bool isAlwaysOne = false;
        if (skillLevelNow == 0)
        {
            isAlwaysOne = true;
            skillLevelNow = 1;
        }

        var skill = SupervisorConfigHelper.GetSupervisorSkillLevelById(skillId, subSkillId, skillLevelNow);

        ui.SkillIcon_Image.SetSpritePath(skillBase.SkillIcon);
        ui.SkillName_MyText.SetTextID(skillBase.SkillName);
        ui.SkillLevel.SetText(string.Format("Lv.{0}", skillLevelNow));
        string arg0 = "";
        string arg1 = "";
        string arg2 = "";
        // A zero effect value leaves its argument empty; UILook 0 uses currency formatting, and
        // any other value shows a percent, e.g. 0.15 becomes "15%".
        if (skill.EffectValue1 != 0)
        {
            if (skill.UILook[0] == 0)
            {
                arg0 = UnitUtils.ConvertCurrencyFormatDynamic(skill.EffectValue1, false, true);
            }
            else
            {
                arg0 = string.Format("{0}%", skill.EffectValue1 * 100);
            }
        }

        if (skill.EffectValue2 != 0)
        {
            if (skill.UILook[1] == 0)
            {
                arg1 = UnitUtils.ConvertCurrencyFormatDynamic(skill.EffectValue2, false, true);
            }
            else
            {
                arg1 = string.Format("{0}%", skill.EffectValue2 * 100);
            }
        }

        if (skill.EffectValue3 != 0)
        {
            if (skill.UILook[2] == 0)
            {
                arg2 = UnitUtils.ConvertCurrencyFormatDynamic(skill.EffectValue3, false, true);
            }
            else
            {
                arg2 = string.Format("{0}%", skill.EffectValue3 * 100);
            }
        }

        // arg0..arg2 fill the description's placeholders in the order of effect values 1..3.
        ui.SkillDesc_MyText.SetTextID(skillBase.SkillDescription, arg0, arg1, arg2);

        bool isSkillUp = false;

        // With no comparison made, isSkillUp stays false, so the check further down also hides the
        // tip text.
        if (skillLevelNow == skillMaxLevel || isAlwaysOne)
        {
            ui.UpBg_Image.gameObject.SetActive(false);
        }
        else
        {
            // skill2 is the level at the needed star, capped at the max; if that equals the
            // current level, no value differs and the section stays hidden.
            var skill2 = SupervisorConfigHelper.GetSupervisorSkillLevelById(skillId, subSkillId, skillLevelNeed);

            // All rows are hidden first so rows from an earlier Refresh of another slot do not
            // linger.
            for (int i = 0; i < uiSkillUpAttributeList.Count; i++)
            {
                uiSkillUpAttributeList[i].SetActivatedState(false);
            }

            if (System.Math.Abs(skill.EffectValue1 - skill2.EffectValue1) > TOLERANCE)
            {
                isSkillUp = true;
                uiSkillUpAttributeList[0].SetActivatedState(true);
                uiSkillUpAttributeList[0].Refresh(skill.EffectValue1, skill2.EffectValue1, skill.UILook[0]);
            }

            if (System.Math.Abs(skill.EffectValue2 - skill2.EffectValue2) > TOLERANCE)
            {
                isSkillUp = true;
                uiSkillUpAttributeList[1].SetActivatedState(true);
                uiSkillUpAttributeList[1].Refresh(skill.EffectValue2, skill2.EffectValue2, skill.UILook[1]);
            }

            if (System.Math.Abs(skill.EffectValue3 - skill2.EffectValue3) > TOLERANCE)
            {
                isSkillUp = true;
                uiSkillUpAttributeList[2].SetActivatedState(true);
                uiSkillUpAttributeList[2].Refresh(skill.EffectValue3, skill2.EffectValue3, skill.UILook[2]);
            }
        }

        // This decides final visibility and also covers the hide done above at max level.
        if (isSkillUp == false || isAlwaysOne)
        {
            ui.UpBg_Image.gameObject.SetActive(false);
            ui.SkillUpTips_MyText.gameObject.SetActive(false);
        }
        else
        {
            ui.UpBg_Image.gameObject.SetActive(true);
            ui.SkillUpTips_MyText.SetTextID(SKILL_LEVLE_UP_TIPS_ID, nowNeedStar);
            ui.SkillUpTips_MyText.gameObject.SetActive(true);
        }

        // Only the arrow child whose index equals slotIndex stays active, so the popup points at
        // the chosen slot.
        for (int i = 0; i < ui.SkillTipsArrowGroup.transform.childCount; i++)
        {
            if (i == slotIndex)
            {
                ui.SkillTipsArrowGroup.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                ui.SkillTipsArrowGroup.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    // 关闭按钮点击事件
    private void OnClickCloseBtn()
    {
        // Only hides the popup; the rows and listener stay until OnDestroy.
        SetActivatedState(false);
    }
}
