/*
 * Shows one cost value in a drawer list: InitItem sets the number and the lock overlay, and
 * SelectItem toggles the highlight.
 */
using Dortario.Framework;

public class UIAutoExploreNumItem : UIElement
{
    #region ui组件引用与缓存

    [UIViewBinding]
    private uiUIAutoExploreNumItem ui;

    #endregion

    protected override async ETTask OnAwake()
    {

    }
    protected override void OnDestroy()
    {

    }

    /// <summary>
    /// @num 显示的数值
    /// @itemEnum 使用场景
    /// </summary>
    public void InitItem(int num, AutoNumItemEnum itemEnum)
    {
        //设置显示数值
        ui.NumText.text = num.ToString();
        //设置解锁状态
        var isUnlock = false;
        // The unlock check depends on where the item is used. A value matching neither case leaves
        // isUnlock false, so the lock image shows.
        switch (itemEnum)
        {
            case AutoNumItemEnum.Loot:
                isUnlock = LootCfgHelper.IsCostUnlock(num);
                break;
            case AutoNumItemEnum.AutoBuild:
                isUnlock = BlueprintCfgHelper.IsCostUnlock(num);
                break;
        }
        ui.Image.SetActive(!isUnlock);
    }
    public void SelectItem(bool isSelect)
    {
        ui.SelectBg.SetActive(isSelect);
    }
}
