/*
 * Base for reward elements: subclasses declare the reward types they accept and draw
 * baseRewardItem in OnInitView.
 */
using ET;
using Dortario.Framework;

/// <summary>
/// 通用奖励item
/// </summary>
public abstract class UIRewardItemBase : UIElement
{
    protected BaseRewardItem baseRewardItem;
    
    protected abstract RewardTypeEnum[] InitViewRewardTypes { get; }
    protected abstract void OnInitView();
}
