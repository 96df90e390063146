/*
 * Shows the zombie tower-defense entry: a spine animation, the kill progress bar, the reward
 * value, a stage label and a challenge prompt, all read from GameEntity.ZombieTD. InitView redraws
 * everything, and the bound events redraw only the parts that their change affects. Both the
 * button and the guided finger animation end in ClickChallengeBossBtn.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UIActZombieBossItem : UIElement
{
    [UIViewBinding]
    private uiUIActZombieBossItem ui;

    protected override async ETTask OnAwake()
    {
        ui.btnChallenge.AddListener(onClickChallenge);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        updateSpine();
        updateProgress();
        updataZombieReward();
        updateLevelInfo();
        updateTxtShow();
    }

    /// <summary>
    /// Guided tap: the finger appears mirrored at x = -170 and moves to x = 20 over 0.8 s, keeping
    /// its negative x scale as it shrinks to 0.7. It then hides and triggers the same challenge
    /// call as a real click.
    /// </summary>
    public void TaskDoJumpChallengeBtn()
    {
        ui.finger.SetActive(true);
        ui.finger.rectTransform.SetAnchoredPosX(-170);
        ui.finger.rectTransform.localScale = new Vector3(-1, 1, 1);
        ui.finger.rectTransform.DOScale(new Vector3(-0.7f, 0.7f, 1f),0.8f);
        ui.finger.rectTransform.DOAnchorPosX(20, 0.8f).OnComplete(()=>
        {
            ui.finger.SetActive(false);
            GameEntity.ZombieTD.ClickChallengeBossBtn();
        });
    }
    
    private void updateSpine()
    {
        string animName = GameEntity.ZombieTD.CanChallengeBoss ? "idle_03" : "idle_01";
        ui.spineIcon.Play(animName);
    }

    private void updateProgress()
    {
        Data_ZombieTDLevel cfg = ZombieTDCfgHelper.GetLevelCfg(GameEntity.ZombieTD.CurLevel);
        int killZombieCount = GameEntity.ZombieTD.KillZombieCount;
        int needKillZombieCount = cfg.NeedKillZombieCount;
        // The cast to float avoids integer division. For example, 15 kills out of 30 gives 0.5,
        // where integer division would give 0.
        float fillAmount = (float)killZombieCount / needKillZombieCount;
        ui.imgProgress.fillAmount = fillAmount;

        // The bar switches between two hex colors depending on whether the boss can be challenged.
        string color = GameEntity.ZombieTD.CanChallengeBoss ? "FFEE2B" : "83EE48";
        ui.imgProgress.color = ColorUtils.HexToColor(color);
    }

    private void updataZombieReward()
    {
        Data_ZombieTDLevel cfg = ZombieTDCfgHelper.GetLevelCfg(GameEntity.ZombieTD.CurLevel);
        ui.txtZombieReward_MyText.SetCurrencyCountText(cfg.ZombieHp);
    }

    private void updateLevelInfo()
    {
        int curLevel = GameEntity.ZombieTD.CurLevel;
        // Groups levels in tens for the label. Level 1 gives 1-1, level 10 gives 1-10, level 11
        // gives 2-1 and level 23 gives 3-3.
        int major = (curLevel - 1) / 10 + 1;
        int minor = (curLevel - 1) % 10 + 1;
        ui.txtLevel.SetText($"{major}-{minor}");
    }

    private void updateTxtShow()
    {
        bool isChallengingBoss = GameEntity.ZombieTD.IsChallengingBoss;
        bool canChallengeBoss = GameEntity.ZombieTD.CanChallengeBoss;
        // Exactly one of the two texts is visible. The challenge prompt shows only when the boss
        // can be challenged and no fight is running; the level label shows otherwise.
        ui.txtChallengeBoss.SetActive(!isChallengingBoss && canChallengeBoss);
        ui.txtLevel.SetActive(isChallengingBoss || !canChallengeBoss);
    }
    
    private void onClickChallenge()
    {
        GameEntity.ZombieTD.ClickChallengeBossBtn();
    }

    [EventBinding(GameEventDefines.ActivityTerrain_KillZombieCountChange)]
    private void onKillZombieCountChange(BaseEventArgs args)
    {
        updateProgress();
        updateTxtShow();

        // During a boss fight the spine stays on idle_01, which onIsChallengingBossChange set, so
        // kill updates do not override it.
        if (!GameEntity.ZombieTD.IsChallengingBoss)
        {
            updateSpine();
        }
    }

    [EventBinding(GameEventDefines.ActivityTerrain_IsChallengingBossChange)]
    private void onIsChallengingBossChange(BaseEventArgs args)
    {
        updateTxtShow();
        
        if (GameEntity.ZombieTD.IsChallengingBoss)
        {
            ui.spineIcon.Play("idle_01");
        }
        else
        {
            updateSpine();
        }
    }
    
    [EventBinding(GameEventDefines.ActivityTerrain_CurLevelChange)]
    private void onCurLevelChange(BaseEventArgs args)
    {
        updateLevelInfo();
        updataZombieReward();
    }
}
