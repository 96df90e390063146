/*
 * Drives a window that lists the player's chests, previews the selected one and opens it. InitView
 * rebuilds m_allChestDic from backpack counts for six chest types, merges four id pairs, drops
 * empty entries and sorts them. It then closes the window if nothing is left, or picks a
 * selection. updateView draws the spine, name and button labels and refreshes the icon row. The
 * icon row and the reward bubble create their elements on demand, reuse them and hide the extras,
 * and only OnDestroy destroys them. Button handlers dispatch by chest type to game events or other
 * windows, and a count-change event for any chest type reruns InitView.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;

public partial class UIOpenChestSelectWindow
{
    // 构建箱子下所有箱子 key：道具ID value：数量
    private Dictionary<int, double> m_allChestDic = new Dictionary<int, double>();
    // 箱子图标列表
    private List<UIChestIconItem> m_chestIconItemList = new List<UIChestIconItem>();
    // 掉落道具列表
    private List<UIActivityTerrainEntryRewardItem> m_rewardItemList = new List<UIActivityTerrainEntryRewardItem>();
    
    /// <summary>
    /// Only wires the buttons; no chest data is loaded until InitView runs.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnChestDetails.AddListener(onClickChestDetails);
        ui.btnOpenOneChest.AddListener(onClickOpenOneChest);
        ui.btnOpenManyChest.AddListener(onClickOpenManyChest);
        // The close-bubble button only hides the prop chest reward panel that onClickChestDetails
        // shows.
        ui.btnCloseBubble.AddListener(() => { ui.imgPropChestDetail.SetActive(false); });
    }

    protected override void OnDestroy()
    {
        // Destroys the icon and reward elements created through CreateElement; refreshes keep and
        // reuse them, so this is where they are released.
        m_chestIconItemList.ForEach(item => { item.Destroy(); });
        m_chestIconItemList.Clear();
        m_rewardItemList.ForEach(item => { item.Destroy(); });
        m_rewardItemList.Clear();
    }

    public void InitView()
    {
        // Besides reading counts, this drops entries whose count is not above zero and reorders
        // the rest by PropParams3[0] of each prop's config, so an empty dictionary here means the
        // player holds no chest of any listed type.
        updateAllChestDic();
        if(m_allChestDic.Count == 0){
            ToCloseWindow();
            return;
        }
        updateSelectChestId();
    }
    
    
    /// <summary>
    /// 获取所有箱子
    /// </summary>
    private void updateAllChestDic()
    {
        // 获取所有蓝图宝箱
        initAllChestDic(GamePropsTypeEnum.BlueprintChest);
        // 获取道具宝箱
        initAllChestDic(GamePropsTypeEnum.PropChest);
        // 获取宠物宝箱
        initAllChestDic(GamePropsTypeEnum.PetChest);
        // 获取战术装备宝箱
        initAllChestDic(GamePropsTypeEnum.TacticalEquipChest);
        // 获取皮肤礼包
        initAllChestDic(GamePropsTypeEnum.SkinPack);
        // 获取督战宝箱
        initAllChestDic(GamePropsTypeEnum.SupervisorBox);
        // 特殊处理合并宝箱数据
        mergeChestCount(410, 401);
        mergeChestCount(411, 402);
        mergeChestCount(412, 403);
        mergeChestCount(413, 404);

        // 移除背包中0数量箱子
        m_allChestDic = m_allChestDic.Where(kv => kv.Value > 0).ToDictionary(kv => kv.Key, kv => kv.Value);
        // 排好序
        m_allChestDic = m_allChestDic.OrderBy(kv => GamePropCfgHelper.GetPropCfgByID(kv.Key).PropParams3[0])
            .ToDictionary(kv => kv.Key, kv => kv.Value);
    }

    private void initAllChestDic(GamePropsTypeEnum propType)
    {
        foreach (var chestId in GamePropCfgHelper.GetPropsByGamePropsType(propType))
        {
            // Counts are read with the true flag, as updateSelectChestId also does.
            double cnt = GameEntity.BackpackCtrl.GetPropsCount(chestId, true);
            // Indexer assignment overwrites an id already present, so repeated InitView calls
            // replace counts rather than add to them.
            m_allChestDic[chestId] = cnt;
        }
    }

    /// <summary>
    /// Folds fromId's count into toId and removes fromId, so the pair shows as one icon; for
    /// example, 410 holding 2 and 401 holding 3 leaves 401 at 5. If either id is absent nothing
    /// changes, and fromId keeps its own entry.
    /// </summary>
    private void mergeChestCount(int fromId, int toId)
    {
        if (m_allChestDic.ContainsKey(fromId) && m_allChestDic.ContainsKey(toId))
        {
            m_allChestDic[toId] = m_allChestDic[toId] + m_allChestDic[fromId];
            m_allChestDic.Remove(fromId);
        }
    }

    /// <summary>
    /// 更新当前箱子
    /// </summary>
    private void updateSelectChestId()
    {
        // A negative id means nothing is chosen yet, so the first key in sorted order becomes the
        // default. Only the middle branch calls updateView itself; the other two just assign
        // SelectChestId.
        if(SelectChestId < 0)
        {
            SelectChestId = m_allChestDic.Keys.ToList().FirstOrDefault();
        }else if(GameEntity.BackpackCtrl.GetPropsCount(SelectChestId, true) > 0)
        {
            updateView();
        }else
        {
            // The previous selection is no longer held, so fall back to the first chest in sorted
            // order.
            SelectChestId = m_allChestDic.Keys.ToList().FirstOrDefault();
        }
    }

    /// <summary>
    /// Grows the icon row on demand, refreshes each icon with its chest id and count, and hides
    /// leftovers.
    /// </summary>
    private async ETTask updateChestList()
    {
        // Keys and Values are copied from the same dictionary in matching order, so index i pairs
        // an id with its own count.
        List<int> chestIdList = m_allChestDic.Keys.ToList();
        List<double> chestCountList = m_allChestDic.Values.ToList();
        for (int i = 0; i < m_allChestDic.Count; i++)
        {
            if (i >= m_chestIconItemList.Count)
            {
                // Each missing element is awaited before it is used, so icons are created one at a
                // time and appended in list order.
                UIChestIconItem item = await GameEntity.UICtrl.CreateElement<UIChestIconItem>(ui.tranChestList_HorizontalLayoutGroup.transform, "Assets/ResBundles/Prefabs/UI/Common/UIChestIconItem.prefab");
                m_chestIconItemList.Add(item);
            }

            var icon = m_chestIconItemList[i];
            icon.SetActivatedState(true);
            var chestId = chestIdList[i];
            var cnt = chestCountList[i];
            icon.InitView(chestId, cnt);
        }
        
        // 隐藏多余的组件
        if (m_allChestDic.Count < m_chestIconItemList.Count)
        {
            // For example, with 3 chests and 5 existing icons, icons 3 and 4 are hidden, not
            // destroyed, so a later, larger list can reuse them.
            for (int i = m_allChestDic.Count; i < m_chestIconItemList.Count; i++)
            {
                m_chestIconItemList[i].SetActivatedState(false);
            }
        }
    }
    
    private void updateView()
    {
        // 箱子 spine
        (string spineName, string spineAnimation) = GamePropCfgHelper.GetChestSpineCfgByPropId(SelectChestId);
        ui.spineChest.SetDataAsset(spineName, spineAnimation);
        // The spine asset is set first, then its animation and position are overridden by chest
        // type.
        getIdleAnimationNameAndAnchoredPosition(out string spineAnimationName, out Vector2 spineAnchoredPos);
        ui.spineChest.Play(spineAnimationName);
        ui.spineChest.rectTransform.anchoredPosition = spineAnchoredPos;
        // 箱子名
        string chestName = GamePropCfgHelper.GetPropName(SelectChestId);
        ui.txtChestName_MyText.SetText(chestName);
        // 箱子数量
        double chestCnt = m_allChestDic[SelectChestId];
        ui.txtOpenOneChest.SetTextID("OpenChest_3", 1);
        // The label shows the smaller of the count and 10: a count of 25 reads 10 and a count of 4
        // reads 4, matching what onClickOpenManyChest sends.
        ui.txtOpenManyChest.SetTextID("OpenChest_3", chestCnt < 10 ? chestCnt : 10);
        // Open-many is hidden for a single chest and for SkinPack and SupervisorBox, which
        // onClickOpenManyChest has no branch for.
        ui.btnOpenManyChest.SetActive(chestCnt != 1 && 
                                      GamePropCfgHelper.GetPropType(SelectChestId) != GamePropsTypeEnum.SkinPack &&
                                      GamePropCfgHelper.GetPropType(SelectChestId) != GamePropsTypeEnum.SupervisorBox);
        // 箱子列表
        updateChestList().Coroutine();
    }
    
    /// <summary>
    /// Sends an open request for one chest. The event name depends on type, and the three-argument
    /// events carry a trailing 0. SkinPack and SupervisorBox instead open a selection window.
    /// </summary>
    private void onClickOpenOneChest()
    {
        GamePropsTypeEnum chestType = GamePropCfgHelper.GetPropType(SelectChestId);
        if (chestType == GamePropsTypeEnum.PropChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_OpenPropsChest", SelectChestId, 1));
        }else if (chestType == GamePropsTypeEnum.BlueprintChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", SelectChestId, 1, 0));
        }else if (chestType == GamePropsTypeEnum.PetChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Pet_OpenPetChest", SelectChestId, 1, 0));
        }else if (chestType == GamePropsTypeEnum.TacticalEquipChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Tactical_OpenTacticalChest", SelectChestId, 1, 0));
        }else if (chestType == GamePropsTypeEnum.SkinPack || chestType == GamePropsTypeEnum.SupervisorBox)
        {
            GameEntity.UICtrl.OpenWindow<UISkinPackSelectWindow>(win=> { win.InitView(SelectChestId); });
        }
    }
    
    private void onClickOpenManyChest()
    {
        double chestCnt = m_allChestDic[SelectChestId];
        // The count is capped at 10 and cast to int, so 7.0 sends 7 and 12.0 sends 10.
        int openCnt = (int)(chestCnt < 10 ? chestCnt : 10);
        GamePropsTypeEnum chestType = GamePropCfgHelper.GetPropType(SelectChestId);
        if (chestType == GamePropsTypeEnum.PropChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_OpenPropsChest", SelectChestId, openCnt));
        }else if (chestType == GamePropsTypeEnum.BlueprintChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", SelectChestId, openCnt, 0));
        }else if (chestType == GamePropsTypeEnum.PetChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Pet_OpenPetChest", SelectChestId, openCnt, 0));
        }else if (chestType == GamePropsTypeEnum.TacticalEquipChest)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Tactical_OpenTacticalChest", SelectChestId, openCnt, 0));
        }
    }

    /// <summary>
    /// A PropChest shows its rewards in an inline bubble; each other type opens its own detail
    /// window.
    /// </summary>
    private void onClickChestDetails()
    {
        GamePropsTypeEnum chestType = GamePropCfgHelper.GetPropType(SelectChestId);
        if (chestType == GamePropsTypeEnum.PropChest)
        {
            ui.imgPropChestDetail.SetActive(true);
            // The chest's first prop parameter is the key of its chest config, whose PropIds and
            // PropNums give the rewards by matching index.
            var chestCfg = GamePropCfgHelper.GetPropChestCfg(GamePropCfgHelper.GetPropParams(SelectChestId)[0]);
            // 展示这个宝箱里的所有物品
            BaseRewardItem[] rewards =
                BaseRewardItem.CreateByRewardIds(chestCfg.PropIds, chestCfg.PropNums.Select(i => (double)i).ToArray());
            // Uses the same grow, reuse and hide pattern as updateChestList, but for
            // m_rewardItemList under the bubble's content container.
            async ETTask coroutine()
            {
                for (int i = 0; i < rewards.Length; i++)
                {
                    if (i >= m_rewardItemList.Count)
                    {
                        UIActivityTerrainEntryRewardItem item = await GameEntity.UICtrl.CreateElement<UIActivityTerrainEntryRewardItem>(ui.tranRewardList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab");
                        m_rewardItemList.Add(item);
                    }

                    var item1 = m_rewardItemList[i];
                    item1.SetActivatedState(true);
                    item1.InitView(rewards[i]);
                }
                // 隐藏多余的组件
                if (rewards.Length < m_rewardItemList.Count)
                {
                    for (int i = rewards.Length; i < m_rewardItemList.Count; i++)
                    {
                        m_rewardItemList[i].SetActivatedState(false);
                    }
                }
            }
            // Started without awaiting, so the bubble is already active while reward elements are
            // still being created.
            coroutine().Coroutine();
        }else if (chestType == GamePropsTypeEnum.BlueprintChest)
        {
            GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win=> { win.InitView(SelectChestId); });
        }else if (chestType == GamePropsTypeEnum.PetChest)
        {
            GameEntity.UICtrl.OpenWindow<UIPetBoxDetailWindow>(win=> { win.InitView(SelectChestId);});
        }else if (chestType == GamePropsTypeEnum.TacticalEquipChest)
        {
            GameEntity.UICtrl.OpenWindow<UIRuneBoxDetailWindow>(win=> { win.InitView(SelectChestId);});
        }else if (chestType == GamePropsTypeEnum.SkinPack || chestType == GamePropsTypeEnum.SupervisorBox)
        {
            GameEntity.UICtrl.OpenWindow<UISkinPackDetailWindow>(win=> { win.InitView(SelectChestId);});
        }
    }

    /// <summary>
    /// The default is idle_close at y 65; SkinPack moves it to y 200, and SupervisorBox uses idle2
    /// at y 80.
    /// </summary>
    private void getIdleAnimationNameAndAnchoredPosition(out string animationName, out Vector2 AnchoredPos)
    {
        animationName = "idle_close";
        AnchoredPos = new Vector2(0, 65);
        GamePropsTypeEnum chestType = GamePropCfgHelper.GetPropType(SelectChestId);
        switch (chestType)
        {
            case GamePropsTypeEnum.SkinPack:
                AnchoredPos = new Vector2(0, 200);
                break;
            case GamePropsTypeEnum.SupervisorBox:
                animationName = "idle2";
                AnchoredPos = new Vector2(0, 80);
                break;
        }
    }
    
    /// <summary>
    /// 道具数量改变
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropCountChange(BaseEventArgs args)
    {
        // Events with any other argument shape fail this cast and are ignored by the null check
        // below.
        var i_args = args as EventArgsThree<int, bool, double>;

        if (i_args != null)
        {
            // param1 is used as the prop id whose count changed.
            GamePropsTypeEnum chestType = GamePropCfgHelper.GetPropType(i_args.param1);
            if (chestType == GamePropsTypeEnum.PetChest || chestType == GamePropsTypeEnum.BlueprintChest
                                                        || chestType == GamePropsTypeEnum.PropChest 
                                                        || chestType == GamePropsTypeEnum.TacticalEquipChest
                                                        || chestType == GamePropsTypeEnum.SkinPack
                                                        || chestType == GamePropsTypeEnum.SupervisorBox)
            {
                // Rebuilds everything and closes the window when the last chest is gone; count
                // changes for non-chest props are skipped.
                InitView();
            }
        }
    }
}
