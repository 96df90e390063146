/*
 * Shows one row of the slot machine ranking reward table from a Data_ActSlotMachineRankReward
 * config. InitView stores the config, and InitRank chooses between a medal icon and a rank-range
 * label, then starts CreateItem without awaiting it. CreateItem grows a pool of UISlotMPropItem
 * children under ui.content until it covers the reward count, reuses that pool on later InitView
 * calls and hides any extra items. The uiUISlotMachineRankRewardItem component resolves the child
 * widgets by hierarchy path in its Awake.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎机排行榜奖励
/// </summary>
public class UISlotMachineRankRewardItem : UIElement
{
    [UIViewBinding] private uiUISlotMachineRankRewardItem ui;
    private Data_ActSlotMachineRankReward cfg;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        // Pooled prop items are created under this element's content, so they are released with
        // it; the pool only ever grows, so this reaches every item created.
        itemList.ForEach(x => x.Destroy());
    }

    /// <summary>
    /// Pool of reward prop items, where index i shows reward i; entries past the current reward
    /// count stay inactive and are kept for reuse.
    /// </summary>
    private List<UISlotMPropItem> itemList = new List<UISlotMPropItem>();

    public void InitView(Data_ActSlotMachineRankReward cfg)
    {
        this.cfg = cfg;
        InitRank();
    }

    private void InitRank()
    {
        // Only MinRange picks the icon. A row with MinRange 1 gets the first medal sprite and
        // hides the text, while MinRange 4 with MaxRange 10 gets an empty path and shows the label
        // "4-10".
        var path     = GetRankIconPath(cfg.MinRange);
        var hasImage = !string.IsNullOrEmpty(path);
        ui.rankIcon.SetActive(hasImage);
        ui.rankTxt.SetActive(!hasImage);
        if(hasImage)
        {
            ui.rankIcon.SetSpritePath(path);
        }
        else
        {
            ui.rankTxt.SetText($"{cfg.MinRange}-{cfg.MaxRange}");
        }

        CreateItem().Coroutine();
    }

    //根据ID 获取 图标名称
    private string GetRankIconPath(int rankId)
    {
        if(rankId == 1)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png";
        }

        if(rankId == 2)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png";
        }

        if(rankId == 3)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png";
        }

        // An empty string makes InitRank fall back to the text label.
        return "";
    }

    private async ETTask CreateItem()
    {
        var ids     = cfg.RewardIds;
        var rewards = cfg.RewardNums;

        var count = ids.Length;

        if(count > itemList.Count)
        {
            // Example: 5 reward ids with 3 pooled items creates 2 more; 2 ids with 3 pooled items
            // creates none, and the loop below hides the third item.
            var createCount = count - itemList.Count; //需要创建的数目
            await CreateItems(createCount);
        }

        //设置激活状态
        for(var i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if(i < count)
            {
                // RewardNums is read at the same index as RewardIds, so it needs at least as many
                // entries.
                item.InitView(BaseRewardItem.CreateByRewardId(ids[i], rewards[i]));
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateItems(int needCount)
    {
        for(var i = 0; i < needCount; i++)
        {
            // Each creation is awaited before the next starts, so the order of itemList matches
            // creation order.
            var item = await GameEntity.UICtrl.CreateElement<UISlotMPropItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMPropItem.prefab");

            itemList.Add(item);
        }
    }
}

public class uiUISlotMachineRankRewardItem : MonoBehaviour
{
    public Image              rankIcon;
    public MyText             rankTxt;
    public ScrollRect         scorllView;
    public HorizontalLayoutGroup content;
    public Image              line;

    private void Awake()
    {
        // Each lookup depends on the prefab hierarchy; if a path is missing, Find returns null and
        // the GetComponent call on it throws.
        rankIcon = transform.Find("rankIcon").GetComponent<Image>();
        rankTxt = transform.Find("rankTxt").GetComponent<MyText>();
        scorllView = transform.Find("scorllView").GetComponent<ScrollRect>();
        content = transform.Find("scorllView/#/content").GetComponent<HorizontalLayoutGroup>();
        line = transform.Find("line").GetComponent<Image>();
    }
}
