/*
 * Detail window for one technology buff. OnBeforeShow reads the id and level from args, fetches
 * the max level and static texts, and calls UpdateDisplay to draw the current value, next value,
 * cost and max state. OnClickUpgrade checks diamonds, spends them and raises Lvl. It then fires
 * Event_OnTechnologyUpgraded with a first-unlock flag, sends tracking events and redraws. When
 * diamonds are short, it fires Event_GamePropsNotEnough and closes. Lvl is this window's own copy
 * and is not reread from data after opening.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(8)]
public class UITechnologyUpgradeWindow : UIWindow
{
    [UIViewBinding] private uiUITechnologyUpgradeWindow ui;

    public TechnologyBuffEnum Id { get; private set; }
    public int Lvl { get; private set; }
    public int MaxLvl { get; private set; }

    protected override async ETTask OnAwake()
    {
        ui.Upgrade_CostButton.Btn.onClick.AddListener(OnClickUpgrade);
        ui.Close.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        ui.Close.onClick.RemoveAllListeners();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // A missing or wrongly typed value falls back to the enum's zero value or level 0 instead
        // of throwing; an array with fewer than two entries still throws.
        Id = args[0] as TechnologyBuffEnum? ?? default;
        Lvl = args[1] as int? ?? default;

        MaxLvl = TechnologyCfgHelper.GetMaxLvl(Id);


        ui.Name.SetTextID(TechnologyCfgHelper.GetName(Id));
        ui.Desc.SetTextID(TechnologyCfgHelper.GetDesc(Id));
        ui.ShortDesc.SetTextID(TechnologyCfgHelper.GetShortDesc(Id));
        ui.Icon.SetSpritePath(TechnologyCfgHelper.GetIconPath(Id));


        UpdateDisplay();
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
    }

    private void UpdateDisplay()
    {
        ui.Lvl.transform.SetActive(Lvl != 0);
        ui.Lvl.SetTextID("Lvl", Lvl);


        // Buff0 and Buff2 display as whole percentages, so 0.15 becomes 15% (layout per culture).
        // All other buffs show two decimals, so 1.5 becomes 1.50.
        string format = Id switch
        {
            TechnologyBuffEnum.Buff0 => "P0",
            TechnologyBuffEnum.Buff2 => "P0",
            _ => "F2"
        };

        // At level 0 the current field previews the level-1 effect, the value that unlocking would
        // give.
        if (Lvl == 0)
        {
            ui.CurrentValue.SetText(TechnologyCfgHelper.GetEffectNum(Id, 1).ToString(format));
        }
        else
        {
            ui.CurrentValue.SetText(TechnologyCfgHelper.GetCurrentEffectNum(Id).ToString(format));
        }

        // The arrow and the next value appear only between unlock and max. At level 0 the current
        // field already shows the level-1 preview.
        ui.NextValue.transform.SetActive(Lvl != 0 && Lvl < MaxLvl);

        ui.Arrow_Image.SetActive(Lvl != 0 && Lvl < MaxLvl);


        // At max the cost button is hidden, which keeps OnClickUpgrade from being reached.
        if (Lvl >= MaxLvl)
        {
            ui.Upgrade_CostButton.SetActive(false);
            ui.CostDesc.SetActive(false);
            ui.Max.SetActive(true);
        }
        else
        {
            ui.Upgrade_CostButton.SetActive(true);
            ui.CostDesc.SetActive(true);
            ui.Upgrade_CostButton.Cost = TechnologyCfgHelper.GetCost(Id, Lvl);

            ui.Max.SetActive(false);

            // Shows the following level's effect; for example, at Lvl 2 it shows the level-3
            // value.
            ui.NextValue.SetText(TechnologyCfgHelper.GetEffectNum(Id, Lvl + 1).ToString(format));
        }


        ui.CostDesc.SetTextID(
            Lvl == 0 ? "UITechnologyUpgradeWindow_0" : "UITechnologyUpgradeWindow_1");
    }

    private void OnClickUpgrade()
    {
        var cost = TechnologyCfgHelper.GetCost(Id, Lvl);

        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, cost))
        {
            // The tip is chosen before Lvl is raised, so a level of 0 gives the unlock message.
            if (Lvl <= 0)
            {
                GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_11"));
            }
            else
            {
                GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Common_61"));
            }

            // The diamond check just above comes before spending, so the result of CostProps is
            // not read here.
            GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, cost);

            Lvl++;
            // The flag is true only when this click took the level from 0 to 1.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_OnTechnologyUpgraded", Id,
                Lvl == 1));
            GameEntity.EventTrackCtrl.Event_buff_upgrade(Id,Lvl);
            GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost3,cost,"");

            UpdateDisplay();
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough",
                (int)PropsIdEnum.Diamond, cost));
            ToCloseWindow();
        }
    }
}
