/*
 * Handles a detected speed violation by showing a localized tip box whose button quits the
 * application, while a delayed timer quits it anyway. QuitGame3 hands restart-or-kill to the
 * native controller.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class GameErrorCureHelper
    {
        //加速软件
        public void ShowSpeedError()
        {
            GameEntity.TipCtrl.CommonTipBox(
                GameEntity.LanguageCtrl.GetById("UISetting_20"),
                GameEntity.LanguageCtrl.GetById("UISetting_25"),
                GameEntity.LanguageCtrl.GetById("UISetting_3"),
                () => { Application.Quit(); });


            GameEntity.TimerCtrl.Delay(10, (() => { Application.Quit(); }));
        }


        public void QuitGame3()
        {
            GameEntity.NativeCtrl.RestartOrKillApp();
        }
    }
}
