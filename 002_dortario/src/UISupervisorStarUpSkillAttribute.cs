/*
 * Shows one skill row in a star-up view: a skill slot at the current level, the from and to level
 * texts, and a tips popup opened by clicking the slot. OnAwake builds the slot and popup from
 * bound transforms and hides the popup. SetSupervisorAndSkillSlot must run before any click, since
 * it stores the ids the popup needs and registers the click callback. Before opening, a click asks
 * the open star-up window to close the other tips.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorStarUpSkillAttribute : UIElement
{
    [UIViewBinding] private uiUISupervisorStarUpSkillAttribute ui;
    private UISupervisorSkillSlot supervisorSkillSlot;

    /// <summary>
    /// Created at field setup; OnAwake makes a new one only if the field is null.
    /// </summary>
    private UISupervisorSkillTips supervisorSkillDetails = new UISupervisorSkillTips();

    // 用于存储当前slot对应的监管者ID和技能槽索引，供详情页使用
    private int supervisorId;
    private int skillSlotIndex;

    protected override async ETTask OnAwake()
    {
        if (supervisorSkillSlot == null)
        {
            supervisorSkillSlot = new UISupervisorSkillSlot();
        }

        await supervisorSkillSlot.Awake(ui.UISupervisorSkillSlot.gameObject, null);

        if (supervisorSkillDetails == null)
        {
            supervisorSkillDetails = new UISupervisorSkillTips();
        }

        await supervisorSkillDetails.Awake(ui.UISupervisorSkillTips.gameObject, null);
        supervisorSkillDetails.SetActivatedState(false);
    }

    protected override void OnDestroy()
    {
        supervisorSkillSlot?.Destroy();
    }

    /// <summary>
    /// nextLevel is only displayed; the slot shows the skill at nowLevel.
    /// </summary>
    public void RefreshSkill(int skillId, int subSkillId, int nowLevel, int nextLevel)
    {
        var skillBase = SupervisorConfigHelper.GetSupervisorSkillById(skillId);
        supervisorSkillSlot.RefreshSkillWithLevel(skillId, subSkillId, nowLevel);

        ui.FromLevel.SetText(string.Format("Lv.{0}", nowLevel));
        ui.ToLevel.SetText(string.Format("Lv.{0}", nextLevel));
    }

    public void SetSupervisorAndSkillSlot(int supervisorId, int skillSlotIndex)
    {
        this.supervisorId = supervisorId;
        this.skillSlotIndex = skillSlotIndex;
        supervisorSkillSlot.SetCallBack(skillSlotIndex, OnSkillTipsClick);
    }


    /// <summary>
    /// The popup uses the stored slot index, not the callback argument; the star-up window must be
    /// open, since its result is used directly.
    /// </summary>
    private void OnSkillTipsClick(int skillSlotIndex)
    {
        UISupervisorStarUpWindow uiSupervisorStarUpWindow =
            GameEntity.UICtrl.GetOpenWindow<UISupervisorStarUpWindow>();
        uiSupervisorStarUpWindow.CloseOtherSkillTips();


        // The popup is shown before Refresh fills it.
        supervisorSkillDetails.SetActivatedState(true);
        supervisorSkillDetails.Refresh(supervisorId, this.skillSlotIndex);
    }

    /// <summary>
    /// Hides the popup but keeps it for the next click.
    /// </summary>
    public void CloseSkillTips()
    {
        supervisorSkillDetails.SetActivatedState(false);
    }
}
