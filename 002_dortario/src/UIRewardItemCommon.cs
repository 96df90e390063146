/*
 * Draws a game-prop reward from baseRewardItem: its name, its icon, and its count prefixed with
 * "x" and formatted to at most two decimal digits.
 */
using ET;
using Dortario.Framework;

public class UIRewardItemCommon : UIRewardItemBase
{
    [UIViewBinding] private uiUIRewardItemCommon ui;
    
    /// <summary>
    /// A new one-element array is allocated on every read.
    /// </summary>
    protected override RewardTypeEnum[] InitViewRewardTypes => new[]
    {
        RewardTypeEnum.GameProps,
    };
    
    protected override void OnInitView()
    {
        ui.txtName.SetText(baseRewardItem.Name);
        ui.Icon.SetSpritePath(baseRewardItem.IconPath);
        this.ui.txtNum.SetText("x" +
                               UnitUtils.ConvertCurrencyFormat(baseRewardItem.AwardPropCount, decimalDigit: 2));
    }

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
