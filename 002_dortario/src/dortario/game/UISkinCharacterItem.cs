/*
 * Renders one card in the skin list from a role config. The card shows quality backgrounds and
 * icons, the portrait, star slots, upgrade piece progress, the lock or selected state and a new
 * badge. InitView stores currentConfig, and every refresh, event handler and the click handler
 * read it, so InitView must run first. Each event handler refreshes only the parts its event
 * affects. Most handlers also ignore events about other roles. Clicking the card opens the detail
 * window for whichever role the card was last bound to.
 */
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Coffee.UIExtensions;


namespace Dortario.Game;

public class UISkinCharacterItem : UIElement
{
    [UIViewBinding]
    private uiUISkinCharacterItem ui;


    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;

    /// <summary>
    /// Replaced on every InitView when the scroll view reuses this card for another role.
    /// </summary>
    private Data_Player_Role currentConfig;


    protected override async ETTask OnAwake()
    {
        ui.Background.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UISkinDetailWindow>(win =>
            {
                win.InitView(currentConfig);
                // Runs inside the open-window callback, after the detail window has been
                // initialised for the role.
                playerService.SetRoleNewFlag(currentConfig.Id);
            });
        });
        // Moves the upgrade icon 18 units up and back over 0.7 s per leg, repeating indefinitely
        // (-1 loops, yoyo).
        ui.UpgradeIcon.rectTransform.DOAnchorPosY(ui.UpgradeIcon.rectTransform.anchoredPosition.y + 18f, 0.7f).SetLoops(-1, LoopType.Yoyo);
    }

    protected override void OnDestroy()
    {

    }

    #region ViewFunction

    public async ETTask InitView(Data_Player_Role characterConfig)
    {
        currentConfig = characterConfig;
        var skinQualityCfg = SkinQualityCfgHelper.GetSkinQualityConfig(currentConfig.Quality);
        ui.Background.image.SetSpritePath(skinQualityCfg.RoleBigBgPath);
        ui.SkinBackground.SetSpritePath(skinQualityCfg.RoleBgPath);
        ui.Shading.color = skinQualityCfg.RoleBgPatternColor;
        ui.CornerIcon.SetSpritePath(skinQualityCfg.IconPath);
        ui.CharacterSkin.SetSpritePath(RoleCfgHelper.GetRolePicturePath(currentConfig.RoleId));
        RefreshView();
    }

    private void RefreshView()
    {
        RefreshStar();
        RefreshProgress();
        RefreshCheckState();
        RefreshNewIcon();
    }

    private void RefreshCheckState()
    {
        // There are three states. A locked role shows LockNode only. An unlocked role that is the
        // current role shows SelectNode only. Any other unlocked role shows neither.
        if (playerService.IsRoleUnlock(currentConfig.Id))
        {
            if (playerService.GetCurrentRoleId() == currentConfig.Id)
            {
                ui.SelectNode.SetActive(true);
                ui.LockNode.SetActive(false);
            }
            else
            {
                ui.SelectNode.SetActive(false);
                ui.LockNode.SetActive(false);
            }
        }
        else
        {
            ui.SelectNode.SetActive(false);
            ui.LockNode.SetActive(true);
        }
    }

    private void RefreshStar()
    {
        // This first pass makes sure five slots exist by cloning child 0. It shows only the slots
        // below the role's max star count and resets every slot to the empty star sprite.
        for (int i = 0; i < 5; i++)
        {
            if (i >= ui.StarArea.transform.childCount)
            {
                UnityEngine.Object.Instantiate(ui.StarArea.transform.GetChild(0), ui.StarArea.transform);
            }
            var starTrans = ui.StarArea.transform.GetChild(i);
            starTrans.gameObject.SetActive(i < PlayerCfgHelper.GetRoleMaxStar(currentConfig.Id));
            starTrans.gameObject.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star00.png");
        }
        // This second pass paints earned stars in tiers of five: star i goes in slot i % 5, using
        // the sprite for tier i / 5. With 7 stars, slots 0-4 first get the tier 0 sprite. Stars 5
        // and 6 then repaint slots 0 and 1 with the tier 1 sprite, leaving slots 2-4 at tier 0.
        for (int i = 0; i < playerService.GetRoleStar(currentConfig.Id); i++)
        {
            string path = (i / 5) switch
            {
                0 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star01.png",
                1 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star02.png",
                2 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star03.png",
                _ => "",
            };
            ui.StarArea.transform.GetChild(i % 5).GetComponent<Image>().SetSpritePath(path);
        }
    }

    private void RefreshProgress()
    {
        if (PlayerCfgHelper.IsRoleStarMax(currentConfig.Id))
        {
            ui.UpgradeProgressBar.SetActive(false);
            ui.MaxText_MyText.SetActive(true);
            ui.UpgradeIcon.SetActive(false);
        }
        else
        {
            ui.UpgradeProgressBar.SetActive(true);
            ui.MaxText_MyText.SetActive(false);
            var itemNum = (int)GameEntity.BackpackCtrl.GetPropsCount(currentConfig.PiecePropId);
            var needNum = PlayerCfgHelper.GetRoleUpgradeNeedPiece(currentConfig.Id, playerService.GetRoleStar(currentConfig.Id));
            // The bar is clamped to full. For example, 3 of 10 pieces scales to 0.3, while 12 of
            // 10 stays at 1 even though the text still reads 12/10.
            ui.UpgradeFiller.rectTransform.SetLocalScaleX(Math.Min((float)itemNum / needNum, 1f));
            ui.UpgradeText.SetText($"{itemNum}/{needNum}");
            // The moving icon is shown only once enough pieces are held for the next star.
            ui.UpgradeIcon.SetActive(itemNum >= needNum);
        }
    }

    private void RefreshNewIcon()
    {
        var showRedDot = playerService.IsNewRole(currentConfig.Id);
        ui.NewIcon.SetActive(showRedDot);
    }


    #endregion


    #region EventFunction

    [EventBinding(GameEventDefines.Player_Role_Unlock)]
    private void OnRoleUnlock(BaseEventArgs args)
    {
        // Unlock events for other roles are ignored. Progress is not refreshed here.
        if (args is not EventArgsOne<int> eventArgs || eventArgs.param1 != currentConfig.Id)
            return;
        RefreshCheckState();
        RefreshStar();
        RefreshNewIcon();
    }

    [EventBinding(GameEventDefines.Player_Role_Change)]
    private void OnRoleChange(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int> eventArgs)
            return;
        // There is no role id filter here, because a change of the current role can move the
        // selection mark onto or off any card.
        RefreshCheckState();
    }

    [EventBinding(GameEventDefines.Player_Role_Upgrade)]
    private void OnRoleUpgrade(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int> eventArgs || eventArgs.param1 != currentConfig.Id)
            return;
        RefreshStar();
        RefreshProgress();
    }

    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnGamePropsNumChanged(BaseEventArgs args)
    {
        // param1 is the prop id, so only a change in this role's piece prop refreshes progress.
        if (args is not EventArgsThree<int, bool, double> eventArgs || eventArgs.param1 != currentConfig.PiecePropId)
            return;
        RefreshProgress();
    }

    [EventBinding(GameEventDefines.Player_Skin_Flag_Change)]
    private void OnRedDotChange(BaseEventArgs args)
    {
        RefreshNewIcon();
    }

    #endregion
}
