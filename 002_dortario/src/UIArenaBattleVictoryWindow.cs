/*
 * Arena victory result, mirroring the defeat window with the win animation and sound. args must
 * hold the own and enemy score changes as two doubles. Both player panels are loaded in OnAwake
 * without being awaited. When hiding starts, it opens UIFightVictoryWindow with the arena chest
 * and ad chest prop ids.
 */
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using EasyPoolKit;
using UnityEngine.UI;
using Spine;
using Ease = DG.Tweening.Ease;

[UIWindowConfigBinding(55)]
public class UIArenaBattleVictoryWindow:UIWindow
{
    #region Generated Code

    [UIViewBinding]
    private uiUIArenaBattleVictoryWindow ui;

    #endregion



    private ArenaBattleResultPlayerItem _self = new ArenaBattleResultPlayerItem();
    private ArenaBattleResultPlayerItem _enemy = new ArenaBattleResultPlayerItem();
    
    private double _selfScoreChange;
    private double _enemyScoreChange;
    
    protected override async ETTask OnAwake()
    {
        _self.Awake(transform.Find("#content/#left#").gameObject).Coroutine();
        _enemy.Awake(transform.Find("#content/#right#").gameObject).Coroutine();
        ui.btn_next.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        _self.Destroy();
        _enemy.Destroy();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        _selfScoreChange = (double) args[0];
        _enemyScoreChange = (double) args[1];

        //就根据 start 决定节奏
        ui.spine.Play("start_01").OnComplete(_=>ui.spine.Play("idle_01",0,true)); 
        
        _self.UpdateInfo(GameEntity.Arena.OwnRankData,_selfScoreChange,true);
        _enemy.UpdateInfo(GameEntity.Arena.EnemyRankData,_enemyScoreChange,false);
        
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.ArenaWin);
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.UICtrl.OpenWindow<UIFightVictoryWindow>(win =>
        {
            win.InitView(ArenaCfgHelper.Const.ChestPropId,ArenaCfgHelper.Const.ADChestPropId,2);
        });
    }
}
