/*
 * Shows the current chapter's map. Awake wires the close button and starts Init without awaiting
 * it. Init loads the chapter's map prefab into the scroll content, then sizes, centres, rotates
 * and scales it to the root width. Each show refreshes the map. mapItem stays null until loading
 * finishes, or for good if the chapter config is missing, so refresh and destroy both check it.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// UI窗体：UIMapWindow 章节地图
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIMapWindow)]
public class UIMapWindow : UIWindow
{
    [UIViewBinding]
    uiUIMapWindow ui;
    private UILevelMapItem mapItem;


    /// <summary>
    /// UI窗体初始化时添加按钮点击事件及变量初始赋值操作。
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(this.ToCloseWindow);
        Init().Coroutine();
    }

    protected override void OnDestroy()
    {
        if (mapItem != null)
        {
            mapItem.Destroy();
        }
    }
    protected override async ETTask OnAfterShow(object[] args)
    {
        RefreshUI();
    }
    async ETTask Init()
    {
        Data_TerrainChapter cfg = TerrainCfgHelper.GetChapterCfg(GameEntity.DataCtrl.TerrainData.CurrChapter);
        if (cfg == null) return;

        // Scale is relative to a 1080-wide layout, e.g. a root 1440 wide gives 1440 / 1080 ≈ 1.33.
        float scale = ui.Root.rect.width / 1080f;
        mapItem = await GameEntity.UICtrl.CreateElement<UILevelMapItem>(ui.Content, cfg.MapPath);

        RectTransform rectTransform = mapItem.transform as RectTransform;
        // Content takes the map's size so the scroll view's scrollable area covers the whole map.
        ui.Content.sizeDelta = rectTransform.sizeDelta;
        rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        rectTransform.anchoredPosition = Vector2.zero;
        rectTransform.localRotation = Quaternion.Euler(0, 0, 180);
        ui.Content.localScale = new Vector3(scale, scale, 1f);

        mapItem.RefreshUI();
    }
    private void RefreshUI()
    {
        if (mapItem != null)
        {
            mapItem.RefreshUI();
        }
    }
}
