/*
 * Drives one avatar row: InitView binds a config and draws the background, icon, optional spine
 * animation, lock or equipped state and new marker. A click clears the row's new flag and raises
 * Player_Avatar_Select_Change with the avatar id. Every row listens for that event and highlights
 * itself only when the id is its own, while the window uses it to preview the avatar.
 * Player_Avatar_Change and Player_Avatar_Flag_Change redraw the state and the new marker from
 * player data.
 */
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISkinAvatarItem : UIElement
{
    [UIViewBinding]
    private uiUISkinAvatarItem ui;
    private Data_Player_Avatar currentConfig;
    /// <summary>
    /// Null until the first select event reaches this row, so a fresh row shows no highlight.
    /// </summary>
    private int? previewedAvatarId;

    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;

    protected override async ETTask OnAwake()
    {
        ui.AvatarButton.AddListener(OnAvatarButtonClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_Player_Avatar avatarConfig)
    {
        currentConfig = avatarConfig;
        int avatarId = currentConfig.Id;

        // The quality background is also used for the selection frame, so both match the avatar's
        // quality.
        string bgPath = SkinQualityCfgHelper.GetAvatarBgPath(currentConfig.Quality);

        ui.AvatarButton.image.SetSpritePath(bgPath);
        ui.AvatarIcon_Image.SetSpritePath(currentConfig.AvatarPath);
        ui.SelectedNode.SetSpritePath(bgPath);

        // The highlight is set on rebind from the last Player_Avatar_Active_Change this row
        // received, so a recycled row does not keep the previous avatar's highlight.
        ui.ActiveNode.SetActive(previewedAvatarId == avatarId);
        ui.streamLight.SetActive(PlayerCfgHelper.IsAvatarShowStreamLight(avatarId));

        // Only avatars with spine data show the animation; others hide the spine so a recycled row
        // does not keep the last avatar's animation.
        if (PlayerCfgHelper.IsAvatarHasSpine(avatarId))
        {
            ui.spine.SetActive(true);
            ui.spine.SetDataAsset(PlayerCfgHelper.GetAvatarSpinePath(avatarId), "default",
                () => ui.spine.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId)));
        }
        else
        {
            ui.spine.SetActive(false);
        }

        RefreshState();
        RefreshNewIcon();
    }

    /// <summary>
    /// There are three states: a locked avatar shows the frame with the lock, and the equipped one
    /// shows it with the check. Any other unlocked avatar hides the frame, and with it both icons
    /// inside.
    /// </summary>
    private void RefreshState()
    {
        if (!playerService.IsAvatarUnlock(currentConfig.Id))
        {
            ui.SelectedNode.SetActive(true);
            ui.LockIcon.SetActive(true);
            ui.CheckIcon.SetActive(false);
        }
        else if (currentConfig.Id == playerService.GetCurrentAvatarId())
        {
            ui.SelectedNode.SetActive(true);
            ui.LockIcon.SetActive(false);
            ui.CheckIcon.SetActive(true);
        }
        else
        {
            ui.SelectedNode.SetActive(false);
        }
    }

    private void RefreshActiveNode(int avatarId)
    {
        previewedAvatarId = avatarId;
        // For example, with ids 3 and 5 in view, selecting 5 lights row 5 and clears row 3.
        ui.ActiveNode.SetActive(currentConfig.Id == avatarId);
    }

    private void RefreshNewIcon()
    {
        ui.NewIcon.SetActive(playerService.IsNewAvatar(currentConfig.Id));
    }

    private void OnAvatarButtonClick()
    {
        playerService.SetAvatarNewFlag(currentConfig.Id);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Avatar_Select_Change, currentConfig.Id));
    }

    [EventBinding(GameEventDefines.Player_Avatar_Unlock)]
    private void OnAvatarUnlock(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            if (arg.param1 == currentConfig.Id)
            {
                RefreshNewIcon();
            }
        }
    }

    [EventBinding(GameEventDefines.Player_Avatar_Select_Change)]
    private void OnAvatarActiveChange(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            RefreshActiveNode(arg.param1);
        }
    }

    [EventBinding(GameEventDefines.Player_Avatar_Change)]
    private void OnAvatarChange(BaseEventArgs args)
    {
        RefreshState();
    }

    [EventBinding(GameEventDefines.Player_Avatar_Flag_Change)]
    private void OnRedDotChange(BaseEventArgs args)
    {
        RefreshNewIcon();
    }
}
