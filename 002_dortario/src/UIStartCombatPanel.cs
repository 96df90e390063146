/*
 * Pre-battle intro window. Before it shows, it writes the player's and the boss's power values and
 * sets up both spines, waiting for the boss skeleton asset to load. It then plays the intro
 * animation: start, then idle for 2 seconds, then end. When end completes, the window closes. The
 * power texts are hidden until the "appear" animation event, and all four elements are hidden at
 * the "disappear" event.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 开始战斗panel
/// </summary>
[UIWindowConfigBinding(134)]
public class UIStartCombatPanel : UIWindow
{
    [UIViewBinding]
    private uiUIStartCombatPanel ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
    
    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Awaited before startSpine, so the boss skeleton is loaded before the intro animation
        // starts.
        await initView();

        startSpine();
        // The base show step is started without being awaited.
        base.OnBeforeShow(args).Coroutine();
    }

    async ETTask initView()
    {
        double selfpower = BattleCfgHelper.PlayerBattleInfo.Power;
        ui.txtSelfPower_MyText.SetCurrencyCountText(selfpower);
        
        // The same boss id is used for both the power value and the skeleton.
        int bossId = BossCfgHelper.GetChallengingBossId();
        (string bossName, BattleInfo battleInfo) data = BossCfgHelper.GetBossKeyAndBattleInfo(bossId);
        ui.txtEnemyPower_MyText.SetCurrencyCountText(data.battleInfo.Power);

        int roleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        Dictionary<EquipSlot, int> dressedDic = GameEntity.DataCtrl.Equip.GetAllDressedEquipIds();
        ui.spineRole_SkeletonGraphic.ShowPlayerRoleSpine(roleId, dressedDic, "normal/idle");
        
        (string, string) spineData = BossCfgHelper.GetBossSkeletonAssetPathAndSkin(bossId);
        var assetPath = spineData.Item1;
        var skin = spineData.Item2;
        await ui.spineMonster_SkeletonGraphic.SetDataAssetAsync(assetPath, skin);
        
        // The texts start hidden; the "appear" event in startSpine shows them.
        ui.txtSelfPower_MyText.SetActive(false);
        ui.txtEnemyPower_MyText.SetActive(false);
        ui.spineMonster_SkeletonGraphic.SetActive(true);
        ui.spineRole_SkeletonGraphic.SetActive(true);
    }

    void startSpine()
    {
        // On start complete, idle loops; after a 2-second delay, end plays, and when end
        // completes, startFight runs.
        ui.spine.Play("start").OnComplete(r =>
            {
                ui.spine.Play("idle", isLoop:true);
                GameEntity.TimerCtrl.Delay(2f,()=>
                {
                    ui.spine.Play("end").OnComplete(entry =>
                    {
                        startFight();
                    }).OnEvent("disappear",()=>
                    { 
                        ui.txtSelfPower_MyText.SetActive(false);
                        ui.txtEnemyPower_MyText.SetActive(false);
                        ui.spineMonster_SkeletonGraphic.SetActive(false);
                        ui.spineRole_SkeletonGraphic.SetActive(false);
                    });
                });
            }).
        OnEvent("appear",()=>
        { 
            ui.txtSelfPower_MyText.SetActive(true);
            ui.txtEnemyPower_MyText.SetActive(true);
        });
    }

    void startFight()
    {
        // Starting the fight here only closes this window.
        ToCloseWindow();
    }
}
