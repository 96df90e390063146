/*
 * A UI element bound to its view component, with empty awake and destroy hooks and no state of its
 * own.
 */
using ET;
using Dortario.Framework;

public class UIBirthdayOneBossRankingRewardItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneBossRankingRewardItem ui; //指向Bind组件

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }
}
