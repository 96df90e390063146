/*
 * Shows one purchasable role skin card. InitView stores the role config and paints the quality
 * backgrounds, the picture, the price or source text, the star row and the owned mark. A click
 * broadcasts the role Id, and every card, this one included, lights its ActiveNode only for its
 * own Id, so one card looks selected.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISkinGetItem : UIElement
{
    [UIViewBinding] private uiUISkinGetItem ui;

    private Data_Player_Role       currentConfig;
    private readonly PlayerDataService     playerService     = GameEntity.DataCtrl.PlayerData;

    protected override async ETTask OnAwake()
    {
        ui.Background.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public async ETTask InitView(Data_Player_Role config)
    {
        currentConfig = config;

        Data_Skin_Quality qualityConfig = SkinQualityCfgHelper.GetSkinQualityConfig(currentConfig.Quality);
        ui.Background.image.SetSpritePath(qualityConfig.RoleBigBgPath);
        ui.SkinBackground.SetSpritePath(qualityConfig.RoleBgPath);
        ui.Shading.color = qualityConfig.RoleBgPatternColor;
        ui.CornerIcon.SetSpritePath(qualityConfig.IconPath);
        ui.CharacterSkin.SetSpritePath(RoleCfgHelper.GetRolePicturePath(currentConfig.RoleId));

        // A first HeroGet entry of 1 hides the price area and shows the source text instead; any
        // other value shows the price.
        if (currentConfig.HeroGet[0] == 1)
        {
            ui.PurchaseArea_Image.SetActive(false);
            ui.ActivityText.SetActive(true);
            ui.ActivityText.SetTextID(currentConfig.SourceIntroduction);
        }
        else
        {
            ui.PurchaseArea_Image.SetActive(true);
            ui.ActivityText.SetActive(false);
        }

        ui.Price.SetCurrencyCountText(currentConfig.Price);
        
        // Selection is cleared on each init, and only a later select-change event with this Id
        // turns it back on.
        ui.ActiveNode.SetActive(false);
        RefreshView();
    }

    private void RefreshView()
    {
        RefreshStar();

        RefreshMark();
    }

    private void RefreshStar()
    {
        // This first pass makes sure the row has five slots by cloning child 0, so the prefab
        // needs at least one star. It shows slots below the role's max star and resets each one to
        // the empty sprite.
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

        // Owned stars wrap every five onto the same slots with a higher tier sprite. With 7 stars,
        // slots 0–4 get tier 0, then i 5 and 6 overwrite slots 0 and 1 with tier 1.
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

    private void RefreshMark()
    {
        ui.CornerMark.SetActive(playerService.IsRoleUnlock(currentConfig.Id));
    }

    private void RefreshActiveNode(int avatarId)
    {
        ui.ActiveNode.SetActive(currentConfig.Id == avatarId);
    }

    private void OnClick()
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Player_Purchase_Select_Change", currentConfig.Id));
    }

    [EventBinding("Player_RoleOwned_Change")]
    private void OnRoleUnlock(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int> eventArgsOne)
            return;
        if(eventArgsOne.param1 != currentConfig.Id)
            return;
        // Unlocking can change both the stars and the corner mark, so the full refresh runs; an
        // upgrade only redraws the stars.
        RefreshView();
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
 
    [EventBinding("Player_Purchase_Select_Change")]
    public void OnPurchaseSelectChange(BaseEventArgs args)
    {
        if(args is EventArgsOne<int> eventArgsOne)
            RefreshActiveNode(eventArgsOne.param1);
    }
}
