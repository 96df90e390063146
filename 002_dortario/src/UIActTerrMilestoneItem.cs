/*
 * Renders one milestone row: reward icon, target score, a lock or finished marker, and a progress
 * bar. InitView reads the phase state from GameEntity.ActivityTerrain and the score from the data
 * controller. It also tells the open UIActTerrMilestoneWindow which phase it is drawing.
 */
using ET;
using Dortario.Framework;

public class UIActTerrMilestoneItem : UIElement
{
    [UIViewBinding]
    private uiUIActTerrMilestoneItem ui = null;

    private BaseRewardItem m_RewardItem;

    protected override async ETTask OnAwake()
    {
        ui.btnPropInfo.AddListener(onClickPropInfo);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_ActMilestone cfg)
    {
        int terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        var iconPath = ActivityTerrainCfgHelper.GetMilestonePointIconPath(terrainId);
        // One finished flag drives three things: the lock versus finish markers and the green or
        // tan tint of the arrow and background.
        var isFinish = GameEntity.ActivityTerrain.IsFinishPhaseTarget(cfg.Phase);
        ImageExtention.SetSpritePath(ui.imgScoreIcon, iconPath);
        ComponentExtension.SetActive(ui.imgLock, !isFinish);
        ComponentExtension.SetActive(ui.txtLock, !isFinish);
        ComponentExtension.SetActive(ui.imgFinish, isFinish);

        var color = isFinish ? ColorUtils.HexToColor("6FE65F", 1f): ColorUtils.HexToColor("C1AF8D", 1f);
        ui.imgArror.SetColor(color);
        ui.imgContentBg.SetColor(color);
        
        // Requires UIActTerrMilestoneWindow to be open already. Each row reports its own phase to
        // it.
        GameEntity.UICtrl.GetOpenWindow<UIActTerrMilestoneWindow>().UpdatePhaseInfo(cfg.Phase);
        // The reward item is kept so a later tap on the prop can open its info.
        m_RewardItem = BaseRewardItem.CreateByRewardId(cfg.PropId, cfg.PropCount);
        ImageExtention.SetSpritePath(ui.imgPropIcon, m_RewardItem.IconPath);
        ImageExtention.SetSpritePath(ui.imgQuality, m_RewardItem.QualityBgPath);
        ui.txtPropCount.SetText($"x{cfg.PropCount}");
        var goal = UnitUtils.ConvertCurrencyFormatDynamic(cfg.Target);
        ui.txtTargetScore.SetText(goal);

        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        // Earlier phases show full, later phases show empty, and only the current phase shows
        // partial progress.
        if (cfg.Phase < curPhase)
        {
            ui.sliderProgress.value = 1;
        }
        else if (cfg.Phase == curPhase)
        {
            // Progress is measured within this phase's band. For example, previous target 1000,
            // this target 3000 and score 2000 gives (2000-1000)/(3000-1000) = 0.5. Phase 1 uses 0
            // as its baseline.
            double pretargetScore = cfg.Phase > 1 ? ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(cfg.Phase - 1) : 0;
            double curScore = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore - pretargetScore;
            double target = cfg.Target - pretargetScore;
            ui.sliderProgress.value = (float)(curScore / target);
        }
        else
        {
            ui.sliderProgress.value = 0;
        }

    }

    /// <summary>
    /// 获取进度条进度
    /// </summary>
    /// <returns></returns>
    public float GetProgress()
    {
        // Returns 0 when the view binder or slider is missing, instead of throwing.
        return ui?.sliderProgress?.value??0;
    }

    private void onClickPropInfo() 
    {
        m_RewardItem.OnClick(this.ui.imgPropIcon.transform);
    }
}
