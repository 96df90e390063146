/*
 * Displays one arena milestone tier: its name, required score, progress bar, first reward and
 * claim state, all read from GameEntity.Arena each time UpdateInfo runs. The item keeps the last
 * tier data so that the reward click and the claim click can act on it. After a claim, it asks the
 * owning milestone window to rebuild its list, so every tier refreshes.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.Framework;

public class ArenaMilestoneItem : UIElement{
    [UIViewBinding]
    uiArenaMilestoneItem ui;
    
    private UIArenaMilestoneWindow _parentWindow;
    private Data_Arena_Milestone _data;
    
    /// <summary>
    /// The parent window is kept only for the list refresh after a claim.
    /// </summary>
    public ArenaMilestoneItem(GameObject go, UIArenaMilestoneWindow parentWindow){
        Awake(go).Coroutine();
        
        _parentWindow = parentWindow;
    }
    
    protected override async ETTask OnAwake(){
        // The bar is display-only and runs from 0 to 1, so the progress value from Arena is a
        // fraction; 0.5 fills half the bar.
        ui.slider_progress.interactable = false;
        ui.slider_progress.minValue = 0f;
        ui.slider_progress.maxValue = 1f;
        ui.slider_progress.wholeNumbers = false;
        
        ui.btn_pick.onClick.AddListener(OnClickPickReward);
        ui.item_reward.onClick.AddListener(OnClickItem);
    }

    protected override void OnDestroy(){
    }
    
    public void UpdateInfo(Data_Arena_Milestone data) {
        _data = data;

        ui.txt_grade_name.SetTextID(data.Name);
        ui.txt_score.text = data.NeedExp.ToString();
        
        bool isCanPick = GameEntity.Arena.ArenaMilestoneRewardCanPick(data);
        bool isHasPick = GameEntity.Arena.ArenaMilestoneRewardHasPickById(data.Level);
        
        ui.btn_pick.SetActive(isCanPick);
        ui.obj_hasPick.SetActive(isHasPick);
        ui.txt_hasPick.SetActive(isHasPick);
        // The grey not-claimable button appears only when the tier can neither be claimed nor has
        // already been claimed.
        ui.btn_notPick.SetActive(!isCanPick && !isHasPick);

        ui.slider_progress.value = GameEntity.Arena.GetArenaMilestoneProgress(data);

        // The current score badge is shown only on the tier that Arena marks as current, with the
        // player's ArenaPoints count as its text.
        bool isCurProgress = GameEntity.Arena.IsCurProgress(data);
        ui.imgCurSocre.SetActive(isCurProgress);
        if (isCurProgress) {
            ui.txtCurScore.SetText(((float) GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ArenaPoints, true)).ToString());
        }

        // Only the first reward is shown, so RewardIdList and RewardCountList need at least one
        // entry each.
        var propId = data.RewardIdList[0];
        var propCount = data.RewardCountList[0];

        var icon = GamePropCfgHelper.GetPropsIconPath(propId);
        
        ui.img_reward_icon.SetPropSprite((PropsIdEnum)propId);
        ui.txt_reward_count.text = $"{propCount}";
    }
    
    private void OnClickItem() { 
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(_data.RewardIdList[0],ui.item_reward.GetComponent<RectTransform>());
    }
    
    private void OnClickPickReward() {
        GameEntity.Arena.PickArenaMilestoneReward(_data);
        
        _parentWindow.UpdateMilestoneList();
    }
}
