/*
 * Shows the gear materials the player holds in a five-column grid whose cells are reused, and
 * highlights those the current build needs. InitPropIds keeps the material ids with a backpack
 * count above zero and pads the list with -1. UpdateCircularScrollView sets the slot count, and
 * CircularCallBack maps each cell to an id. Events while hidden only set needUpdate;
 * SetActivatedState then rebuilds the list and fits the layout.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIPropBagItem : UIElement
{
    [UIViewBinding]
    uiUIPropBagItem ui;

    UICircularScrollView propSV;


    private int itemNumPerRow = 5;
    /// <summary>
    /// One wrapper per reused cell GameObject, destroyed in ClearPropItems.
    /// </summary>
    Dictionary<GameObject, UIGearMaterialItem> propItems = new Dictionary<GameObject, UIGearMaterialItem>();
    /// <summary>
    /// The value -1 marks a padding slot.
    /// </summary>
    List<int> propIds = new List<int>();
    int minShowNum = 20;
    bool needUpdate = true;
    protected override async ETTask OnAwake()
    {
        // Builds no list here; needUpdate starts true, so the first activation fills the grid.
        propSV = ui.PropSV.GetComponent<UICircularScrollView>();
        propSV.Init(CircularCallBack);
    }
    protected override void OnDestroy()
    {
        ClearPropItems();
    }
    #region Interface
    public void ResetPos()
    {
        ui.PropSV.normalizedPosition = new Vector2(0, 1);
    }
    #endregion
    public override void SetActivatedState(bool activatedState)
    {
        base.SetActivatedState(activatedState);
        if (activatedState && needUpdate)
        {
            needUpdate = false;
            InitPropIds();
            UpdateCircularScrollView();
            // Layout is fitted here, so it happens on an activation that rebuilds, not in OnAwake.
            DynamicCalLayout();
        }
    }
    #region Method
    void ClearPropItems()
    {
        foreach (var item in propItems.Values)
        {
            item.Destroy();
        }
        propItems.Clear();
    }
    void InitPropIds()
    {
        //getAll所有道具材料，筛选使用背包数大于0的材料
        propIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.GearMaterial).Where(item => GameEntity.BackpackCtrl.GetPropsCount(item, true) > 0).ToList();
        FillListSizeToMultipleOfFiveWithMinNum(propIds);
    }
    void FillListSizeToMultipleOfFiveWithMinNum(List<int> list)
    {
        // Example: 3 held materials become 5, then 20.
        while (list.Count % itemNumPerRow != 0)
        {
            list.Add(-1);
        }
        while (list.Count < minShowNum)
        {
            list.Add(-1);
        }
    }
    void UpdateCircularScrollView()
    {
        propSV.ShowList(propIds.Count, true);
    }
    void CircularCallBack(GameObject go, int index)
    {
        LoadPropItem().Coroutine();

        async ETTask LoadPropItem()
        {
            if (!propItems.ContainsKey(go))
            {
                UIGearMaterialItem item = new UIGearMaterialItem();
                propItems.Add(go, item);
                await item.Awake(go);
            }
            var propItem = propItems[go];

            // The index is shifted down by one; out of range gives -1, an empty cell.
            int propId = GetPropIdByIndex(index - 1);
            UpdatePropItem(propItem, propId);
        }
    }
    int GetPropIdByIndex(int index)
    {
        var list = propIds;
        if (list.IsOutOfIndex(index)) return -1;
        return list[index];
    }
    void UpdatePropItem(UIGearMaterialItem item, int propId)
    {
        // Padding ids (-1) get the empty view.
        if (propId <= 0)
        {
            item.InitEmptyView();
            return;
        }
        item.InitView(propId);
        // The highlight follows whether the current build needs this material.
        bool select = GameEntity.DataCtrl.Blueprint.IsCurBuildNeedPropIdsContains(propId);
        item.SetSelect(select);
    }
    //适配安全区，调整左右间距
    void DynamicCalLayout()
    {
        // Same centering as the print bag: half the spare width goes to the left edge, and nothing
        // changes if the width does not fit.
        var windowWidth = ui.PropSV.transform.parent.GetComponent<RectTransform>().rect.width;
        var scrollWidth = 850 + propSV.m_Spacing.x * 4; //850为item大小+5*170(不含spacing) 
        var rectMask = ui.PropSV.transform.GetComponentInChildren<RectMask2D>(); //rectmask默认有20*2间距
        if (rectMask != null) scrollWidth += -(rectMask.padding.x + rectMask.padding.z);
        var offset = (windowWidth - scrollWidth) / 2;
        if (offset < 0) return;
        var rect = ui.PropSV.GetComponent<RectTransform>();
        rect.offsetMin = new Vector2(offset, rect.offsetMin.y);
    }
    #endregion
    #region Notify
    [EventBinding("Event_GearMaterialNumChanged")]
    private void OnGearMaterialCountChanged(BaseEventArgs args)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            needUpdate = true;
            return;
        }
        InitPropIds();
        UpdateCircularScrollView();
    }
    //点击图纸时刷新界面
    [EventBinding("Blueprint_CurSelectPrintInfoWithCount_Change")]
    private void OnCurSelectPrintInfoWithCountChange(BaseEventArgs args)
    {
        if(!this.gameObject.activeInHierarchy)
        {
            needUpdate = true;
            return;
        }
        // A selection change leaves held counts as they are, so only the highlights are redrawn.
        UpdateCircularScrollView();
    }
    #endregion
}
