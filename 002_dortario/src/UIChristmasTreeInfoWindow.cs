/*
 * Shows an info window for one prop. The name and description come from prop config entry 1015, a
 * row of reward icons comes from the Christmas tree reward config, and the info button opens a
 * generic notice window. OnAwake wires both buttons. InitView starts the reward refresh without
 * awaiting it, so icons appear as their elements are created. Icon elements stay in
 * m_rewardItemList and are reused on later refreshes.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIChristmasTreeInfoWindow)]
public class UIChristmasTreeInfoWindow : UIWindow
{
    [UIViewBinding] private uiUIChristmasTreeInfoWindow ui;
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnInfo.AddListener(OnClickInfo);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        ui.txtName.SetTextID(GamePropCfgHelper.GetPropName(1015));
        ui.txtDesc.SetTextID(GamePropCfgHelper.GetPropDesc(1015));
        UpdateRewardItemList().Coroutine();
    }
    
    private async ETTask UpdateRewardItemList()
    {
        // Ids and Nums are read pairwise by index, so Nums needs at least as many entries as Ids.
        var rewardItemList = new List<BaseRewardItem>();
        for(int i = 0; i < ChristmasCfgHelper.Const.ChristmasTreeRewardIds.Length; i++)
        {
            var id = ChristmasCfgHelper.Const.ChristmasTreeRewardIds[i];
            var num = ChristmasCfgHelper.Const.ChristmasTreeRewardNums[i];
            
            rewardItemList.Add(BaseRewardItem.CreateByRewardId(id, num));
        }
        
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            // New elements are created only past the end of the pool, and leftovers are hidden
            // below. With 2 pooled and 4 rewards, indexes 2 and 3 each await a new element. With 5
            // pooled and 3 rewards, elements 3 and 4 are deactivated.
            if (i >= m_rewardItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                    ui.tranRewardList.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                m_rewardItemList.Add(item);
            }

            var _item = m_rewardItemList[i];
            _item.SetActivatedState(true);
            _item.InitView(rewardItemList[i], 1.4f);
        }

        if (rewardItemList.Count < m_rewardItemList.Count)
        {
            for (int i = rewardItemList.Count; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void OnClickInfo()
    {
        var descText = GameEntity.LanguageCtrl.GetById("Christmas_6");
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
        {
            win.InitView("UIGearDetailWindow_1", descText);
        });
    }

    private List<UIArenaSeasonRewardIconItem> m_rewardItemList = new();
}
