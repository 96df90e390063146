/*
 * Renders one row of arena rank rewards: a rank label, reward icons up to the number of slots in
 * the layout, an info button and a claim button. UpdateInfo colours the row and fills or hides
 * each RewardItem slot. It also decides from yesterday's rank whether the daily reward can be
 * claimed. It keeps the config, rewards and rank label for the detail window that btn_info opens.
 * The nested RewardItem wraps one slot and is reused by ArenaSeasonReward_Item_2.
 */
using System.Collections.Generic;
using ET;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

using Dortario.Framework;

public class ArenaSeasonReward_Item_1 : UIElement {
    [UIViewBinding]
    private uiArenaSeasonReward_Item_1 ui;

    private Image _img_bg;
    
    private List<RewardItem> _rewardItemList = new List<RewardItem>();

    private int[][] _rewardList;
    private Data_Arena_Reward _cfg;
    private string _rankParam;

    private string _rank1BgColor = "FFBA4C";
    private string _rank1TextColor = "B35C0F";
    
    private string _otherBgColor = "A094DF";
    private string _otherRankTextColor = "634693";
    
    protected override async ETTask OnAwake() {
        _img_bg = transform.GetComponent<Image>();
        
        // All children of tf_reward except the last become reward slots; btn_pick is also bound
        // under tf_reward.
        for (int i = 0; i < ui.tf_reward_ContentSizeFitter.transform.childCount-1; i++) {
            _rewardItemList.Add(new RewardItem(ui.tf_reward_ContentSizeFitter.transform.GetChild(i)));
        }
        
        ui.btn_info.onClick.AddListener(OnClickDetail);
        ui.btn_pick.onClick.AddListener(OnClickPickReward);
    }

    protected override void OnDestroy() {
    }

    private void OnClickDetail() {
        // Passes the values stored by the most recent UpdateInfo.
        GameEntity.UICtrl.OpenWindow<UIArenaSeasonRewardDetailWindow>(new object[] { _cfg, _rewardList, _rankParam });
    }
    
    private void OnClickPickReward() {
        GameEntity.Arena.PickDailyReward();
        // The button is hidden at once rather than waiting for the row to be refreshed.
        ui.btn_pick.SetActive(false);
    }
    
    public void UpdateInfo(Data_Arena_Reward cfg, int[][] rewardList, int rewardType) {
        _cfg = cfg;
        _rewardList = rewardList;
        int[] rankRange = cfg.RankRange;
        
        ui.btn_info.SetActive(rewardType == 1);

        // A range of exactly [1] gets the first-place colours; any other range, including [1,3],
        // gets the common ones.
        if (rankRange.Length == 1 && rankRange[0] == 1) {
            _img_bg.color = _rank1BgColor.ParseColor();
            ui.txt_rank.color = _rank1TextColor.ParseColor();
        }else {
            _img_bg.color = _otherBgColor.ParseColor();
            ui.txt_rank.color = _otherRankTextColor.ParseColor();
        }

        for (int i = 0; i < _rewardItemList.Count; i++) {
            // Each reward is an [id, count] pair; slots beyond the list are hidden, and rewards
            // beyond the slot count are not shown.
            if (i < rewardList.Length) {
                _rewardItemList[i].Show();
                _rewardItemList[i].UpdateInfo(rewardList[i][0], rewardList[i][1]);
            }else {
                _rewardItemList[i].Hide();
            }
        }

        if (rankRange.Length == 1) {
            _rankParam = rankRange[0].ToString();
            ui.btn_pick.SetActive(rewardType == 2 
                                  && GameEntity.Arena.DailyRewardCanPick()
                                  && GameEntity.Arena.YesterdayOwnRank == rankRange[0]);
        }else {
            // Two entries form an inclusive range: [4,10] is labelled "4-10" and allows a claim
            // when yesterday's rank is 4 through 10.
            _rankParam = $"{rankRange[0]}-{rankRange[1]}";
            ui.btn_pick.SetActive(rewardType == 2 
                                  && GameEntity.Arena.DailyRewardCanPick()
                                  && GameEntity.Arena.YesterdayOwnRank >= rankRange[0]
                                  && GameEntity.Arena.YesterdayOwnRank <= rankRange[1]);
        }
        
        ui.txt_rank.SetTextID("Rank_reward",$"{_rankParam}");
    }

    public class RewardItem{
        private Image _img_icon;
        private Text _txt_count;
        private Transform _tf;

        /// <summary>
        /// The slot root needs an Image for the icon and a child named txt_reward_count with a
        /// Text.
        /// </summary>
        public RewardItem(Transform tf) {
            _tf = tf;
            _img_icon = tf.GetComponent<Image>();
            _txt_count = tf.Find("txt_reward_count").GetComponent<Text>();
        }

        public void UpdateInfo(int id, int count) {
            var icon = GamePropCfgHelper.GetPropsIconPath(id);
            _img_icon.SetSpritePath(icon);
            _txt_count.text = $"x{count}";
        }
        
        public void Show() {
            _tf.SetActive(true);
        }

        public void Hide() {
            _tf.SetActive(false);
        }
    }
}
