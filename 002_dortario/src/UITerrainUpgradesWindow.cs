/*
 * Lists the terrain upgrades passed in when the window is shown, in a recycling scroll view, next
 * to a saving-pot panel and an immediate-get item. OnBeforeShow turns the incoming id list into
 * config rows for the current terrain, sorts them by coin cost and asks the scroll view for that
 * many cells. An empty or missing list shows the Max block instead. The scroll view calls
 * NormalCallBack for each cell; the first time a cell GameObject is seen it gets its own
 * UITerrainUpgradesItem, which is then bound to the row's data. When an upgrade is added, an event
 * removes its row and recomputes the immediate-get item.
 */
using CircularScrollView;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using ET;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///		UITerrainUpgradesWindow
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.TerrainUpgradesWindow)]
public class UITerrainUpgradesWindow : UIWindow
{
    [UIViewBinding] private uiUITerrainUpgradesWindow m_UIUI = null;
    private readonly UITerrainUpgradeSavingPotItem uiUITerrainUpgradeSavingPotItem = new UITerrainUpgradeSavingPotItem();
    private UITerrainUpgradeImmediatelyGetItem uiUITerrainUpgradeImmediatelyGetItem = new UITerrainUpgradeImmediatelyGetItem();
    private CircularScrollView.UICircularScrollView m_CircularScrollView = null;
    private UnityEngine.GameObject m_UITerrainUpgradesItemTemplate = null;
    /// <summary>
    /// Maps each reused cell GameObject to its item, so an item is created once per cell and
    /// rebound whenever the cell shows another row.
    /// </summary>
    private readonly Dictionary<GameObject, UITerrainUpgradesItem> m_Dic = new Dictionary<GameObject, UITerrainUpgradesItem>();

    protected override async ETTask OnAwake()
    {
        // UITerrainUpgradeSavingPotItem
        uiUITerrainUpgradeSavingPotItem.Awake(m_UIUI.uiUITerrainUpgradeSavingPotItem).Coroutine();

        // 立即获得
        uiUITerrainUpgradeImmediatelyGetItem.Awake(m_UIUI.uiUITerrainUpgradeImmediatelyGetItem).Coroutine();
        
        m_CircularScrollView = m_UIUI.Scroll.GetComponent<UICircularScrollView>();
        m_CircularScrollView.Init(NormalCallBack);
        
        // The first child of the scroll view's first child is kept here so it can be hidden when
        // there is nothing to list.
        m_UITerrainUpgradesItemTemplate = m_CircularScrollView.transform.GetChild(0).GetChild(0).gameObject;
        
        m_UIUI.Close.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        this.uiUITerrainUpgradeSavingPotItem.Destroy();
        this.uiUITerrainUpgradeImmediatelyGetItem.Destroy();
        // The window owns the cell items and destroys them along with itself, then empties the
        // dictionary.
        foreach (var kv in m_Dic)
        {
            kv.Value.Destroy();
        }
        m_Dic.Clear();
    }
    
    readonly List<Data_TerrainUpgrade> m_TerrainUpgradeIds = new List<Data_TerrainUpgrade>();
    
    protected override async ETTask OnBeforeShow(params object[] args)
    {
        m_TerrainUpgradeIds.Clear();
        // args[0] must exist. A value that is not a List<int> becomes null and takes the empty
        // branch.
        var param1 = args[0] as List<int>;
        if (param1 != null && param1.Count > 0)
        {
            m_CircularScrollView.SetActive(true);
            foreach (int terrainUpgradeId in param1)
            {
                // The ids are resolved against the terrain that is current when the window is
                // shown.
                m_TerrainUpgradeIds.Add(TerrainCfgHelper.GetTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId,terrainUpgradeId));
            }
            // Sorts ascending by NeedCoin, so a cost of 500 comes before 1200. List.Sort is not
            // stable, so rows with equal costs may come in any order.
            m_TerrainUpgradeIds.Sort(Sort);
            m_CircularScrollView.m_Spacing = new UnityEngine.Vector2(0, 10);
            m_CircularScrollView.ShowList(m_TerrainUpgradeIds.Count);
            m_UIUI.Max.SetActive(false);
        }
        else
        {
            if (m_UITerrainUpgradesItemTemplate.activeInHierarchy)
            {
                m_UITerrainUpgradesItemTemplate.SetActive(false);
            }
            m_CircularScrollView.SetActive(false);
            m_UIUI.Max.SetActive(true);
        }

        UpdateAdItem();
        m_UIUI.Close.onClick.AddListener(ToCloseWindow);
    }
    
    private int Sort(Data_TerrainUpgrade data1, Data_TerrainUpgrade data2)
    {
        return data1.NeedCoin.CompareTo(data2.NeedCoin);
    }

    private void UpdateAdItem()
    {
        uiUITerrainUpgradeImmediatelyGetItem.InitView(TerrainCfgHelper.GetRemainMinCostTerrainUpgradeId(GameEntity.DataCtrl.TerrainData.CurrentScene));
    }

    private void NormalCallBack(UnityEngine.GameObject cell, int index)
    {
        UITerrainUpgradesItem item;
        if (!m_Dic.TryGetValue(cell, out item))
        {
            // Z is reset only once, when the cell is first seen.
            cell.transform.SetLocalPositionZ(0);
            item = new UITerrainUpgradesItem();
            item.Awake(cell,this).Coroutine();
            m_Dic.Add(cell, item);
        }

        ShowItem().Coroutine();

        async ETTask ShowItem()
        {
            // The scroll view's index is 1-based here: index 1 shows entry 0. The lookup goes
            // through m_Dic again, but it finds the same item as the local variable.
            await m_Dic[cell].OnShow(m_TerrainUpgradeIds[index - 1]);
        }
    }

    public void RemoveData(int terrainUpgradeId)
    {
        // Only the first matching entry is removed. The break right after Remove ends the loop
        // before the changed list is enumerated again. An unknown id leaves the list as it is, but
        // the view is still redrawn.
        foreach (var a in m_TerrainUpgradeIds)
        {
            if (a.UpgradeId == terrainUpgradeId)
            {
                m_TerrainUpgradeIds.Remove(a);
                break;
            }
        }
        m_CircularScrollView.ShowList(m_TerrainUpgradeIds.Count,false);
        if (m_TerrainUpgradeIds.Count == 0)
        {
            m_UIUI.Max.SetActive(true);
        }
    }

    [EventBinding("Event_OnTerrainUpgradeAdded_Succ")]
    void OnAddUpgradeSucc(BaseEventArgs args)
    {
        // Events that arrive while the window is not open are dropped, so the list is only edited
        // while it is shown.
        if (!IsOpening)
        {
            return;
        }
        if (args is EventArgsOne<int> eventArgs)
        {
            RemoveData(eventArgs.param1);
            // The cheapest remaining upgrade may have changed, so the immediate-get item is
            // rebuilt.
            UpdateAdItem();
        }
    }
}
