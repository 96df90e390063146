/*
 * One technology entry in a list. OnShow takes an id and level pair, sets the icon and calls
 * UpdateDisplay, which switches between a locked look (level 0: gray material, raised icon, pale
 * background, cost button shown) and an unlocked look. Both the item's own button and the cost
 * button open UITechnologyUpgradeWindow. UpdateViewAfterUpgraded raises the cached level by one
 * and redraws without rereading data, so callers must call it exactly once per upgrade.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UITechnologyItem : UIElement
{
    [UIViewBinding] private uiUITechnologyItem ui;
    private Image m_BackgroundImg;
    private Button m_Button;
    private TechnologyBuffEnum m_Id { set; get; }
    private int m_Lvl { set; get; }


    protected override async ETTask OnAwake()
    {
        m_BackgroundImg = ui.GetComponent<Image>();
        m_Button = ui.GetComponent<Button>();
        m_Button.onClick.AddListener(OnClickIt);
        ui.Upgrade_CostButton.Btn.onClick.AddListener(OnClickIt);
    }

    public async ETTask OnShow(KeyValuePair<TechnologyBuffEnum, int> kvp)
    {
        m_Id = kvp.Key;
        m_Lvl = kvp.Value;

        ui.Icon.SetSpritePath(TechnologyCfgHelper.GetIconPath(m_Id));


        UpdateDisplay();
    }

    protected override void OnDestroy()
    {
        m_Button.onClick.RemoveAllListeners();
        ui.Upgrade_CostButton.Btn.onClick.RemoveAllListeners();
    }

    private void UpdateDisplay()
    {
        ui.Lvl.SetActive(m_Lvl != 0);

        // The text is set only when the label is active in the hierarchy, so if a parent is
        // inactive, the level text is not updated even for a nonzero level.
        if (ui.Lvl.gameObject.activeInHierarchy)
        {
            ui.Lvl.SetTextID("Lvl", m_Lvl);
        }


        // A locked entry lifts the icon 50 units; an unlocked one puts it back at 0.
        ui.Icon.transform.localPosition = Vector2.up * (m_Lvl == 0 ? 50 : 0);

        m_BackgroundImg.color =
            ColorUtils.HexToColor(m_Lvl == 0 ? "C4C1B3" : "F4CF80");

        if (m_Lvl == 0)
        {
            ui.Icon.SetMaterialPath(("Assets/ResBundles/Materials/UIGray.mat"));
        }
        else
        {
            ui.Icon.material = null;
        }

        ui.Upgrade_CostButton.SetActive(m_Lvl == 0);
        // The cost is assigned even while the button is hidden, because UpdateRedDot reads it back
        // from the button.
        ui.Upgrade_CostButton.Cost = (TechnologyCfgHelper.GetCost(m_Id, m_Lvl));

        UpdateRedDot();
    }

    private void UpdateRedDot()
    {
        // At or above max level the red dot is off; below it, the dot is checked against the
        // diamond cost.
        if (m_Lvl >= TechnologyCfgHelper.GetMaxLvl(m_Id))
        {
            ui.RedDot.EnableRedDot = false;
        }
        else
        {
            ui.RedDot.EnableRedDot = true;
            ui.RedDot.UpdateCost(CurrencyEnum.Diamond, ui.Upgrade_CostButton.Cost);
        }

        ui.RedDot.UpdateRedDot(CurrencyEnum.Diamond);
    }

    private void OnClickIt()
    {
        // Order matters: UITechnologyUpgradeWindow.OnBeforeShow reads args[0] as the id and
        // args[1] as the level.
        GameEntity.UICtrl.OpenWindow<UITechnologyUpgradeWindow>(new object[] { m_Id, m_Lvl });
    }

    public void UpdateViewAfterUpgraded()
    {
        m_Lvl++;
        UpdateDisplay();
    }
}
