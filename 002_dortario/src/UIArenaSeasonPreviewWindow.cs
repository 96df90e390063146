/*
 * Lists the arena seasons up to the server's current season in a recycling scroll view, with one
 * cached ArenaSeasonPreviewItem per recycled row object. The season list is built from the arena
 * config map on the first show and kept for later shows of the same instance. The background
 * height depends on whether one season or several are listed. The info button opens the common
 * notice window with localized text.
 */
using System.Collections.Generic;
using UnityEngine;
using CircularScrollView;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.UIArenaSeasonPreviewWindow)]
public class UIArenaSeasonPreviewWindow : UIWindow
{
    [UIViewBinding] private uiUIArenaSeasonPreviewWindow ui = null;
    private UICircularScrollView _cicular_preview = null;
    private Dictionary<GameObject,ArenaSeasonPreviewItem> _cachePreviewItemMap = new Dictionary<GameObject, ArenaSeasonPreviewItem>();
    private List<Data_Arena>   _dataList = new List<Data_Arena>();
    /// <summary>
    /// Background sizes: a short one for a single season, a tall one for several.
    /// </summary>
    private Vector2 _onlyOneSeasonBgSize = new Vector2(880,750);
    private Vector2 _moreThanOneSeaonBgSize = new Vector2(880,1200);
    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        ui.btnInfo.AddListener(OnClickInfo);
        _cicular_preview = ui.circular_preview.GetComponent<UICircularScrollView>();
        _cicular_preview.Init(OnUpdatePreviewItem);
    }

    protected override void OnDestroy()
    {
    }

    protected override ETTask OnBeforeShow(params object[] args)
    {
        // The list is filled only while empty, so seasons opened after the first show are not
        // added for this instance. Entries keep the map's enumeration order.
        if(_dataList.Count == 0)
        {
            foreach (var kv in ArenaCfgHelper.ArenaCfgMap)
            {
                if (kv.Key <= GameEntity.Arena.ArenaServerSeasonId)
                {
                    _dataList.Add(kv.Value);
                }
            }
        }
        return base.OnBeforeShow(args);
    }

    protected override ETTask OnAfterShow(params object[] args)
    {
        _cicular_preview.ShowList(_dataList.Count,true);
        ui.rect_bg.rectTransform.sizeDelta = (_dataList.Count > 1) ? _moreThanOneSeaonBgSize : _onlyOneSeasonBgSize;
        return base.OnAfterShow(args);
    }
    private void OnUpdatePreviewItem(GameObject go,int index)
    {
        ArenaSeasonPreviewItem item;
        if (!_cachePreviewItemMap.TryGetValue(go,out item))
        {
            item = new ArenaSeasonPreviewItem();
            item.Awake(go).Coroutine(); 
            _cachePreviewItemMap[go] = item;
        }
        // The scroll view index is 1-based: index 1 reads _dataList[0].
        item.UpdateInfo(_dataList[index - 1]);
    }
    private void OnClickInfo()
    {
        string title = GameEntity.LanguageCtrl.GetById("UIArena_title1");
        string descText = GameEntity.LanguageCtrl.GetById("UIArena_desc1");
        // This lambda's ui parameter is the notice window and shadows the view field.
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>((ui) => { ui.InitView(title, descText); });
    }
}
