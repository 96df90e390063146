/*
 * Shows one role skin tile in a collection grid. InitView paints the quality background, pattern
 * colour, corner icon and picture, then sets the lock overlay and stars from player data. Pressing
 * the tile opens UISkinDetailWindow with the held config. Unlock and upgrade events for this
 * tile's role Id refresh the lock overlay or the stars.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 皮肤组Item
/// </summary>
public class UISkinGroupItem : UIElement
{
    [UIViewBinding] private uiUISkinGroupItem ui;
   
    private Data_Player_Role                  currentConfig;
    private readonly PlayerDataService        playerService     = GameEntity.DataCtrl.PlayerData;

    protected override async ETTask OnAwake()
    {
        // The lambda reads currentConfig at press time, so a tile that is re-initialised with
        // another role opens that role's details.
        ui.SkinButton.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UISkinDetailWindow>((win) =>
            {
                win.InitView(currentConfig);
            });
        });
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_Player_Role config)
    {
        currentConfig = config;

        Data_Skin_Quality qualityConfig = SkinQualityCfgHelper.GetSkinQualityConfig(currentConfig.Quality);
        ui.SkinButton.image.SetSpritePath(qualityConfig.RoleBgPath);
        ui.Shading.color = qualityConfig.RoleBgPatternColor;
        ui.CornerIcon.SetSpritePath(SkinQualityCfgHelper.GetCornerIcon(currentConfig.Quality));
        ui.CharacterSkin.SetSpritePath(RoleCfgHelper.GetRolePicturePath(currentConfig.RoleId));

        RefreshView();
    }

    private void RefreshView()
    {
        RefreshState();

        RefreshStar();
    }

    private void RefreshState()
    {
        // The overlay stays visible while the role is still locked.
        ui.LockNode.SetActive(!playerService.IsRoleUnlock(currentConfig.Id));
    }

    private void RefreshStar()
    {
        // This uses the same two passes as the purchase card: five slots, visible up to the role's
        // max star, all reset to the empty sprite before owned stars are painted.
        for (int i = 0; i < 5; i++)
        {
            if (i >= ui.StarArea.transform.childCount)
            {
                GameObject.Instantiate(ui.StarArea.transform.GetChild(0), ui.StarArea.transform);
            }

            Transform star = ui.StarArea.transform.GetChild(i);
            star.gameObject.SetActive(i<PlayerCfgHelper.GetRoleMaxStar(currentConfig.Id));
            star.gameObject.GetComponent<Image>().SetSpritePath($"Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star00.png");
        }

        // With 6 stars, i 0–4 paint slots 0–4 with tier 0, then i 5 moves slot 0 to tier 1.
        for (int i = 0; i < playerService.GetRoleStar(currentConfig.Id); i++)
        {
            string spritePath = (i / 5) switch
            {
                0 => $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star01.png",
                1 => $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star02.png",
                2 => $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star03.png",
                _ => "",
            };
            ui.StarArea.transform.GetChild(i % 5).GetComponent<Image>().SetSpritePath(spritePath);
        }
    }

    [EventBinding("Player_RoleOwned_Change")]
    private void OnRoleUnlock(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int> eventArgsOne)
            return;
        // Events for other roles are ignored, and a match only refreshes the lock overlay, not the
        // stars.
        if(eventArgsOne.param1 != currentConfig.Id)
            return;
        RefreshState();
    }

    [EventBinding("Player_Role_Upgrade")]
    private void OnRoleUpgrade(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int> eventArgsOne)
            return;
        if(eventArgsOne.param1 != currentConfig.Id)
            return;
        RefreshStar();
    }
}
