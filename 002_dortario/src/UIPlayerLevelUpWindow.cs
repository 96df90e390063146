/*
 * Celebrates a level gain. Each show locks the close button for 1 second, writes the previous and
 * current level, and plays the "start_dengji" skeleton animation. The "appear" event fades both
 * level texts out. The animation's completion stops the skeleton and closes the window.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// 升级界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.PlayerLevelUpWindow)]
public class UIPlayerLevelUpWindow : UIWindow
{
    [UIViewBinding] private uiUIPlayerLevelUpWindow ui;

    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        ui.btnClose.interactable = false;
        // Unlocks the close button one second after the show starts, so an early tap cannot close
        // the window.
        GameEntity.TimerCtrl.Delay(1, () =>
        {
            ui.btnClose.interactable = true;
        });
        InitView();
    }

    private void InitView()
    {
        //数据层 升级是LV值增加
        int curLv = GameEntity.DataCtrl.PlayerData.GetLv();
        // Kills fades left over from an earlier show before restoring alpha to 1. Otherwise an old
        // tween would keep fading the texts.
        StopAnim();
        ui.preLevelTxt.SetAlpha(1);
        ui.nowLevelTxt.SetAlpha(1);
        // Assumes a gain of exactly one level: level 5 shows "LV.4" then "LV.5".
        ui.preLevelTxt.SetText(string.Format("LV.{0}",curLv-1));
        ui.nowLevelTxt.SetText(string.Format("LV.{0}",curLv));
        var entry = ui.spine.Play("start_dengji");
        entry.OnComplete(_ =>
        {
            ui.spine.Stop();
            ToCloseWindow();
        });
        entry.OnEvent("appear", () =>
        {
            ui.preLevelTxt.DOFade(0,0.2f);
            ui.nowLevelTxt.DOFade(0,0.2f);
        });
    }
    
    private void StopAnim()
    {
        ui.preLevelTxt.DOKill();
        ui.nowLevelTxt.DOKill();
    }
}
