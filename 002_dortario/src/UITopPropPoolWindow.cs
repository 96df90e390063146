/*
 * Declares the prop pool popup's view, its created rows, its layout constants and the id list. On
 * wake it attaches an auto-closer, and on destroy it destroys every row it created.
 */
using System.Collections.Generic;
using Dortario;
using UnityEngine;
using Dortario.Framework;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.TopPropPoolWindow)]
public partial class UITopPropPoolWindow : UIWindow
{
    [UIViewBinding]
    private uiUITopPropPoolWindow ui;
    
    private List<UITopPropItem> topPropItemList = new List<UITopPropItem>();

    /// <summary>
    /// Layout assumes at most 7 rows; MaxHeight fits 7 rows of PropItemHeight plus grid spacing.
    /// </summary>
    public const int MaxShowItemCount = 7;
    public const float MaxHeight = 530f;
    public const float PropItemHeight = 60f;
    public const float SingleColumnWidth = 340f;
    
    /// <summary>
    /// Filled by RefreshUI on each show and read by SetView and OnUpdatePropItem.
    /// </summary>
    private List<int> unlockedPropUnlockCfgIds = new List<int>();

    protected override async ETTask OnAwake()
    {
        ui.gameObject.AddComponent<WindowAutoCloser>().Init(UIGroupEnum.ScreenMask, this);
    }

    protected override void OnDestroy()
    {
        for (int i = 0; i < topPropItemList.Count; i++)
        {
            topPropItemList[i].Destroy();
        }

        topPropItemList.Clear();
    }
}
