/*
 * Shown after a rank gain. It displays the new rank and the level cap of the previous and current
 * rank, then rebuilds the layouts so the row fits the new text widths. The confirm button closes
 * the window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家升阶后成长等级界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.PlayerRankUpWindow)]
public class UIPlayerRankUpWindow : UIWindow
{
    [UIViewBinding] private uiUIPlayerRankUpWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.ConfirmBtn.onClick.AddListener(ToCloseWindow);
    }

   
    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        InitView();
    }

    private void InitView()
    {
        ui.levelLimitTxt_MyText.SetText(BaseEntity.LanguageCtrl.GetById("Common_58") + "：");
        var curRake = GameEntity.DataCtrl.PlayerData.GetRank();
        // Example: a rank of 3 reads the caps for ranks 2 and 3.
        int preLevel = PlayerCfgHelper.GetLvLimit(curRake-1);
        int nowLevel = PlayerCfgHelper.GetLvLimit(curRake);
        // The displayed number is the rank times 5, so rank 3 shows "15".
        ui.rankTxt.SetText($"{curRake*5}");
        ui.preLvLimitTxt_MyText.SetText($"Rank.{preLevel}");
        ui.nowLvLimitTxt_MyText.SetText($"Rank.{nowLevel}");
        // The three texts are rebuilt before LevelContent, so the horizontal group lays them out
        // with their new widths.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.levelLimitTxt_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.preLvLimitTxt_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.nowLvLimitTxt_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.LevelContent.transform as RectTransform);
    }
}
