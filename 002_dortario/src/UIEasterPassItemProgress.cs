/*
 * Draws one level marker on the pass progress track. InitView stores the level config and a
 * special flag, then shows one of three bar images by position: level 1 gets UpBar, the maximum
 * pass level gets DownBar, and any other level gets MidBar. A special item hides all three bars.
 * The level number is written, and RefreshView then compares the level with the player's current
 * pass level. That comparison sets the bar's first child, the active or inactive icon and the
 * outline colour. RefreshView reads currentConfig, so InitView must run first.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIEasterPassItemProgress : UIElement
{
    [UIViewBinding]
    private uiUIEasterPassItemProgress ui;
    
    /// <summary>
    /// Level row this marker stands for; set only by InitView.
    /// </summary>
    private Data_EasterPass currentConfig;
    private bool isSpecial;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The level 1 test comes before the max-level test. So if the max level were 1, the single
    /// marker would still get UpBar.
    /// </summary>
    public void InitView(Data_EasterPass config, bool isSpecialItem)
    {
        currentConfig = config;
        isSpecial = isSpecialItem;
        if (currentConfig.Level == 1)
        {
            ui.UpBar.SetActive(true);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
        }
        else if(currentConfig.Level == EasterConfigHelper.GetPassMaxLevel())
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

        // Hides every bar so a special item shows only its icon. RefreshView runs afterwards and
        // sets the icons and outline again from the level. So the icon and colour set here stay
        // only when the special level is already reached.
        if (isSpecial)
        {
            ui.UpBar.SetActive(false);
            ui.MidBar.SetActive(false);
            ui.DownBar.SetActive(false);
            ui.ActiveIcon.SetActive(true);
            ui.InactiveIcon.SetActive(false);
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }
        
        ui.Level.SetText(currentConfig.Level.ToString());
        
        // Without this call the bar child, icons and outline would keep whatever state the prefab
        // or a previous InitView left.
        RefreshView();
    }

    /// <summary>
    /// Uses the same first, last and middle choice as InitView, so it toggles the child of
    /// whichever bar InitView showed.
    /// </summary>
    private void RefreshView()
    {
        // A level above the current one counts as not reached. For example, marker 5 with current
        // level 3 takes this branch, while marker 3 with current level 3 takes the else branch.
        if (currentConfig.Level > GameEntity.Easter.GetCurrentLevel())
        {
            if (currentConfig.Level == 1)
            {
                ui.UpBar.transform.GetChild(0).SetActive(false);
            }
            else if(currentConfig.Level == EasterConfigHelper.GetPassMaxLevel())
            {
                ui.DownBar.transform.GetChild(0).SetActive(false);
            }
            else
            {
                ui.MidBar.transform.GetChild(0).SetActive(false);
            }
            ui.ActiveIcon.SetActive(false);
            ui.InactiveIcon.SetActive(true);
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("3E4658");
        }
        else
        {
            // Reached levels, including the current level itself, show the bar child, the active
            // icon and the outline colour that InitView uses for special items.
            if (currentConfig.Level == 1)
            {
                ui.UpBar.transform.GetChild(0).SetActive(true);
            }
            else if(currentConfig.Level == EasterConfigHelper.GetPassMaxLevel())
            {
                ui.DownBar.transform.GetChild(0).SetActive(true);
            }
            else
            {
                ui.MidBar.transform.GetChild(0).SetActive(true);
            }
            ui.ActiveIcon.SetActive(true);
            ui.InactiveIcon.SetActive(false);
            ui.Level.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("145714");
        }
    }
}
