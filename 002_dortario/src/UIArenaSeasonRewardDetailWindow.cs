/*
 * Shows a detail popup for one arena reward config. The caller passes three show arguments: the
 * config, a set of (id, count) reward rows and a title string. OnAwake wraps the existing child
 * objects of three containers once. Each OnBeforeShow then refills those wrappers from the
 * arguments, so the number of slots comes from the prefab, not from the data.
 */
using UnityEngine.UI;
using Dortario.Framework;
using UnityEngine;
using System.Collections.Generic;
using ET;

[UIWindowConfigBinding(57)]
public partial class UIArenaSeasonRewardDetailWindow : UIWindow
{
    [UIViewBinding]
    uiUIArenaSeasonRewardDetailWindow ui;

    private RewardItemWithNameAndDesc _rewardItem1;
    /// <summary>
    /// Initial capacity only; the real count is the child count of tf_reaward_2 read in OnAwake.
    /// </summary>
    private List<RewardItemWithNameAndDesc> _rewardItem2List = new List<RewardItemWithNameAndDesc>(2);
    /// <summary>
    /// Initial capacity only; one wrapper is added per child of the tf_reward_3 container, whatever
    /// that count is.
    /// </summary>
    private List<ArenaSeasonReward_Item_1.RewardItem> _rewardItem3List = new List<ArenaSeasonReward_Item_1.RewardItem>(10);

    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        // Only the first child of tf_reaward_1 is wrapped, so the special slot is always a single
        // entry.
        _rewardItem1 = new RewardItemWithNameAndDesc(ui.tf_reaward_1.transform.GetChild(0));
        for (int j = 0; j < ui.tf_reaward_2.transform.childCount; j++)
        {
            _rewardItem2List.Add(new RewardItemWithNameAndDesc(ui.tf_reaward_2.transform.GetChild(j)));
        }
        for (int j = 0; j < ui.tf_reward_3_ContentSizeFitter.transform.childCount; j++)
        {
            _rewardItem3List.Add(new ArenaSeasonReward_Item_1.RewardItem(ui.tf_reward_3_ContentSizeFitter.transform.GetChild(j)));
        }
    }

    protected override void OnDestroy()
    {
    }

    protected override ETTask OnBeforeShow(params object[] args)
    {
        // Arguments are read by position and cast directly: index 0 is the config, index 1 the
        // reward rows as (prop id, count) pairs, and index 2 the title that is inserted into the
        // Rank_reward text.
        Data_Arena_Reward cfg = (Data_Arena_Reward)args[0];
        int[][] pick_cfg = (int[][])args[1];
        string title = (string)args[2];

        ui.txt_title.SetTextID("Rank_reward", title);
        ShowRewardInfo(cfg, pick_cfg);

        return base.OnBeforeShow(args);
    }

    /// <summary>
    /// RewardId_1 fills the special slot, RewardId_2 the named slots and the (id, count) rows the
    /// icon row; slots beyond the config are hidden.
    /// </summary>
    private void ShowRewardInfo(Data_Arena_Reward cfg, int[][] rewards)
    {
        _rewardItem1.UpdateInfo(cfg.RewardId_1);
        for (int i = 0; i < _rewardItem2List.Count; i++)
        {
            if (i < cfg.RewardId_2.Length)
            {
                _rewardItem2List[i].Show();
                _rewardItem2List[i].UpdateInfo(cfg.RewardId_2[i]);
            }
            else
            {
                _rewardItem2List[i].Hide();
            }
        }
        // Example: with 10 wrapped children and 3 rows, children 0 to 2 show rows 0 to 2 and
        // children 3 to 9 are hidden; rows beyond the child count are never displayed.
        for (int i = 0; i < _rewardItem3List.Count; i++)
        {
            if (i < rewards.Length)
            {
                _rewardItem3List[i].Show();
                _rewardItem3List[i].UpdateInfo(rewards[i][0], rewards[i][1]);
            }
            else
            {
                _rewardItem3List[i].Hide();
            }
        }
    }
    

    class RewardItemWithNameAndDesc
    {
        private Image _icon;
        private MyText _name;
        private MyText _desc;
        private Transform _tf;

        public RewardItemWithNameAndDesc(Transform tf)
        {
            _tf = tf;
            // Children are found by exact name, so every slot object must contain children called
            // icon, name and desc.
            _icon = tf.Find("icon").GetComponent<Image>();
            _name = tf.Find("name").GetComponent<MyText>();
            _desc = tf.Find("desc").GetComponent<MyText>();
        }

        public void UpdateInfo(int propId)
        {
            // The name goes through SetTextID while the description is set as plain text, so the
            // helper's name result is used as a text id.
            _name.SetTextID(GamePropCfgHelper.GetPropName(propId));
            _desc.SetText(GamePropCfgHelper.GetFinalPropDesc(propId));
            _icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
        }

        public void Show()
        {
            _tf.SetActive(true);
        }

        public void Hide()
        {
            _tf.SetActive(false);
        }
    }
}
