/*
 * Draws the level marker and connecting bar for one pass row. Level 1 uses UpBar, the max level
 * uses DownBar and the rest use MidBar, while a special preview hides all three. RefreshView then
 * toggles the chosen bar's first child, the background sprite and the outline colour by whether
 * the level has been reached.
 */
using ET;
using Dortario.Framework;

public class UIBirthdayOnePassItemProgress : UIElement
{
    [UIViewBinding] private uiUIBirthdayOnePassItemProgress ui;
    
    private Data_BirthdayOnePass currentConfig;
    private bool isSpecial;

    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }
    public void InitView(Data_BirthdayOnePass config, bool isSpecialItem)
    {
        currentConfig = config;
        isSpecial = isSpecialItem;
        if (currentConfig.Level == 1)
        {
            ui.UpBar.SetActive(true);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
        }
        else if (currentConfig.Level == BirthdayOneConfigHelper.GetPassMaxLevel())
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

        // Applied after the bar selection, so it overrides it for the preview item.
        if (isSpecial)
        {
            ui.UpBar.SetActive(false);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
            ui.LevelBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }
        // RefreshView runs after the special branch, so its sprite and outline settings are the
        // ones left showing.
        ui.Level.SetText(currentConfig.Level.ToString());
        RefreshView();
    }

    private void RefreshView()
    {
        // Levels above the current one count as unreached, and the current level counts as
        // reached.
        if (currentConfig.Level > GameEntity.BirthdayOne.GetCurrentLevel())
        {
            if (currentConfig.Level == 1)
            {
                // The first child of whichever bar InitView selected is toggled; the other bars
                // stay hidden.
                ui.UpBar.transform.GetChild(0).SetActive(false);
            }
            else if (currentConfig.Level == BirthdayOneConfigHelper.GetPassMaxLevel())
            {
                ui.DownBar.transform.GetChild(0).SetActive(false);
            }
            else
            {
                ui.MidBar.transform.GetChild(0).SetActive(false);
            }

            ui.LevelBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("3E4658");
        }
        else
        {
            if (currentConfig.Level == 1)
            {
                ui.UpBar.transform.GetChild(0).SetActive(true);
            }
            else if (currentConfig.Level == BirthdayOneConfigHelper.GetPassMaxLevel())
            {
                ui.DownBar.transform.GetChild(0).SetActive(true);
            }
            else
            {
                ui.MidBar.transform.GetChild(0).SetActive(true);
            }

            ui.LevelBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png");
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }
    }
}
