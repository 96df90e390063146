/*
 * Shows one rank-reward tier: a rank image when the tier covers a single rank, or a low-high label
 * for a range, followed by a grid of reward cells. Cells are created asynchronously under the grid
 * and kept across calls. Surplus cells are deactivated rather than destroyed, and OnDestroy
 * destroys them all.
 */
using ET;
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UISprintActRankRewardItem : UIElement
{
    [UIViewBinding]
    private uiUISprintActRankRewardItem ui;

    readonly Color bgColor = new Color(209f / 255, 194f / 255, 165f / 255, 1f);
    List<UIRewardItem2> itemList = new ();

    List<BaseRewardItem> dispList;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        foreach(var item in itemList)
        {
            item.Destroy();
        }
    }

    internal void SetItem(SprintAct actInfo, Data_SprintAct_Rank cfg)
    {
        // RankRange must hold at least two entries. Equal bounds such as [3,3] give the rank-3
        // image, while [4,10] gives the text 4-10.
        bool single = (cfg.RankRange[0] == cfg.RankRange[1]);
        ui.bg.SetActive(single);
        ui.rankingRange.SetActive(!single);
        if (single)
        {
            UIHelper.SetRankImg(ui.bg, cfg.RankRange[0]);
        }
        else
        {
            ui.rankingRange.SetText($"{cfg.RankRange[0]}-{cfg.RankRange[1]}");
        }

        dispList = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums).ToList();

        RefreshRewardItem().Coroutine();
    }

    private async ETTask RefreshRewardItem()
    {
        // Only the shortfall is created. With 3 rewards and 5 existing cells, needCreate is -2, so
        // the loop runs zero times and cells 3 and 4 are deactivated.
        var needCreate = dispList.Count - itemList.Count;
        UIRewardItem2 item;
        for (int i = needCreate; i > 0; i--)
        {
            item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
            itemList.Add(item);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            bool active = i < dispList.Count;
            itemList[i].SetActivatedState(active);
            if (active)
            {
                var data = dispList[i];
                item = itemList[i];
                itemList[i].InitView(data);
                itemList[i].SetHasGetMask(false);
                itemList[i].SetRewardBg("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R20.png");
                itemList[i].SetRewardBgColor(bgColor);
            }
        }
    }
}
