/*
 * Fills one coach reward card from config: the name, either a static big icon or a spine object,
 * and the coach's effect. That effect is extra offline hours for offline coaches and an income
 * multiplier for the others.
 */
using Dortario.Framework;
using UnityEngine;
using ET;

public class UICoachRewardItem : UIElement
{
    [UIViewBinding]
    private uiUICoachRewardItem ui;

    private Data_Coach cfg;

    protected override async ETTask OnAwake()
    {

    }
    protected override void OnDestroy()
    {

    }
    public void InitView(int coachId)
    {
        cfg = CoachCfgHelper.GetCoachCfg(coachId);
        if (cfg == null)
        {
            // An id with no config hides the card instead of showing stale content.
            SetActivatedState(false);
            return;
        }
        //离线时间类型     
        bool isOffLine = cfg.coachType == CoachTypeEnum.Offline;
        ui.txtName.SetTextID(cfg.name);
        // Only this id shows the spine object; no spine data is assigned here.
        if (coachId == 1003) // 猫妖
        {
            ui.imgBigIcon.SetActive(false);
            ui.spine.SetActive(true);
        }
        else
        {
            ui.imgBigIcon.SetActive(true);
            ui.spine.SetActive(false);
            ui.imgBigIcon.SetSpritePath(cfg.bigIcon);
        }
        ui.txtEffectName.SetTextID(isOffLine ? "StoreSonTitle_41" : "Manager_29");
        // Minutes become hours. For example, 150 shows +2h if offlineMinutes is an integer;
        // otherwise an x precedes incomeMultiplier.
        ui.txtEffectNum.SetText(isOffLine ? $"+{cfg.offlineMinutes / 60}h" : $"x{cfg.incomeMultiplier}");

    }


}
