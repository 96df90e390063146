/*
 * Runs the avatar skin window: on awake it wires the close and equip buttons, builds both tabs and
 * the avatar list from objects already in the prefab, then previews the equipped avatar. Clicking
 * a row raises Player_Avatar_Select_Change, which moves the preview and bottom area to that avatar
 * and remembers its config. Equip passes that config's id to ChangeAvatar. Tab events hide the old
 * content and show the new one, creating and caching it on first use.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UISkinAvatarWindow)]
public class UISkinAvatarWindow : UIWindow
{
    [UIViewBinding]
    private uiUISkinAvatarWindow ui;

    private const string avatarContentPath = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarContent.prefab";
    private const string avatarFrameContentPath = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarFrameContent.prefab";

    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;
    /// <summary>
    /// Tab and content elements are owned here and destroyed in OnDestroy.
    /// </summary>
    private readonly Dictionary<UISkinAvatarTabEnum, UISkinAvatarTabItem> tabDict = new();
    private readonly Dictionary<UISkinAvatarTabEnum, UIElement> contentDict = new();

    /// <summary>
    /// Starts at the enum's default value and only changes after ChangeContent finishes.
    /// </summary>
    private UISkinAvatarTabEnum currentTabEnum;
    /// <summary>
    /// The avatar shown in the preview, which need not be the equipped one; the equip button acts
    /// on it.
    /// </summary>
    private Data_Player_Avatar activeAvatarConfig;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.EquipButton.AddListener(OnEquipButtonClick);

        await InitView();
    }

    protected override void OnDestroy()
    {
        tabDict.Values.ForEach(e => e.Destroy());
        contentDict.Values.ForEach(e => e.Destroy());
        tabDict.Clear();
        contentDict.Clear();
    }

    private async ETTask InitView()
    {
        await Awaiters.Seconds(0.1f);
        await InitTab();
        await InitContent();
        RefreshView();
    }

    private async ETTask InitTab()
    {
        UISkinAvatarTabItem avatarTab = new();
        await avatarTab.Awake(ui.AvatarTabItem.gameObject);
        avatarTab.InitView(UISkinAvatarTabEnum.Avatar);
        tabDict.Add(UISkinAvatarTabEnum.Avatar, avatarTab);

        UISkinAvatarTabItem avatarFrameTab = new();
        await avatarFrameTab.Awake(ui.AvatarFrameTabItem.gameObject);
        avatarFrameTab.InitView(UISkinAvatarTabEnum.AvatarFrame);
        tabDict.Add(UISkinAvatarTabEnum.AvatarFrame, avatarFrameTab);
    }

    private async ETTask InitContent()
    {
        UISkinAvatarContent avatarContent = new();
        await avatarContent.Awake(ui.AvatarContent.gameObject);
        // The avatar content is registered here from the prefab's own object, so ChangeContent
        // finds it cached instead of loading avatarContentPath.
        contentDict.Add(UISkinAvatarTabEnum.Avatar, avatarContent);
    }

    private void RefreshView()
    {
        RefreshAvatar(playerService.GetCurrentAvatarId());
    }

    private void RefreshAvatar(int avatarId)
    {
        Data_Player_Avatar config = PlayerCfgHelper.GetAvatarCfg(avatarId);

        // The preview uses the quality config's HeadBgPath, while rows use GetAvatarBgPath for the
        // same quality.
        ui.AvatarBackground.SetSpritePath(SkinQualityCfgHelper.GetSkinQualityConfig(config.Quality).HeadBgPath);
        ui.AvatarIcon.SetSpritePath(config.AvatarPath);
        ui.AvatarName_MyText.SetTextID(config.Name);
        ui.streamLight.SetActive(PlayerCfgHelper.IsAvatarShowStreamLight(avatarId));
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

        RefreshBottomArea(config.Id);
    }

    /// <summary>
    /// Sets the config Equip will use, then picks the bottom area. The equipped avatar hides both
    /// the button and the tip. A locked one hides the button and shows its SourceIntroduction text
    /// when there is one. An unlocked, unequipped one shows only the button.
    /// </summary>
    private void RefreshBottomArea(int avatarId)
    {
        activeAvatarConfig = PlayerCfgHelper.GetAvatarCfg(avatarId);
        if (playerService.GetCurrentAvatarId() == avatarId)
        {
            ui.EquipButton.SetActive(false);
            ui.TipText.SetActive(false);
        }
        else
        {
            if (!playerService.IsAvatarUnlock(avatarId))
            {
                ui.EquipButton.SetActive(false);

                if (!string.IsNullOrEmpty(activeAvatarConfig.SourceIntroduction))
                {
                    ui.TipText.SetActive(true);
                    ui.TipText.SetTextID(activeAvatarConfig.SourceIntroduction);
                }
                else
                {
                    ui.TipText.SetActive(false);
                }
            }
            else
            {
                ui.EquipButton.SetActive(true);
                ui.TipText.SetActive(false);
            }
        }
    }

    private async ETTask ChangeTab(UISkinAvatarTabEnum newTabEnum)
    {
        if (currentTabEnum == newTabEnum)
        {
            return;
        }

        if (tabDict.TryGetValue(currentTabEnum, out UISkinAvatarTabItem item))
        {
            item.ChangeState(false);
        }

        if (tabDict.TryGetValue(newTabEnum, out UISkinAvatarTabItem newItem))
        {
            newItem.ChangeState(true);
        }

        // Awaited before currentTabEnum moves, because ChangeContent still reads currentTabEnum to
        // find and hide the old content.
        await ChangeContent(newTabEnum);
        currentTabEnum = newTabEnum;
    }

    private async ETTask ChangeContent(UISkinAvatarTabEnum newTabEnum)
    {
        if (contentDict.TryGetValue(currentTabEnum, out UIElement element))
        {
            element.SetActivatedState(false);
        }

        if (!contentDict.TryGetValue(newTabEnum, out UIElement newElement))
        {
            // Content missing from the cache is loaded under CenterContent from the tab's prefab
            // path; an enum value with no case throws ArgumentOutOfRangeException.
            newElement = newTabEnum switch
            {
                UISkinAvatarTabEnum.Avatar =>
                    await GameEntity.UICtrl.CreateElement<UISkinAvatarContent>(ui.CenterContent.transform, avatarContentPath),
                UISkinAvatarTabEnum.AvatarFrame =>
                    await GameEntity.UICtrl.CreateElement<UISkinAvatarFrameContent>(ui.CenterContent.transform, avatarFrameContentPath),
                _ => throw new System.ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null)
            };
            contentDict.Add(newTabEnum, newElement);
        }

        // Runs for cached and new content alike, so switching back to a tab reuses its element.
        newElement.SetActivatedState(true);
    }

    private void OnEquipButtonClick()
    {
        GameEntity.Player.ChangeAvatar(activeAvatarConfig.Id);
    }

    [EventBinding(GameEventDefines.Player_Avatar_Tab_Change)]
    private void OnTabChanged(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            // The event's int is cast back to the tab enum; the task is started without being
            // awaited.
            ChangeTab((UISkinAvatarTabEnum)arg.param1).Coroutine();
        }
    }

    [EventBinding(GameEventDefines.Player_Avatar_Change)]
    private void OnAvatarChange(BaseEventArgs args)
    {
        // Resets the preview to the equipped avatar, so the bottom area then hides both the equip
        // button and the tip.
        RefreshAvatar(playerService.GetCurrentAvatarId());
    }

    [EventBinding(GameEventDefines.Player_Avatar_Select_Change)]
    public void OnAvatarActiveChange(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            // Both calls leave activeAvatarConfig on the selected avatar, so a later Equip click
            // equips it.
            RefreshBottomArea(arg.param1);
            RefreshAvatar(arg.param1);
        }
    }
}
