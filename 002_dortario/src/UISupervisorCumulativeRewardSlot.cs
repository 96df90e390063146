/*
 * One clickable portrait slot in a supervisor list. Refresh stores the id and a click callback and
 * loads the avatar, job icon and quality background from config. It also shows a "new" dot when
 * the player does not own the supervisor. Clicks pass the slot itself to the callback, and Select
 * toggles its check highlight.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorCumulativeRewardSlot : UIElement
{
    [UIViewBinding] private uiUISupervisorCumulativeRewardSlot ui;
    
    /// <summary>
    /// Set by Refresh so a click handler can tell which supervisor the slot stands for.
    /// </summary>
    public int SupervisorId { get; private set; }
    
    private Action<UISupervisorCumulativeRewardSlot> OnClickAction;
    
    protected override async ETTask OnAwake()
    {
        ui.CharacterIcon.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
        ui.CharacterIcon.RemoveListener(OnClickBtn);
    }
    /// <summary>
    /// The id and callback are stored even when no config exists for the id; in that case none of
    /// the visuals change.
    /// </summary>
    public void Refresh(int supervisorId, Action<UISupervisorCumulativeRewardSlot> OnClickAction)
    {
        SupervisorId = supervisorId;
        this.OnClickAction = OnClickAction;
        var spirte1 = SupervisorConfigHelper.GetAvatarPathById(supervisorId);
        if (SupervisorConfigHelper.GetSupervisorConfigById(supervisorId) != null)
        {
            var spirte2 = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
            ui.Job.SetSpritePath(spirte2);

            // A null avatar or background path leaves the current sprite as it is.
            if (spirte1 != null)
            {
                ui.CharacterIcon.GetComponent<Image>().SetSpritePath(spirte1);
            }

            var spirte3 = SupervisorConfigHelper.GetSupervisorQualityBgById(supervisorId);
            if (spirte3 != null)
            {
                ui.Bg.SetSpritePath(spirte3);
            }

            bool hasSupervisor = GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisorId);
            // The dot is shown only when the supervisor is not owned.
            ui.RedotNew.SetActive(!hasSupervisor);
        }
    }
    private void OnClickBtn()
    {
        // The null-conditional call makes a click before any Refresh do nothing.
        OnClickAction?.Invoke(this);
    }

    public void Select(bool isSelect)
    {
        ui.CheckBackground.gameObject.SetActive(isSelect);
    }
}
