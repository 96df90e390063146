/*
 * Draws one entry in a pack contents list, either a role skin or a supervisor, and reports clicks
 * through a callback with the entry's config Id. InitView chooses the background, avatar, job
 * icon, avatar inset and new mark by prop type. The selection highlight follows the
 * "Skin_SelectedPackChanged" event.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISkinPackDetailItem : UIElement
{
    [UIViewBinding] private uiUISkinPackDetailItem ui;

    /// <summary>
    /// This is taken from the looked-up config, not the argument, and it is what the callback
    /// receives and the selection event compares.
    /// </summary>
    private int configId;
    private Action<int> onClick;
    protected override async ETTask OnAwake()
    {
        ui.Background.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(GamePropsTypeEnum propType, int configId, Action<int> callBack = null)
    {
        onClick =  callBack;
        var qualityBgPath = "";
        var avatarPath = "";
        // Prop types other than the two handled below leave both paths empty and the new mark
        // hidden.
        var newMarkState = false;
        switch (propType)
        {
            case GamePropsTypeEnum.SkinPack:
                var playerDetail = PlayerCfgHelper.GetRoleCfg(configId);
                this.configId = playerDetail.Id;
                
                ui.Job.SetActive(false);
                // Skin avatars use a 10-unit inset with no job icon, while supervisors use 20
                // units and show their job icon.
                ui.AvatarIcon.rectTransform.offsetMin = new Vector2(10, 10);
                ui.AvatarIcon.rectTransform.offsetMax = new Vector2(-10, -10);

                qualityBgPath = SkinQualityCfgHelper.GetAvatarBgPath(playerDetail.Quality);
                avatarPath = PlayerCfgHelper.GetAvatarPath(playerDetail.AvatarId);
                // The new mark appears for anything the player does not own yet.
                newMarkState = !GameEntity.DataCtrl.PlayerData.IsRoleUnlock(playerDetail.Id);
                break;
            case GamePropsTypeEnum.SupervisorBox:
                var supervisor = SupervisorConfigHelper.GetSupervisorConfigById(configId);
                this.configId = supervisor.Id;
                ui.Job.SetActive(true);
                ui.Job.SetSpritePath(SupervisorConfigHelper.GetSupervisorJobImageById(supervisor.Id));
                ui.AvatarIcon.rectTransform.offsetMin = new Vector2(20, 20);
                ui.AvatarIcon.rectTransform.offsetMax = new Vector2(-20, -20);

                qualityBgPath = SupervisorConfigHelper.GetSupervisorHeadQualityBgById(supervisor.Id);
                avatarPath = SupervisorConfigHelper.GetAvatarPathById(supervisor.Id);
                newMarkState = !GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisor.Id);
                break;
        }
        ui.Background.image.SetSpritePath(qualityBgPath);
        ui.AvatarIcon.SetSpritePath(avatarPath);

        ui.NewMark.SetActive(newMarkState);
    }

    private void RefreshView(bool isActive)
    {
        ui.CheckBackground.SetActive(isActive);
    }

    private void OnClick()
    {
        onClick?.Invoke(configId);
    }

    [EventBinding("Skin_SelectedPackChanged")]
    private void OnSelectPack(BaseEventArgs eventArgs)
    {
        if(eventArgs is EventArgsOne<int> eventArgsOne)
            RefreshView(eventArgsOne.param1 == configId);
    }
}
