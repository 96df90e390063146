/*
 * UpdateHoistTipValue stores the passed old value, marks a tip as pending and schedules a check
 * 0.3 seconds later. That check shows the power tip with the current power and the stored value.
 * While HasOpenWindow4 is true it leaves the tip pending, so a later TryShowHoistTip call can
 * still show it.
 */
using  Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game 
{
    public class DelayShowCtrl : BaseCtrl
    {
        private bool isNeedDelayShowHoistTip = false;
        private double CurPower => BattleCfgHelper.PlayerBattleInfo.Power;
        private double deltaPower = 0;
        public void UpdateHoistTipValue(double oldvalue)
        {
            deltaPower = oldvalue;
            isNeedDelayShowHoistTip = true;
            TryShowHoistTip();
        }
        
        public void TryShowHoistTip()
        {
            GameEntity.TimerCtrl.Delay(0.3f,()=>
            {
                if (GameEntity.UICtrl.HasOpenWindow4())
                {
                    return;
                }

                if (!isNeedDelayShowHoistTip)
                {
                    return;
                }

                isNeedDelayShowHoistTip = false;

                GameEntity.TipCtrl.PowerHoistTip(CurPower,deltaPower);
            },true);
        }
    }
    
}
