/*
 * Result window shown after a rank-up. InitView hides the content and confirm button, fills in the
 * new rank name and the previous versus new bonus values, then plays the Spine rank-up animation.
 * When the animation fires its named event, the content appears and a DOTween sequence fades in
 * the two bonus rows one after the other. It then reveals the confirm button, which closes the
 * window.
 */
using Dortario.Framework;
using System;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using ET;


[UIWindowConfigBindingAttribute(74)]
public class UIBlueprintRankPromotionResultWindow : UIWindow
{
    [UIViewBindingAttribute]
    uiUIBlueprintRankPromotionResultWindow ui;

    const string RankAnimName = "start";
    const string EveneName = "event01";

    protected override async ETTask OnAwake()
    {
        ui.ConfirmBtn.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView()
    {
        ui.Content.gameObject.SetActive(false);
        ui.ConfirmBtn.SetActive(false);
        ui.EffectItem1.alpha = 0;
        ui.EffectItem2.alpha = 0;
        int newRank = GameEntity.DataCtrl.Blueprint.GetRank();
        Data_Shop_Rank lastCfg = BlueprintCfgHelper.GetShopRankCfg(newRank-1);
        Data_Shop_Rank currCfg = BlueprintCfgHelper.GetShopRankCfg(newRank);
        // If either config is missing, the method returns before the animation starts, leaving the
        // content and the confirm button hidden.
        if(currCfg == null|| lastCfg == null)
        {
            return;
        }
        ui.RankName.SetTextID(currCfg.Name);

        ui.LastOffLineAddtionalValue.SetText($"+{lastCfg.OfflineHoursAddition}H");
        ui.CurrOffLineAddtionlValue.SetText($"+{currCfg.OfflineHoursAddition}H");

        ui.LastRevenueAddtionalValue.SetText($"+{Math.Round(lastCfg.IncomePercentAddition,2)}%");
        ui.CurrRevenueAddtionalValue.SetText($"+{Math.Round(currCfg.IncomePercentAddition, 2)}%");

        PlayRankUpAnim();
    }

    void PlayRankUpAnim()
    {
        ui.RankUpAnim.Play(RankAnimName).OnEvent(EveneName,OnEventTrigger);
    }

    void OnEventTrigger()
    {
        ui.Content.gameObject.SetActive(true);
        ShowAttrsAnim();
    }

    void ShowAttrsAnim()
    {
        Sequence seq = DOTween.Sequence();
        // Timing: a 0.5 s pause, then a 1 s fade for each row, so the confirm button appears about
        // 2.5 s after the event.
        seq.AppendInterval(0.5f);

        seq.Append(ui.EffectItem1.DOFade(1,1));
        seq.Append(ui.EffectItem2.DOFade(1, 1));
        seq.AppendCallback(() =>
        {
            ui.ConfirmBtn.SetActive(true);
        });

        seq.Play();
    }

}
