/*
 * Shows one raw material's icon, name, description and remaining count in a window. The material
 * id arrives as the first show argument and is kept in m_RawmaterialId. The count text is built
 * once at show time from the warehouse. After that it is rebuilt only when a count-changed event
 * for that same id arrives while the window is active. The Close listener is added in OnAwake and
 * removed in OnDestroy.
 */
using System;
using ET;
using Dortario.Framework;
using Object = UnityEngine.Object;

[UIWindowConfigBinding(20)]
public class UIRawmaterialInfoWindow : UIWindow
{
    #region 脚本工具生成的代码

    [UIViewBinding] private uiUIRawmaterialInfoWindow ui;

    #endregion

    private int m_RawmaterialId;//仓库材料Id

    protected override async ETTask OnAwake() 
    {
        ui.Close.onClick.AddListener(ToCloseWindow);
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // args[0] must be a boxed int. Any other type throws InvalidCastException, and an empty
        // args array throws IndexOutOfRangeException.
        var castargs = (int)args[0];
        var rawmaterialConfig = GatheringPointCfgHelper.GetRawmaterialCfg(castargs);
        // Stored so that OnRawmaterialCountChanged can ignore events for other materials.
        m_RawmaterialId = castargs;

        // 设置初始值
        ui.RawmaterialIcon.SetSpritePath(rawmaterialConfig.Icon);
        ui.RawmaterialName.SetTextID(rawmaterialConfig.Name); // 仓库材料
        ui.RawmaterialDesc.SetTextID(rawmaterialConfig.Desc);// 材料说明
        UpdateNumDisplay(GameEntity.Warehouse.GetRemainingRawmaterialNum(m_RawmaterialId));
    }

    protected override void OnDestroy()
    {
        ui.Close.onClick.RemoveAllListeners(); 
        ui.GoWarehouse.onClick.RemoveAllListeners(); 
    }

    private void UpdateNumDisplay(int count)
    {
        // The count is formatted into the first localized entry, and the second entry is appended
        // only when count is zero. For example, count 5 gives just the first entry with 5 in it,
        // while count 0 gives the first entry with 0 followed by the second entry.
        var text = GameEntity.LanguageCtrl.GetById("UIRawmaterialInfoWindow_0", count) + (count==0  ? GameEntity.LanguageCtrl.GetById("UIRawmaterialInfoWindow_1") : string.Empty);
        ui.Num.text = text;
    }

    [EventBinding("Event_OnRawmaterialCountChanged")]
    private void OnRawmaterialCountChanged(BaseEventArgs obj)
    {
        // Events are dropped while the window is hidden. This is harmless because the next
        // OnBeforeShow re-reads the count from the warehouse.
        if (!this.gameObject.activeInHierarchy) return;

        // The payload is expected to be two ints, material id then new count. Any other payload
        // type is ignored.
        var castArgs = obj as EventArgsTwo<int, int>;
        if (castArgs == null) return;

        var rawmaterialId = castArgs.param1;
        var rawmaterialCount = castArgs.param2;

        if (m_RawmaterialId == rawmaterialId)
        {
            UpdateNumDisplay(rawmaterialCount);
        }
    }
}
