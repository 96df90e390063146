/*
 * Shows the current ZombieTD level as a phase-stage label and that level's configured ZombieHp as
 * a currency-formatted number; both update only when a caller asks.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ActZombieTDLevelInfo : UIElement
{
    [UIViewBinding]
    private uiActZombieTDLevelInfo ui;
    protected override async ET.ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void UpdateLevelInfo()
    {
        int curLevel = GameEntity.ZombieTD.CurLevel;
        // There are ten stages per phase: level 23 gives 3-3, level 10 gives 1-10 and level 11
        // gives 2-1.
        int phase = (curLevel - 1) / 10 + 1;
        int stage = (curLevel - 1) % 10 + 1;
        ui.txtLevel.SetText($"{phase}-{stage}");
    }

    public void UpdateZombieReward()
    {
        Data_ZombieTDLevel data  = ZombieTDCfgHelper.GetLevelCfg(GameEntity.ZombieTD.CurLevel);
        ui.txtZombieReward_MyText.SetCurrencyCountText(data.ZombieHp);
    }
        
}
