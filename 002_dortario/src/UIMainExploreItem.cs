/*
 * Shows the explore tab entry on the main screen, grayed out with its unlock requirement while the
 * Explore system is locked. On awake it binds itself to the Explore, Tactical and Pet systems,
 * registers as the Explore fly-animation target and hides the "new" badge until ShowNew turns it
 * on. It keeps two red dots: one for cached loot equipment or full AFK income, and one for battle
 * chests. Each subscribed event recomputes both dots.
 */
using DG.Tweening;
using ET;
using System;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using dortario.game;
using Random = UnityEngine.Random;
using Dortario.PB;


public class UIMainExploreItem : UIMainTabItemBase
{

    [UIViewBinding]
    private uiUIMainExploreItem ui;
    public override MainTabEnum Tab => MainTabEnum.Explore;
    
    //主界面是否解锁 入口
    private bool isSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Explore);
    
    protected override async ETTask OnAwake()
    {
        base.OnAwake();
        
        //绑定系统和UI的关系
        GameEntity.SystemCtrl.BindUIElement2System(SystemIDEnum.Explore, this);
        GameEntity.SystemCtrl.BindUIElement2System(SystemIDEnum.Tactical, this);
        GameEntity.SystemCtrl.BindUIElement2System(SystemIDEnum.Pet, this);
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.Explore, transform);
        // The badge starts hidden; only ShowNew changes it afterwards.
        ui.imgNew.SetActive(false);
        
        //添加点击事件
        ui.Btn.onClick.AddListener(OnClick);
        
        //初始化红点
        UpdateRedDot();
        
        //初始化入口显示状态
        UpdateUILock();
    }

    protected override void OnDestroy()
    {
        Destroy();
    }
    

    /// <summary>
    /// 处理入口显示状态
    /// </summary>
    private void UpdateUILock()
    {
        ui.imgMain.material = isSysOpen? null: UIHelper.GetUIGray();
        ui.LockNode.SetActive(!isSysOpen);

        if (!isSysOpen)
        {
            var cfg = SystemCfgHelper.GetSystemCfg(SystemIDEnum.Explore);
            // The unlock text is written only when at least two parameters exist; otherwise the
            // label keeps its previous text.
            if (cfg.Param0.Length >=2)
            {
                ui.txtUnlock.SetText($"{cfg.Param0[0]}-{cfg.Param0[1]}");
            }
        }
    }

    /// <summary>
    /// 主界面红点更新，来源为各个子系统
    /// </summary>
    private void UpdateRedDot()
    {
        // Lit when cached loot equipment exists or the AFK income store is full; either one alone
        // is enough.
        ui.imgRedDot.SetActive(GameEntity.Loot.ExistCachedLootEquip() || GameEntity.BattleAFKIncome.IsFull()); // 探索宝箱红点
        // 显示战场的宝箱红点
        var isShowBattleChestRedDot = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Explore)
                                      && (GameEntity.DataCtrl.Battle.IsChapterChallengeChestNotReceive
                                          || GameEntity.BackpackCtrl.GetPropsCount(3) > 0);
        // This dot needs Explore unlocked plus either an unreceived chapter challenge chest or a
        // count above zero of prop id 3.
        ui.battleChestRedDot.SetActive(isShowBattleChestRedDot);
    }

    [EventBinding(GameEventDefines.Loot_CachedLootEquip_Change)]
    private void OnCachedLootEquipChange(BaseEventArgs args)
    {
        UpdateRedDot();
    }
    
    /// <summary>
    /// 绑定的模块解锁
    /// </summary>
    /// <param name="args"></param>
    [SystemStatusEventBinding(SystemIDEnum.Explore)]
    private void OnStatusChange(BaseEventArgs args)
    {
        // Lock and red dots are both refreshed, because the chest dot also depends on Explore
        // being unlocked.
        UpdateUILock();
        UpdateRedDot();
    }
    
     /// <summary>
    /// 战斗章节解锁
    /// </summary>
    [EventBinding(GameEventDefines.Battle_Lv_Change)]
    [EventBinding(GameEventDefines.Battle_OpenChest)]
    [EventBinding(GameEventDefines.Event_Shovel_Change)]
    private void OnOpenBattleChest(BaseEventArgs args)
    {
        // Level changes, chest opening and shovel changes can each alter the chest dot, so all
        // three recompute it.
        UpdateRedDot();
    }
    /// <summary>
    /// 离线增加挂机宝箱数量
    /// </summary>
    [EventBinding(GameEventDefines.Event_AFKIncome_OnPropAdd)]
    [EventBinding(GameEventDefines.Event_AFKIncome_OnPropGet)]
    private void OnAFKIncomeChange(BaseEventArgs args)
    {
        // Adding or collecting AFK income can change whether it is full, so the main dot is
        // recomputed.
        UpdateRedDot();
    }
    
    public void ShowNew(bool isShow)
    {
        // Called from outside this class to turn the badge on or off.
        ui.imgNew.SetActive(isShow);
    }
}
