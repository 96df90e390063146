/*
 * A row showing the quality an attribute needs to unlock. On awake it wraps the bound quality node
 * in a UIQualityItem, RefreshUI passes the quality to that wrapper, and destroying the row
 * destroys the wrapper.
 */
using Dortario.Framework;
using ET;
using Dortario.PB;

/// <summary> 宠物属性解锁条件item </summary>
public class UIPetAttrUnlockConditionItem : UIElement
{
    [UIViewBinding] private uiUIPetAttrUnlockConditionItem ui;

    private UIQualityItem qualityItem;
    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();
    }

    private void Init()
    {
        qualityItem = new UIQualityItem();
        qualityItem.Awake(this.ui.UIQualityItem.gameObject);
    }

    public void RefreshUI(EquipQuality quality)
    {
        qualityItem.InitItem(quality);
    }
}
