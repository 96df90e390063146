/*
 * Lists what a skin pack or supervisor box can contain in a recycling scroll view. InitView
 * derives the prop type and the config Ids of the pack's quality, then asks for that many cells.
 * The scroll view calls back per cell GameObject, which gets one cached UISkinPackDetailItem that
 * is re-initialised as cells are reused. Clicking an item opens the detail window for its type.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 皮肤包详情窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UISkinPackDetailWindow)]
public class UISkinPackDetailWindow : UIWindow
{
    [UIViewBinding] private uiUISkinPackDetailWindow ui;
    
    private GamePropsTypeEnum propType;
    
    /// <summary>
    /// Keying by cell GameObject lets recycled cells reuse their logic object, and OnDestroy
    /// destroys every cached entry.
    /// </summary>
    private readonly Dictionary<GameObject, UISkinPackDetailItem> skinPackDetailItemDict =
        new Dictionary<GameObject, UISkinPackDetailItem>();
    private List<int> itemConfigIdList = new List<int>();
    private CircularScrollView.UICircularScrollView scrollView;
    
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);

        scrollView = ui.ScrollArea.GetComponent<CircularScrollView.UICircularScrollView>();
        // The scroll view is bound here, so InitView must run after OnAwake.
        scrollView.Init(OnScrollViewInit);
    }

    protected override void OnDestroy()
    {
        skinPackDetailItemDict.Values.ForEach((e) =>
        {
            e.Destroy();
        });
        skinPackDetailItemDict.Clear();
    }

    public void InitView(int propId)
    {
        propType = GamePropCfgHelper.GetPropType(propId);
        switch (propType)
        {
            case GamePropsTypeEnum.SkinPack:
                // The list is replaced, not appended, and other prop types keep the previous list.
                itemConfigIdList = PlayerCfgHelper.GetRoleIdListByQuality(GamePropCfgHelper
                    .GetSkinPackDetailCfgByPropId(propId).Quality);
                break;
            case GamePropsTypeEnum.SupervisorBox:
                itemConfigIdList = SupervisorConfigHelper.GetSupervisorIdListByQuality(GamePropCfgHelper
                    .GetSupervisorBoxDetailCfgByPropId(propId).Quality);
                break;
        }
        scrollView.ShowList(itemConfigIdList.Count, true);
    }

    /// <summary>
    /// The number is treated as 1-based, so cell 1 shows itemConfigIdList[0].
    /// </summary>
    private void OnScrollViewInit(GameObject go, int number)
    {
        async ETTask LoadScrollItem()
        {
            if(!skinPackDetailItemDict.TryGetValue(go, out var item))
            {
                item = new UISkinPackDetailItem();
                // The item is awaited before caching, so it is stored only once it has bound its
                // view.
                await item.Awake(go);
                //缓存item的逻辑对象
                skinPackDetailItemDict.Add(go, item);
            }
            item.InitView(propType,itemConfigIdList[number-1],OnClick);
            // This is raised after every fill to clear highlights, including stale ones on reused
            // cells.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Skin_SelectedPackChanged", -1));
        }

        LoadScrollItem().Coroutine();
    }

    private void OnClick(int configId)
    {
        switch (propType)
        {
            case GamePropsTypeEnum.SkinPack:
                GameEntity.UICtrl.OpenWindow<UISkinDetailDisplayWindow>(win =>
                {
                    win.InitView(configId);
                });
                break;
            case GamePropsTypeEnum.SupervisorBox:
                GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>(win =>
                {
                    win.RefreshWindowWithoutBack(configId);
                });
                break;
        }
    }
}
