/*
 * Shows one rate-up supervisor as an avatar, job icon and quality background, and opens the
 * character details window when the avatar is clicked. Refresh stores the id that the click
 * handler later uses.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

public class UISupervisorRateUpSlot : UIElement
{
    [UIViewBinding]
    uiUISupervisorRateupSlot ui;
    /// <summary>
    /// Set only by Refresh; a click before any Refresh passes the default value.
    /// </summary>
    private int supervisorId;
    protected override async ETTask OnAwake()
    {
        ui.CharacterIcon.AddListener(OnCharacterIconClick);
    }

    protected override void OnDestroy()
    {
        ui.CharacterIcon.RemoveListener(OnCharacterIconClick);
    }
    public void Refresh(int supervisorId)
    {
        this.supervisorId = supervisorId;
        string avatarPath = SupervisorConfigHelper.GetAvatarPathById(supervisorId);
        string jobImagePath;
        // The job icon and avatar are set only when a config exists for the id, while the
        // background below is set in either case.
        if (SupervisorConfigHelper.GetSupervisorConfigById(supervisorId) != null)
        {
            jobImagePath = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
            ui.Job.SetSpritePath(jobImagePath);
            // A null avatar path leaves whatever sprite the icon already had.
            if (avatarPath != null)
            {
                ui.CharacterIcon.transform.GetComponent<Image>().SetSpritePath(avatarPath);
            }
        }
        // The same local is reused for the quality background path.
        jobImagePath = SupervisorConfigHelper.GetSupervisorQualityBgById(supervisorId);
        ui.Bg.SetSpritePath(jobImagePath);
    }

    void OnCharacterIconClick()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>((win) =>
        {
            // Opens the details window without a back reference.
            win.RefreshWindowWithoutBack(supervisorId);
        });
    }
}
