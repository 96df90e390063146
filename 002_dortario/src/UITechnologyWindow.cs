/*
 * Lists every technology from GameEntity.Technology.CachedTechnologyLvl in two grids: level 0
 * entries go to the locked pool and all others go to the unlocked pool. OnBeforeShow builds or
 * reuses one UITechnologyItem per technology key and counts both groups, then UpdateDisplay
 * refreshes the headers and the layout. Items stay in m_TechnologyItems across showings, so later
 * openings only reparent them. The upgrade event moves a single item and adjusts the two counters
 * in place rather than rebuilding the lists.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBindingAttribute((int)UIWindowEnum.UITechnologyWindow)]
public class UITechnologyWindow : UIWindow
{
    [UIViewBindingAttribute]
    private uiUITechnologyWindow ui;
    /// <summary>
    /// Keyed by technology so that a reopened window reparents existing items instead of creating
    /// duplicates; it is cleared only in OnDestroy.
    /// </summary>
    readonly Dictionary<TechnologyBuffEnum, UITechnologyItem> m_TechnologyItems = new Dictionary<TechnologyBuffEnum, UITechnologyItem>();

    /// <summary>
    /// Both counters are reset and recounted on each show, then shifted by one on each unlock
    /// event; UpdateDisplay reads them for the header text and visibility.
    /// </summary>
    private int m_UnlockedCount = 0;
    private int m_LockedCount = 0;

    protected override async ETTask OnAwake()
    {
        ui.Close.onClick.AddListener(ToCloseWindow);
        ui.Info.onClick.AddListener(OnClickInfo);
    }

    protected override void OnDestroy()
    {
        m_TechnologyItems.Clear();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        m_UnlockedCount = 0;
        m_LockedCount = 0;

        foreach (var kvp in GameEntity.Technology.CachedTechnologyLvl)
        {
            Transform parentTransform;
            if (kvp.Value == 0)
            {
                m_LockedCount++;
                parentTransform = ui.LockPool.transform;
            }
            else
            {
                m_UnlockedCount++;
                parentTransform = ui.UnlockedPool.transform;
            }

            UITechnologyItem item;
            if (m_TechnologyItems.TryGetValue(kvp.Key, out item))
            {
                item.transform.SetParent(parentTransform);
            }
            else
            {
                // Creation is awaited for each entry in turn, so items are added one after another
                // rather than in parallel.
                item = await GameEntity.UICtrl.CreateElement<UITechnologyItem>(parentTransform, "Assets/ResBundles/Prefabs/UI/TechnologyWindow/UITechnologyItem.prefab");
                m_TechnologyItems.Add(kvp.Key, item);
            }
            
            await item.OnShow(kvp);
        }

        UpdateDisplay();

        // A y of 1 puts the scroll view at its top after the layout rebuild.
        ui.ScrollRect.normalizedPosition = Vector2.up;
    }

    void UpdateDisplay()
    {
        //gridLayoutGroup 不会自己刷新，需要手动设置
        ui.UnlockedItemNum.SetTextID("UITechnologyWindow_1", m_UnlockedCount);
        ui.LockedItemNum.SetTextID("UITechnologyWindow_0", m_LockedCount);

        // Each header hides when its group is empty; for example, with zero unlocked technologies
        // only the locked section stays visible.
        ui.UnlockedItemNum.transform.parent.SetActive(m_UnlockedCount > 0);
        ui.LockedItemNum.transform.parent.SetActive(m_LockedCount > 0);

        // The two pool containers are rebuilt first and the ScrollRect's first child last, so the
        // scrollable content is measured after the grids have taken their new sizes.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.UnlockedPool.transform.parent as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.LockPool.transform.parent as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ScrollRect.transform.GetChild(0) as RectTransform);
    }

    [EventBinding("Event_OnTechnologyUpgraded")]
    void OnTechnologyUpgraded(BaseEventArgs baseEventArgs)
    {
        var args = (EventArgsTwo<TechnologyBuffEnum, bool>)baseEventArgs;
        var id = args.param1;
        var isUnlocked = args.param2;

        if ( !m_TechnologyItems.TryGetValue(id, out UITechnologyItem item))
        {
            Debug.LogError($"cannot find m_TechnologyItems by id:{id}");
            return;
        }

        // A false flag leaves the counts and the parent unchanged and only refreshes the item's
        // view.
        if (isUnlocked)
        {
            m_LockedCount--;
            m_UnlockedCount++;
            item.transform.SetParent(ui.UnlockedPool.transform);
        }

        item.UpdateViewAfterUpgraded();
        UpdateDisplay();
    }

    void OnClickInfo()
    {
        GameEntity.UICtrl.OpenWindowAsync<UITechnologyInfoWindow>();
    }

    public Transform GetFirstTechnologyBtn()
    {
        // This indexes the dictionary directly, so calling it before the first OnBeforeShow has
        // created the Buff0 item throws KeyNotFoundException.
        return m_TechnologyItems[TechnologyBuffEnum.Buff0].transform;
    }
}
