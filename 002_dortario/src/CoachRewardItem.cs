/*
 * Coach reward keyed by PropId. OnCreate loads the coach config, and each display getter reads
 * name, description, head icon and quality background from it, falling back to the base config
 * fields when no coach config exists. Claiming passes the id and the animation flag to the coach
 * system.
 */
using Dortario.PB;
using UnityEngine;

public class CoachRewardItem : BaseRewardItem
{
    public int CoachId { get; protected set; }

    protected Data_Coach cfg;
    
    protected override void OnCreate()
    {
        CoachId = PropId;
        cfg = CoachCfgHelper.GetCoachCfg(CoachId);
    }

    protected override string GetName()
    {
        if (cfg == null)
            return base.GetName();
        return GameEntity.LanguageCtrl.GetById(cfg.name);
    }

    protected override string GetDesc()
    {
        if (cfg == null)
            return base.GetDesc();
        return GameEntity.LanguageCtrl.GetById(cfg.desc);
    }

    protected override string GetIconPath()
    {
        if (cfg == null)
            return base.GetIconPath();
        return cfg.headIcon;
    }

    protected override string GetIconBgPath()
    {
        if (cfg == null)
            return base.GetIconBgPath();
        return cfg.qualityBg;
    }

    public override void RewardGet(bool showAnimOrEffect, double scale = 1, Vector3 startPos = default,
        Vector3 endPos = default, bool onlyShowAnim = false)
    {
        if (!onlyShowAnim)
        {
            GameEntity.Coach.GetCoach(CoachId, showAnimOrEffect);
        }
    }
}
