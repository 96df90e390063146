/*
 * Fills a recycling scroll list with Christmas pack rows. InitView sorts the pack configs and asks
 * the scroll view for that many rows. The scroll view calls updatePackItemList with a row
 * GameObject and an index, and each GameObject keeps one UIChristmasPackItem until the window is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using Dortario.Framework;
using UnityEngine;

public class UIChristmasPackWindow : UIElement
{
    [UIViewBinding] private uiUIChristmasPackWindow ui;
    
    private UICircularScrollView m_cirPackList;
    
    private Dictionary<GameObject, UIChristmasPackItem> m_packItemDic = new Dictionary<GameObject, UIChristmasPackItem>();

    private List<Data_ChristmasPack> m_packItemDataList = new List<Data_ChristmasPack>();

    /// <summary>
    /// Latest requested index for rows whose first Awake is still pending.
    /// </summary>
    private Dictionary<GameObject, int> m_pendingIndexDic = new Dictionary<GameObject, int>();
    
    protected override async ETTask OnAwake()
    {
        m_cirPackList = ui.sclvPackList.GetComponent<UICircularScrollView>();
        m_cirPackList.Init(updatePackItemList);
    }
    
    protected override void OnDestroy()
    {
        m_packItemDic.Values.ToList().ForEach(x => x.Destroy());
        m_packItemDic.Clear();
    }

    public void InitView()
    {
        // A bool key puts false first and keeps config order within each group, so a pack bought 3
        // of 3 moves behind one bought 1 of 3.
        m_packItemDataList = ChristmasCfgHelper.GetAllPackCfgList().OrderBy(cfg =>
        {
            int buyCount = GameEntity.DataCtrl.Christmas.GetPackBuyCount(cfg.Id);
            int limitNum = ChristmasCfgHelper.GetPackLimitNum(cfg.Id);
            return buyCount >= limitNum;
        }).ToList();
        
        m_cirPackList.ShowList(m_packItemDataList.Count, true);
    }

    private void updatePackItemList(GameObject obj, int index)
    {
        async ETTask updateItem()
        {
            UIChristmasPackItem item;
            if (!m_packItemDic.TryGetValue(obj, out item))
            {
                // A later call for a row still awaiting Awake only records its index; the first
                // call then uses it.
                bool pending = m_pendingIndexDic.ContainsKey(obj);
                m_pendingIndexDic[obj] = index;
                if (pending)
                {
                    return;
                }
                item = new UIChristmasPackItem();
                await item.Awake(obj);
                index = m_pendingIndexDic[obj];
                m_pendingIndexDic.Remove(obj);
                m_packItemDic.Add(obj, item);
            }
            
            // Reads index - 1, so scroll indices are taken as starting at 1.
            item.InitView(m_packItemDataList[index - 1]);
        }

        updateItem().Coroutine();
    }
}
