/*
 * Drives the saving-pot entry button. The icon, visibility and full marker are redrawn on awake
 * and whenever one of the bound pot, system-status or language events fires. A click opens the
 * saving-pot window.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine.UI;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UIActSavingPotItem : UIElement
{
    [UIViewBinding] private uiUIActSavingPotItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(OnBtnClick);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The entry is hidden while the system is locked. The full marker requires both an unlocked
    /// system and a full pot, so the pot service is not asked about fullness while the system is
    /// locked.
    /// </summary>
    void RefreshUI()
    {
        // The icon path is re-read on every refresh, so it follows changes of the current terrain
        // and language.
        ui.Btn.GetComponent<Image>().SetSpritePath(ActivityTerrainCfgHelper.GetCurSavingPotEntranceIconPath());
        SavingPotDataService service = GameEntity.DataCtrl.SavingPot;
        bool isOpen = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActSavingPot);
        bool isFull = isOpen && service.IsActSavingPotFull();
        ui.gameObject.SetActive(isOpen);
        ui.imgIsFull.SetActive(isFull);
    }

    void OnBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActSavingPotWindow>();
    }

    #region 事件

    [EventBinding(GameEventDefines.Event_ActSavingPot_RewardGet)]
    [EventBinding(GameEventDefines.Event_ActSavingPot_NumChange)]
    [SystemStatusEventBinding(SystemIDEnum.ActSavingPot)]
    [EventBinding(GameEventDefines.Event_ActSavingPot_PurchaseSucc)]
    [EventBinding(GameEventDefines.Event_Change_Language)]
    void OnUpdateUI(BaseEventArgs args)
    {
        RefreshUI();
    }

    #endregion
}
