/*
 * Draws the level marker beside a pass row: a connector bar chosen by the row's place in the list,
 * the level number, and a background and outline that show whether the level is reached. InitView
 * picks the bar and then calls RefreshView, which toggles the bar's first child and restyles the
 * marker against the current level.
 */
using ET;
using Dortario;
using Dortario.Framework;

public class UIMothersDayPassItemProgress : UIElement
{
    [UIViewBinding] private uiUIMothersDayPassItemProgress ui;
    private Data_MothersDayPass currentConfig;
    private bool isSpecial;

    protected override  async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_MothersDayPass config, bool isSpecialItem)
    {
        currentConfig = config;
        isSpecial = isSpecialItem;
        // Level 1 uses UpBar, the max level uses DownBar and every other level uses MidBar. All
        // three are set each time because rows are reused for other levels.
        if (currentConfig.Level == 1)
        {
            ui.UpBar.SetActive(true);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
        }
        else if (currentConfig.Level == MothersDayConfigHelper.GetPassMaxLevel())
        {
            ui.UpBar.SetActive(false);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(true);
        }
        else
        {
            ui.UpBar.SetActive(false);
            ui.MidBar.SetActive(true);
            ui.DownBar.SetActive(false);
        }

        // The preview row shows no bar. RefreshView runs next and sets the background and outline
        // again, so these values remain only when the level is not above the current one.
        if (isSpecial)
        {
            ui.UpBar.SetActive(false);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
            ui.LevelBackground.SetSpritePath(
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }

        ui.Level.SetText(currentConfig.Level.ToString());
        RefreshView();
    }

    private void RefreshView()
    {
        // Levels above the current one hide the shown bar's first child and take the LevelPoint2
        // style. Reached levels show that child and take LevelPoint1.
        if (currentConfig.Level > GameEntity.MothersDay.GetCurrentLevel())
        {
            if (currentConfig.Level == 1)
                ui.UpBar.transform.GetChild(0).SetActive(false);
            else if (currentConfig.Level == MothersDayConfigHelper.GetPassMaxLevel())
                ui.DownBar.transform.GetChild(0).SetActive(false);
            else
                ui.MidBar.transform.GetChild(0).SetActive(false);

            ui.LevelBackground.SetSpritePath(
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("3E4658");
        }
        else
        {
            if (currentConfig.Level == 1)
                ui.UpBar.transform.GetChild(0).SetActive(true);
            else if (currentConfig.Level == MothersDayConfigHelper.GetPassMaxLevel())
                ui.DownBar.transform.GetChild(0).SetActive(true);
            else
                ui.MidBar.transform.GetChild(0).SetActive(true);
            ui.LevelBackground.SetSpritePath(
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }
    }
}
