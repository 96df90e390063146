/*
 * Arena defeat result. It shows both players' rank data with their score changes, plays the defeat
 * spine intro and then loops its idle, and plays the lose sound. args must hold the own score
 * change, the enemy score change (both double) and a callback that runs when hiding starts.
 * Closing leaves the arena battle world before the base close. After hiding, a losing streak at or
 * above the configured threshold offers the arena pack; otherwise the helmet pack is offered.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;
using EasyPoolKit;
using UnityEngine.UI;
using Spine;
using Ease = DG.Tweening.Ease;

[UIWindowConfigBinding(56)]
public class UIArenaBattleDefeatWindow:UIWindow
{
    #region Generated Code

    [UIViewBinding]
    private uiUIArenaBattleDefeatWindow ui;

    #endregion

    private ArenaBattleResultPlayerItem _self = new ArenaBattleResultPlayerItem();
    private ArenaBattleResultPlayerItem _enemy = new ArenaBattleResultPlayerItem();
    private double _selfScoreChange;
    private double _enemyScoreChange;
    private System.Action _closeAction;
    
    protected override async ETTask OnAwake()
    {
        // Both panels load without being awaited, so OnAwake returns before they finish.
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
        _closeAction = (System.Action) args[2];

        //就根据 start 决定节奏
        ui.spine.Play("start_02").OnComplete(_=>ui.spine.Play("idle_02",0,true));
        
        // The third argument is true for the winning side, here and in the victory window.
        _self.UpdateInfo(GameEntity.Arena.OwnRankData,_selfScoreChange,false);
        _enemy.UpdateInfo(GameEntity.Arena.EnemyRankData,_enemyScoreChange,true);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.ArenaLose);
    }
    
    protected override async ETTask OnBeforeHide()
    {
        _closeAction?.Invoke();
    }

    protected override async ETTask OnAfterHide()
    {
        if (GameEntity.DataCtrl.Arena.ArenaPackLosingStreakCount >= StoreCfgHelper.GetArenaPackLosingPopCondition())
        {
            GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_arenapack);
        }
        else
        {
            GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_militaryhelment);
        }
    }

    public override void ToCloseWindow()
    {
        // The arena battle world is exited before the base close runs.
        GameEntity.Battle.ExitBattleWorld(BattleType.Arena);
        base.ToCloseWindow();
    }
}
