/*
 * Announces the arena season when the player enters it. If the stored last arena level equals the
 * current level, only the current season card is filled and the new-season card is hidden.
 * Otherwise the old card shows the season derived from the last level and the new card shows the
 * current one. Under each name text, the first N children are turned on to show the star count.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.UIArenaSeasonFirstEnterWindow)]
public class UIArenaSeasonFirstEnterWindow : UIWindow
{
    [UIViewBinding] private uiUIArenaSeasonFirstEnterWindow ui = null;

    protected override async ETTask OnAwake()
    {
        ui.btn_confirm_Button.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        var lastArenaLevel = GameEntity.DataCtrl.Arena.LastArenaLevel;
        if(lastArenaLevel == GameEntity.Arena.ArenaLevel)
        {
            // Less top padding is used when only one card is shown.
            ui.bg_VerticalLayoutGroup.padding.top = 100;
            ui.img_season_new.SetActive(false);
            ui.txt_name_MyText.SetText($"Lv.{GameEntity.Arena.ArenaSeasonId} {GameEntity.LanguageCtrl.GetById(GameEntity.Arena.CurSeasonConfig.Name)}");
            ui.img_season.SetSpritePath(GameEntity.Arena.CurSeasonConfig.PreviewBgPath); 
            for (int i = 0; i < ui.txt_name_MyText.transform.childCount; i++)
            {
                ui.txt_name_MyText.transform.GetChild(i).SetActive(i < GameEntity.Arena.ArenaStarLv);
            }
        }
        else
        {
            ui.bg_VerticalLayoutGroup.padding.top = 200;
            ui.img_season_new.SetActive(true);
            //老的
            int seasonId = (lastArenaLevel - 1) / 3 + 1;
            int arenaId = (lastArenaLevel - 1) % 3 + 1;
            var oldcfg = ArenaCfgHelper.GetArenaSeasonConfig(seasonId);
            ui.txt_name_MyText.SetText($"Lv.{seasonId} {GameEntity.LanguageCtrl.GetById(oldcfg.Name)}");
            ui.img_season.SetSpritePath( oldcfg.PreviewBgPath);
            for (int i = 0; i < ui.txt_name_MyText.transform.childCount; i++)
            {
                ui.txt_name_MyText.transform.GetChild(i).SetActive(i < arenaId);
            }
            //新的
            ui.txt_name_new_MyText.SetText($"Lv.{GameEntity.Arena.ArenaSeasonId} {GameEntity.LanguageCtrl.GetById(GameEntity.Arena.CurSeasonConfig.Name)}");
            ui.img_season_new.SetSpritePath(GameEntity.Arena.CurSeasonConfig.PreviewBgPath);
            for (int i = 0; i < ui.txt_name_new_MyText.transform.childCount; i++)
            {
                ui.txt_name_new_MyText.transform.GetChild(i).SetActive(i < GameEntity.Arena.ArenaStarLv);
            }
        }
    }
}
