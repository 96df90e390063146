/*
 * Statue info window. InitView reads the current statue's config, fills in its name, description,
 * hourly income and storage limit, and starts the animation loop. The loop plays idle, waits 3 to
 * 5 seconds, then plays action, and repeats once action completes. It stops when the terrain has
 * changed during the wait or the window has been destroyed.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 雕像界面
/// </summary>
[UIWindowConfigBinding(199)]
public class UIStatueInfoWindow : UIWindow
{
    [UIViewBinding]
    private uiUIStatueInfoWindow ui;

    protected override async ETTask OnAwake()
    {
        // Close and info buttons are wired once on awake.
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnInfo.AddListener(OnClickInfo);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        var cfg = StatueCfgHelper.GetStatueCfgById(GameEntity.Statue.CurStatueId);
        ui.txtStatueName.SetTextID(cfg.StatueName);
        ui.txtStatueDesc.SetTextID(cfg.Desc);
        // Hourly income is 60 / OutputInterval × DiamondIncome; for example, interval 10 and
        // income 5 give "30/h".
        ui.txtIncom.SetText($"{60 / cfg.OutputInterval * cfg.DiamondIncome}/h");
        ui.txtUpperLimit.SetText($"{cfg.DiamondSaveUpperLimit}");
        
        // 每隔随机时间，播放一次待机动画
        playSpine();
    }


    private void playSpine()
    {
        randomDelay().Coroutine();
    }

    private void OnClickInfo()
    {
        // The description is fetched first and then passed into the notice window when it opens.
        string descText = GameEntity.LanguageCtrl.GetById("propsDesc74");
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>((win) =>
        {
            win.InitView("UIGearDetailWindow_1", descText);
        });
    }
    
    async ETTask randomDelay()
    {
        // The terrain id is captured before the wait so that a map change during the wait can be
        // detected afterwards.
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        ui.spineStatue.Play("idle", isLoop: true);
        // Random.Range with integer arguments excludes the upper bound, so the wait is 3, 4 or 5
        // seconds.
        await new WaitForSeconds(Random.Range(3, 6)); // 随机播放雕像动作
        // this == null uses Unity's destroyed-object check, which ends the loop after the window
        // is destroyed.
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || this == null) {
            return;// 如果做在播放期间地图切换，取消后续的动作播放
        }
        ui.spineStatue.Play("action").OnComplete(t =>
        {
            // Each completed action starts the next cycle.
            randomDelay().Coroutine();
        });
    }
}
