/*
 * A second rank-reward row layout that reuses ArenaSeasonReward_Item_1.RewardItem for its slots.
 * It takes a bare rank range instead of a config and has no detail button. Every child of
 * tf_reward becomes a slot. UpdateInfo fills or hides the slots, sets the claim button from
 * yesterday's rank and the daily-claim state, and labels the row through the rank_ranking text id.
 */
using System.Collections.Generic;
using ET;
using Dortario.PB;

using Dortario.Framework;


public class ArenaSeasonReward_Item_2 : UIElement {
    
    [UIViewBinding]
    private uiArenaSeasonReward_Item_2 ui;
    
    private List<ArenaSeasonReward_Item_1.RewardItem> _rewardItemList = new List<ArenaSeasonReward_Item_1.RewardItem>();
    
    protected override async ETTask OnAwake() {
        // Unlike Item_1, no child is skipped, because btn_pick sits beside tf_reward under
        // #rankBg.
        for (int i = 0; i < ui.tf_reward_ContentSizeFitter.transform.childCount; i++) {
            _rewardItemList.Add(new ArenaSeasonReward_Item_1.RewardItem(ui.tf_reward_ContentSizeFitter.transform.GetChild(i)));
        }
        
        ui.btn_pick.onClick.AddListener(OnClickPickReward);
    }

    protected override void OnDestroy() {
    }
    
    public void UpdateInfo(int[] rankRange, int[][] rewardList, int rewardType) {
        ui.btn_pick.SetActive(rewardType == 1 && GameEntity.Arena.DailyRewardCanPick());

        for (int i = 0; i < _rewardItemList.Count; i++) {
            if (i < rewardList.Length) {
                _rewardItemList[i].Show();
                _rewardItemList[i].UpdateInfo(rewardList[i][0], rewardList[i][1]);
            }else {
                _rewardItemList[i].Hide();
            }
        }

        string rankParam = string.Empty;

        // One entry means a single rank; two entries give an inclusive range, for example [11,20]
        // is labelled "11-20".
        if (rankRange.Length == 1) {
            rankParam = rankRange[0].ToString();
            ui.btn_pick.SetActive(rewardType == 2 
                                  && GameEntity.Arena.DailyRewardCanPick()
                                  && GameEntity.Arena.YesterdayOwnRank == rankRange[0]);
        }else {
            rankParam = $"{rankRange[0]}-{rankRange[1]}";
            ui.btn_pick.SetActive(rewardType == 2 
                                  && GameEntity.Arena.DailyRewardCanPick()
                                  && GameEntity.Arena.YesterdayOwnRank >= rankRange[0]
                                  && GameEntity.Arena.YesterdayOwnRank <= rankRange[1]);
        }
        
        ui.txt_rank.SetTextID("rank_ranking",$"{rankParam}");
    }
    
    private void OnClickPickReward() {
        GameEntity.Arena.PickDailyReward();
        // Hidden right away, so the claim cannot be pressed again from this row before a refresh.
        ui.btn_pick.SetActive(false);
    }
}
