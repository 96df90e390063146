/*
 * A reward cell that shows a prop's icon and its count, formatted by ConvertCurrencyFormat from
 * the count of a reward item built from the id and count.
 */
using Dortario.Framework;

public class UIQuickBuyItem : UIElement
{
    #region 组件
    [UIViewBinding] private uiUIQuickBuyItem ui;

    #endregion

    #region 变量

    #endregion

    #region 原始方法

    protected override async ET.ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    #region 初始化界面

    public void InitView(int propId,double propCount)
    {
        var rewardItem = BaseRewardItem.CreateByRewardId(propId,propCount);
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
        ui.count.SetText(UnitUtils.ConvertCurrencyFormat(rewardItem.AwardPropCount, 2));
    }
    #endregion

}
